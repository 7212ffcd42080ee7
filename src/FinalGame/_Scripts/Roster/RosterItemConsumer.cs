/*
 * Shows its roster entry object and flags itself as added, the flag RosterPage counts.
 */
using UnityEngine;

public class RosterItemConsumer : MonoBehaviour
{
    [SerializeField] private GameObject _itemOnRoster;
    public bool _addedToRoster;

    public void AddToRoster()
    {
        _itemOnRoster.SetActive(true);
        _addedToRoster = true;
    }
}
