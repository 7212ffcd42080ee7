/*
 * Counts the listed roster items flagged as added, which SaveController adds to its stored total,
 * and the list's full length.
 */
using System.Collections.Generic;
using UnityEngine;

public class RosterPage : MonoBehaviour
{
    [SerializeField] private List<RosterItemConsumer> _rosterItems;

    public int NumberInCorrectSpot()
    {
        return _rosterItems.FindAll(item => item._addedToRoster).Count;
    }

    public int TotalNumber()
    {
        return _rosterItems.Count;
    }
}
