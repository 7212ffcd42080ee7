/*
 * Swaps an opaque bowl for a transparent one while any object whose name contains "spoon" is
 * inside this trigger.
 */
using UnityEngine;

public class ShowInnerBowl : MonoBehaviour
{
    [SerializeField] private GameObject _opaqueBowl;
    [SerializeField] private GameObject _transparentBowl;
    [SerializeField] private GameObject _spoon;

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Matching is by substring of the object's name, so any object with "spoon" in its name
        // switches the bowl.
        if(other.gameObject.name.Contains("spoon"))
        {
            _transparentBowl.SetActive(true);
            _opaqueBowl.SetActive(false);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if(other.gameObject.name.Contains("spoon"))
        {
            _transparentBowl.SetActive(false);
            _opaqueBowl.SetActive(true);
        }
    }
}
