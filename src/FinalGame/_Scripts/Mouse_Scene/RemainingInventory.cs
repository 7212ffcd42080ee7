/*
 * Shows how many roster items ended in their correct spot out of the total. It reveals the
 * next-scene button once the InventoryManager's current inventory is empty. Start does this once
 * and marks the panel as shown, and ItemAdded repeats the same update only after Start has run.
 */
using UnityEngine;
using UnityEngine.UI;

public class RemainingInventory : MonoBehaviour
{
    [SerializeField] private InventoryManager _manager;
    [SerializeField] private RosterPage _rosterPage;
    [SerializeField] Text _text;
    [SerializeField] GameObject _nextSceneButton;
    bool _isShown;

    private void Start()
    {
        _text.text = $"You collected {_rosterPage.NumberInCorrectSpot()}/{_rosterPage.TotalNumber()} of their rent payment.";

        if(_manager._currentInventoryObjects.Count == 0)
        {
            _nextSceneButton.SetActive(true);
        }
        _isShown = true;
    }

    public void ItemAdded()
    {
        if (!_isShown)
        {
            return;
        }
        _text.text = $"You collected {_rosterPage.NumberInCorrectSpot()}/{_rosterPage.TotalNumber()} of their rent payment.";

        if (_manager._currentInventoryObjects.Count == 0)
        {
            _nextSceneButton.SetActive(true);
        }
    }
}
