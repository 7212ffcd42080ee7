/*
 * Hides a set of character sprites and shows one alternate object while a MoveBoiForward object is
 * inside this trigger. The originals are restored when it leaves.
 */
using System.Collections.Generic;
using UnityEngine;

public class FadeCharOnHover : MonoBehaviour
{
    [SerializeField] private List<GameObject> _charSprites;
    [SerializeField] private GameObject _alphaBoi;

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Any collider whose object carries a MoveBoiForward component counts. Other objects
        // entering the trigger are ignored.
        if (other.gameObject.GetComponent<MoveBoiForward>())
        {
            foreach(GameObject obj in _charSprites)
            {
                obj.SetActive(false);
                _alphaBoi.SetActive(true);
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.GetComponent<MoveBoiForward>())
        {
            foreach (GameObject obj in _charSprites)
            {
                obj.SetActive(true);
                _alphaBoi.SetActive(false);
            }
        }
    }
}
