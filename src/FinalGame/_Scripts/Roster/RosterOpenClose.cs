/*
 * Shows the serialized roster canvas, but hides whichever object the caller passes in rather than
 * the serialized one.
 */
using UnityEngine;

public class RosterOpenClose : MonoBehaviour
{
    [SerializeField] private GameObject _rosterCanvas;

    public void OpenRoster()
    {
        _rosterCanvas.SetActive(true);
    }

    public void CloseRoster(GameObject rosterCanvas)
    {
        rosterCanvas.SetActive(false);
    }
}
