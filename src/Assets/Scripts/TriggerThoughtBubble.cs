/*
 * The first time a MoveBoiForward object enters this trigger, it dissolves in the thought bubble
 * and wait text, replaces the old text with the dinner text, and enables the navigation object.
 */
using UnityEngine;

public class TriggerThoughtBubble : MonoBehaviour
{
    [SerializeField] private PlayDissolveMatText _waitText;
    [SerializeField] private PlayDissolveMat _thoughtBubble;
   
    [SerializeField] private GameObject _oldTextObject;
    [SerializeField] private GameObject _haveDinnerText;
    [SerializeField] private GameObject _1to2Nav;

    private bool _shown;

    private void OnTriggerEnter2D(Collider2D other)
    {
        // _shown stops the sequence from running again on later entries.
        if(_shown)
        {
            return;
        }

        if(other.gameObject.GetComponent<MoveBoiForward>())
        {
            _thoughtBubble.StartDissolve(false, "");
            _waitText.StartDissolve(false, "");
            _oldTextObject.SetActive(false);
            _haveDinnerText.SetActive(true);
            _1to2Nav.SetActive(true);
            _shown = true;
        }
    }
}
