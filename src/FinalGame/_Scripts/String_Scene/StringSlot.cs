/*
 * Lets a dragged inventory item be hung on one spot of the string. Hovering over the slot while
 * the InventoryManager drags one of _expectedObjects remembers that item and flags it as in an
 * expected consumer. Releasing the left button while still hovering shows the item's objects at
 * this slot and its tiny spot. Clicking a filled slot hides them and returns the item to the
 * inventory.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class StringSlot : MonoBehaviour, IPointerClickHandler
{
    [SerializeField]
    private InventoryManager _inventoryManager;
    [SerializeField]
    private DialogueController _dialogueController;
    [SerializeField]
    private List<InventoryWorldObject> _expectedObjects;
    [SerializeField]
    private InventoryWorldObject _expectedObj;
    [SerializeField]
    private InventoryWorldObject _correctObject;
    [SerializeField]
    private GameObject _correlatingTinySpot;
    private bool _expectedObjectHovering;
    private bool _objectAdded;
    [SerializeField] StringController _stringController;
    public bool correctObjPlaced;

    private void Update()
    {
        if (_objectAdded)
        {
            return;
        }

        if (_expectedObjectHovering)
        {
            // The release is read from Input each frame, so any left-button release while hovering
            // counts as the drop.
            if (Input.GetMouseButtonUp(0))
            {
                OnObjectDrop();
                _expectedObjectHovering = false;
                _expectedObj.gameObject.GetComponent<StringObject>().ActivateObjects(transform.position, _correlatingTinySpot.transform.position);
                _objectAdded = true;
                // Slots without a _correctObject never change the StringController count. A wrong
                // item still adds to the count but leaves correctObjPlaced false.
                if (_correctObject != null)
                {
                    if(_correctObject == _expectedObj)
                        correctObjPlaced = true;

                    _stringController.AlterItemOnString(true);
                }
            }
        }
    }


    void OnMouseEnter()
    {
        if (_objectAdded)
        {
            return;
        }

        if (_inventoryManager.GetCurrentlyDragging() != null)
        {
            foreach (var obj in _expectedObjects)
            {
                if (_inventoryManager.GetCurrentlyDragging() == obj)
                {
                    _expectedObj = obj;
                    obj.isInExpectedConsumer = true;
                    _expectedObjectHovering = true;
                }
            }


        }
    }



    public void OnPointerClick(PointerEventData evntData)
    {
        if(_objectAdded)
        {
            _expectedObj.gameObject.GetComponent<StringObject>().DeactivateObjects();
            _inventoryManager.AddToInventory(_expectedObj);
            _expectedObj.isInExpectedConsumer = false;
            _objectAdded = false;
            // Cleared so that the next item hung here is judged afresh.
            correctObjPlaced = false;

            if (_correctObject != null)
            {
                // Mirrors the increment in Update, so only slots with a _correctObject decrement
                // the count.
                _stringController.AlterItemOnString(false);
            }
        }
    }


    void OnMouseExit()
    {
        if (_objectAdded)
        {
            return;
        }

        if (_expectedObj)
        {
            _expectedObj.isInExpectedConsumer = false;
            _expectedObjectHovering = false;
        }
    }

   


    void OnObjectDrop()
    {
    }
}
