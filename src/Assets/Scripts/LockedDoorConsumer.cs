/*
 * A door that needs both the key dropped on it and the journal finished, in either order. Dropping
 * the expected item shows the open-door sprite and sets _unlocked, and JournalComplete sets
 * journalComplete. Whichever happens second enables _doorCollider and disables this object.
 * Clicking before then gives a hint for the first unmet condition.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class LockedDoorConsumer : MonoBehaviour
{    
    [SerializeField]
    InventoryManager _inventoryManager;

    [SerializeField]
    DialogueController _dialogueController;

    [SerializeField]
    InventoryWorldObject _expectedObj;

    [SerializeField]
    SpriteRenderer _spriteRenderer;

    [SerializeField]
    Sprite _openDoor;

    bool _expectedObjectHovering = false;

    [SerializeField]
    GameObject _doorCollider;

    bool _unlocked;

    public bool journalComplete;

    [SerializeField]
    AudioSource _lockSound;

    // Update is called once per frame
    void Update()
    {
        if(_expectedObjectHovering && Input.GetMouseButtonUp(0)) 
                {   
                    OnObjectDrop();
                    _expectedObjectHovering = false;
                }
    }

    private void OnMouseDown() 
    {
        if(!_unlocked) 
        {
            _dialogueController.SetDialogue("i've lost the key");
            _lockSound.Play();
        }
        else if(!journalComplete) 
        {
            _dialogueController.SetDialogue("i like to record my thoughts before i leave for the day");
        }
    }

    private void OnMouseEnter() 
    {
       // Only the single assigned item arms a drop.
       if(_inventoryManager.GetCurrentlyDragging() != null && _inventoryManager.GetCurrentlyDragging() == _expectedObj) {
                _expectedObj.isInExpectedConsumer = true;
                _expectedObjectHovering = true;
       }
    }

    private void OnMouseExit() 
    {
        // Clears unconditionally, so _expectedObj must be assigned even when nothing is being
        // dragged.
        _expectedObj.isInExpectedConsumer = false;
        _expectedObjectHovering = false;
    }

    private void OnObjectDrop() 
    {
        _spriteRenderer.sprite = _openDoor;

        if(journalComplete) 
        {
            _doorCollider.SetActive(true);
            // Disabling this object stops its own Update and mouse handlers, leaving _doorCollider
            // active.
            gameObject.SetActive(false);
        }

        _unlocked = true;
        
    }

    public void JournalComplete(){
        
        if(_unlocked) 
        {
            _doorCollider.SetActive(true);
            gameObject.SetActive(false);
        }
        
        journalComplete = true;
    }
}
