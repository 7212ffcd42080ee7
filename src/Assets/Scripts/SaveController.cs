/*
 * Adds the roster's count of items in their correct spot to a stored running total, and stores the
 * next level number.
 */
using UnityEngine;

public class SaveController : MonoBehaviour
{
    [SerializeField]
    private RosterPage _rosterPage;
    [SerializeField]
    private int _nextLevel;

    public void Save()
    {
        PlayerPrefs.SetInt("totalItems", PlayerPrefs.GetInt("totalItems") + _rosterPage.NumberInCorrectSpot());
        PlayerPrefs.SetInt("level", _nextLevel);
    }
}
