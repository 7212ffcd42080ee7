/*
 * Holds the list of collected items and shows a six-slot window of it through the InventoryDrag
 * slots. The window starts at _currentFirstIndex and is paged with forward and backward buttons.
 * The manager also tracks the item being dragged, which drop targets query, and keeps a separate
 * history of every item ever added.
 */
using System.Collections.Generic;
using UnityEngine;

public class InventoryManager : MonoBehaviour
{
    [SerializeField]
    private List<InventoryDrag> _inventoryBois;
    public List<InventoryWorldObject> _currentInventoryObjects = new List<InventoryWorldObject>();

    [SerializeField]
    private List<InventoryWorldObject> _objectsThatHaveBeenHeld;

    private int _nextAvailableSlot;

    private int _currentFirstIndex = 0;

    private InventoryWorldObject _currentlyBeingDragged;

    [SerializeField]
    private GameObject _forwardInvButton;
    [SerializeField]
    private GameObject _backwardInvButton;

    [SerializeField]
    private RemainingInventory _remainingInv = null;

    public void AddToInventory(InventoryWorldObject _obj)
    {
        _currentInventoryObjects.Add(_obj);
        // Nothing here removes entries from the history, so IsItemInInventory stays true after an
        // item has been used up.
        _objectsThatHaveBeenHeld.Add(_obj);

        // For example, with 7 items and first index 0, 0 + 6 < 7 shows the forward button.
        if(_currentFirstIndex + 6 < _currentInventoryObjects.Count)
        {
            _forwardInvButton.SetActive(true);
        }

        // Only slots that have an item are refilled; slots past the end keep their current
        // contents.
        for(int i = 0; i < 6; i++){
            if(i + _currentFirstIndex < _currentInventoryObjects.Count)
            {
                _inventoryBois[i].SetInventoryObject(_currentInventoryObjects[i + _currentFirstIndex]);
            }
        }
    }

    public void RemoveInventoryObject(InventoryWorldObject _obj)
    {
        _currentInventoryObjects.Remove(_obj);
        for(int i = 0; i < 6; i++){
            if(i + _currentFirstIndex < _currentInventoryObjects.Count)
            {
                _inventoryBois[i].SetInventoryObject(_currentInventoryObjects[i + _currentFirstIndex]);
            }
            else
            {
                // Every slot past the end is emptied and the forward button is hidden.
                _forwardInvButton.SetActive(false);
                _inventoryBois[i].SetInventoryObject(null);
            }
        }

        if(_currentFirstIndex + 6 >= _currentInventoryObjects.Count)
        {
            _forwardInvButton.SetActive(false);
        }

        if(_remainingInv != null) {
            _remainingInv.ItemAdded();
        }
    }

    public void SetCurrentlyDragging(InventoryWorldObject obj)
    {
        _currentlyBeingDragged = obj;
    }

    public void RemoveCurrentlyDragging()
    {
        _currentlyBeingDragged = null;
    }

    public InventoryWorldObject GetCurrentlyDragging()
    {
        return(_currentlyBeingDragged);
    }

    public bool IsItemInInventory(InventoryWorldObject _obj)
    {
        return _objectsThatHaveBeenHeld.Contains(_obj); 
    }

    public void ShiftInventoryForward()
    {
        _currentFirstIndex++;
        _backwardInvButton.SetActive(true);

        for(int i = 0; i < 6; i++){
            if(i + _currentFirstIndex < _currentInventoryObjects.Count)
            {
                _inventoryBois[i].SetInventoryObject(_currentInventoryObjects[i + _currentFirstIndex]);
            }
            else
            {
                _inventoryBois[i].SetInventoryObject(null);
                break;
            }
        }

        // For example, with 8 items, shifting from 1 to 2 gives 2 + 6 == 8; the last item is now
        // in the final slot, so forward hides.
        if(_currentFirstIndex + 6 == _currentInventoryObjects.Count)
        {
            _forwardInvButton.SetActive(false);
        }
    }

    public void ShiftInventoryBackwards()
    {
        // Checked before the decrement, so this equals new first index + 6 < count. With 8 items,
        // going from 2 to 1 gives 7 < 8, which keeps forward shown.
        _forwardInvButton.SetActive(_currentFirstIndex + 5 < _currentInventoryObjects.Count);

        _currentFirstIndex--;

        for(int i = 0; i < 6; i++){
            if(_currentFirstIndex + i < _currentInventoryObjects.Count)
            {
                _inventoryBois[i].SetInventoryObject(_currentInventoryObjects[_currentFirstIndex  + i]);
            }
            else
            {
                _inventoryBois[i].SetInventoryObject(null);
                break;
            }
        }

        if(_currentFirstIndex == 0)
        {
            _backwardInvButton.SetActive(false);
        }
    }
}
