/*
 * Serves as a drop target for one of its expected inventory items: a matching drag entering the
 * area flags the item and this consumer, and the next left-button release swaps this object for
 * the animated needle. A plain click shows a hint line through the DialogueController, and exiting
 * clears the flags.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class CleaningNeedleConsumer : MonoBehaviour, IPointerClickHandler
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
    private GameObject _animatedNeedle;

    private bool _expectedObjectHovering;

    private void Update()
    {
        // A drop counts on the first left-button release after a matching hover.
        if (_expectedObjectHovering && Input.GetMouseButtonUp(0))
        {
            OnObjectDrop();
            _expectedObjectHovering = false;
        }
    }

    private void OnMouseEnter()
    {
        if (_inventoryManager.GetCurrentlyDragging() != null)
        {
            foreach (var expectedObject in _expectedObjects)
            {
                if (_inventoryManager.GetCurrentlyDragging() == expectedObject)
                {
                    _expectedObj = expectedObject;
                    expectedObject.isInExpectedConsumer = true;
                    _expectedObjectHovering = true;
                }
            }
        }
    }

    public void OnPointerClick(PointerEventData evntData)
    {
        // The click only shows text; the swap happens through the drag-and-release path.
        _dialogueController.SetDialogue("a perfect cleaning solution");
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
        _animatedNeedle.SetActive(true);
        // Disabling this object stops its Update and its pointer handling, so the swap happens
        // once.
        gameObject.SetActive(false);
    }
}
