/*
 * A drop target for the oven pot that needs two things in either order: the pot dropped and the
 * fourth knob turned on. Whichever happens second fires the Boil trigger. After both, a click
 * reveals the boiled inventory object and hides the pot.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class OvenBrainConsumer : MonoBehaviour, IPointerClickHandler
{
    [SerializeField]
    private InventoryManager _inventoryManager;

    [SerializeField]
    private DialogueController _dialogueController;

    [SerializeField]
    private List<InventoryWorldObject> _expectedObjects;

    private InventoryWorldObject _expectedObj;

    [SerializeField]
    private GameObject _potToAdd;

    [SerializeField]
    private Animator _boilingAnimator;

    [SerializeField]
    private InventoryWorldObject _boiledInvObj;
    
    private bool _potReplaced = false;

    private bool _boiled = false;

    private bool _expectedObjectHovering = false; 

    void Update()
    {   
        if (_expectedObjectHovering)
        {
            if (Input.GetMouseButtonUp(0))
            {
                OnObjectDrop();
                _expectedObjectHovering = false;
            }
        }
    }

    private void OnMouseEnter()
    {
        if (_inventoryManager.GetCurrentlyDragging() != null)
        {
            foreach (InventoryWorldObject invObj in _expectedObjects)
            {
                if (_inventoryManager.GetCurrentlyDragging() == invObj)
                {
                    _expectedObj = invObj;
                    invObj.isInExpectedConsumer = true;
                    _expectedObjectHovering = true;
                }
            }
        }
    }

    public void OnPointerClick(PointerEventData evntData) 
    {
        // Both flags must be set, so clicks before the pot is added or before the boil do nothing.
        if (_potReplaced && _boiled)
        {
            _boiledInvObj.gameObject.SetActive(true);
            _boiledInvObj.SetRisingToCenter();
            _potToAdd.SetActive(false);
        }
    }

    private void OnMouseExit()
    {
        if (_expectedObj)
        {
            _expectedObj.isInExpectedConsumer = false;
            _expectedObjectHovering = false; 
        } 
    }

    private void OnObjectDrop()
    {
        _potToAdd.SetActive(true);
        _potReplaced = true;

        // If the knob was already on, the drop starts the boil animation right away.
        if (_boiled) 
        {
            _boilingAnimator.SetTrigger("Boil");
        }
    }

    public void BoilBrains()
    {
        // If the pot is not there yet, this only records the boil, and the later drop fires the
        // trigger.
        if (!_boiled && _potReplaced) 
        {
            _boilingAnimator.SetTrigger("Boil");
        }
        // The flag is set every time, so turning the knob again after boiling does not refire the
        // trigger.
        _boiled = true;
    }
}
