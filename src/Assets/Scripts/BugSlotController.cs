/*
 * Acts as a drop target for dragged inventory items. While one of _expectedObjects is dragged over
 * this collider, the item is flagged as being in an expected consumer. Releasing the mouse then
 * swaps the sprite material, plays the win sound and shows the to-do list. Hovering also drives
 * the reward animator's wing flick until a drop has happened.
 */
using System.Collections.Generic;
using UnityEngine;

public class BugSlotController : MonoBehaviour
{
    [SerializeField]
    private InventoryManager _inventoryManager;
    [SerializeField]
    private InventoryWorldObject _expectedObj;

    [SerializeField]
    private List<InventoryWorldObject> _expectedObjects;

    [SerializeField]
    private Animator _rewardBugWingFlick;

    [SerializeField]
    private Material _visibleWiggleMaterial;

    [SerializeField]
    private SpriteRenderer _spriteRenderer;

    [SerializeField]
    private ToDoList _todoList;

    [SerializeField]
    private GameObject _arrowToHide;

    [SerializeField]
    private AudioSource _winSound;

    private string _flipTrigger = "flip";
    private string _stopTrigger = "stop";

    /// <summary>
    /// Set only by OnMouseEnter when the item being dragged is one of _expectedObjects, and cleared
    /// on exit or after a drop.
    /// </summary>
    private bool _expectedObjectHovering = false;
    public bool _bugDropped = false;

    private void Update()
    {
        // The release must happen while still hovering. On that same release, InventoryDrag reads
        // isInExpectedConsumer to take the item out of the inventory.
        if(_expectedObjectHovering && Input.GetMouseButtonUp(0))
        {
            OnObjectDrop();
            _expectedObjectHovering = false;
        }
    }

    void OnMouseEnter()
    {
        if(!_bugDropped)
        {
            _rewardBugWingFlick.SetTrigger(_flipTrigger);
        }

        if(_inventoryManager.GetCurrentlyDragging() != null)
        {
            foreach(InventoryWorldObject obj in _expectedObjects)
            {
                if(_inventoryManager.GetCurrentlyDragging() == obj)
                {
                    obj.isInExpectedConsumer = true;
                    _expectedObj = obj;
                    _expectedObjectHovering = true;
                }
            }
        }
    }

    void OnMouseExit()
    {
        // _expectedObj keeps the last matched item, so leaving clears its flag and a later release
        // elsewhere sends it back home.
        if(_expectedObj)
        {
            _expectedObj.isInExpectedConsumer = false;
            _expectedObjectHovering = false;
        }

        if(!_bugDropped)
        {
            _rewardBugWingFlick.SetTrigger(_stopTrigger);
        }
    }

    void OnObjectDrop() {

        

        _spriteRenderer.material = _visibleWiggleMaterial;
        _bugDropped = true;
        _winSound.Play();
        _todoList.DisplayTodoList(_arrowToHide);

    }
}
