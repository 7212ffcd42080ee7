/*
 * A drop target for the knob item. If the inventory manager is dragging one of the expected
 * objects when the pointer enters, that object is marked as in the consumer and the next
 * left-button release counts as a drop. The drop replaces the knob sprite, shows two arrows,
 * disables the click collider, clears the dialogue and updates the tiny knob sprite. Before the
 * drop, a click shows a hint.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class KnobConsumer : MonoBehaviour, IPointerClickHandler
{
    [SerializeField]
    private InventoryManager _inventoryManager;

    [SerializeField]
    private DialogueController _dialogueController;

    [SerializeField]
    private List<InventoryWorldObject> _expectedObjects;

    /// <summary>
    /// This holds the last expected object that hovered, and it is kept after exit so later exits
    /// can clear that object's flag.
    /// </summary>
    private InventoryWorldObject _expectedObj;

    [SerializeField]
    private SpriteRenderer _sr;

    [SerializeField]
    private Sprite _actualKnob;

    [SerializeField]
    private GameObject _arrow1;

    [SerializeField]
    private GameObject _arrow2;

    [SerializeField]
    private Collider2D _clickCollider;

    [SerializeField]
    private SpriteRenderer _tinyKnobSpriteRenderer;

    [SerializeField]
    private Sprite _tinyWorkingKnobSprite; 

    private bool _knobReplaced = false;

    private bool _expectedObjectHovering = false; 

    void Update()
    {   
        if (_expectedObjectHovering)
        {
            // The drop fires on any left-button release while the hover flag is still set.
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
                // Only a match against the expected list sets the flags; other dragged items are
                // ignored.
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
        if (!_knobReplaced)
        {
            _dialogueController.SetDialogue("It's missing a knob");
        }
    }

    private void OnMouseExit()
    {
        if (_expectedObj)
        {
            // Clears the flag set on entry, so releasing the item elsewhere is not treated as a
            // drop here.
            _expectedObj.isInExpectedConsumer = false;
            _expectedObjectHovering = false; 
        } 
    }

    private void OnObjectDrop()
    {
        // There is no guard against a second drop, which reapplies the same changes.
        _knobReplaced = true;
        _arrow1.SetActive(true);
        _arrow2.SetActive(true);
        _sr.sprite = _actualKnob;
        // Turning off the collider ends the hint clicks.
        _clickCollider.enabled = false;
        _dialogueController.ClearDialogue(); 
        _tinyKnobSpriteRenderer.sprite = _tinyWorkingKnobSprite;
    }
}
