/*
 * Acts as a drop target for inventory items: if the inventory is dragging one of the expected
 * objects when the pointer enters, that item and this consumer are flagged, and the next
 * left-button release completes the bird cage scene. Leaving the area clears both flags, so a
 * release elsewhere does nothing here.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class BirdCageConsumer : MonoBehaviour, IPointerClickHandler
 {
    [SerializeField]
    private InventoryManager _inventoryManager;

    [SerializeField]
    private List<InventoryWorldObject> _expectedObjects;

    [SerializeField]
    private InventoryWorldObject _expectedObj;

    [SerializeField]
    private GameObject _cageWithBird;

    [SerializeField]
    private GameObject _finalNavArrow;

    [SerializeField]
    private GameObject _smallBird;

    [SerializeField]
    private GameObject _musicNotes;

    [SerializeField]
    private GameObject _normalText;

    [SerializeField]
    private GameObject _thankYouText;

    [SerializeField]
    private GameObject _oldTextCollider;

    private bool _expectedObjectHovering;

    private void Update()
    {
        // The drop is found by polling for the left-button release, so it fires on the first
        // release after a matching hover.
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
                    // Marks the item as over this consumer for any code that reads
                    // isInExpectedConsumer; OnMouseExit resets it.
                    expectedObject.isInExpectedConsumer = true;
                    _expectedObjectHovering = true;
                }
            }
        }
    }

    public void OnPointerClick(PointerEventData evntData)
    {
    }

    private void OnMouseExit()
    {
        // _expectedObj holds the last matched item, so exit clears that item even if nothing
        // matched on this entry.
        if (_expectedObj)
        {
            _expectedObj.isInExpectedConsumer = false;
            _expectedObjectHovering = false;
        }
    }

    private void OnObjectDrop()
    {
        _cageWithBird.SetActive(true);
        _finalNavArrow.SetActive(true);
        _smallBird.SetActive(true);
        _musicNotes.SetActive(true);
        _normalText.SetActive(false);
        _thankYouText.SetActive(true);
        _oldTextCollider.SetActive(false);

        // Deactivating this object stops its Update, so the drop can only complete once.
        gameObject.SetActive(false);
    }
}
