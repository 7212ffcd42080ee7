/*
 * Shows or hides the pair of objects for a string item: the main object goes to the big position
 * and the tiny one to the small position.
 */
using UnityEngine;

public class StringObject : MonoBehaviour
{
    [SerializeField] private GameObject _tinyObjectToActivate;
    [SerializeField] private GameObject _mainObjectToActivate;

    public void ActivateObjects(Vector3 bigPos, Vector3 lilPos)
    {
        _tinyObjectToActivate.transform.position = lilPos;
        _tinyObjectToActivate.SetActive(true);
        _mainObjectToActivate.transform.position = bigPos;
        _mainObjectToActivate.SetActive(true);
    }

    public void DeactivateObjects()
    {
        _tinyObjectToActivate.SetActive(false);
        _mainObjectToActivate.SetActive(false);
    }
}
