/*
 * Takes three items dragged from the inventory onto the journal and tracks the routine they
 * complete. Hovering with a dragged item from _expectedObjects arms a drop. Releasing the mouse
 * while armed applies the item by its list index: 0 shows the bone sprite, 1 swaps blurry text for
 * clear text, and 2 shows the mood text, but only once the glasses are in. When all three are in
 * and the key is in the inventory, the journal tells LockedDoorConsumer it is complete. Clicking
 * the journal gives a hint for whatever is still missing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class JournalConsumer : MonoBehaviour, IPointerClickHandler
{
    [SerializeField]
    InventoryManager _inventoryManager;

    [SerializeField]
    DialogueController _dialogueController;

    [SerializeField]
    List<InventoryWorldObject> _expectedObjects;

    /// <summary>
    /// Set on hover-enter when the dragged item is allowed here. Update consumes it on the next
    /// left-button release and OnMouseExit clears it, so releasing outside the journal drops
    /// nothing.
    /// </summary>
    bool _expectedObjectHovering = false;

    [SerializeField]
    InventoryWorldObject _expectedObj;

    bool _penAdded;

    bool _boneAdded;

    bool _glassesAdded;

    [SerializeField]
    GameObject _blurryTextHolder;

    [SerializeField]
    GameObject _clearTextHolder;

    [SerializeField]
    GameObject _moodHolder;

    [SerializeField]
    SpriteRenderer _boneSpriteRenderer;

    [SerializeField]
    Sprite _boneSprite;

    [SerializeField]
    SpriteRenderer _bookSpriteRenderer;

    [SerializeField]
    Sprite _closedBook;

    [SerializeField]
    InventoryWorldObject _keyObj;

    [SerializeField]
    LockedDoorConsumer _lockedDoorConsumer;

    [SerializeField]
    SpriteRenderer _tinyBookRenderer;

    [SerializeField]
    Sprite _tinyBookClosed;

    [SerializeField]
    AudioSource _paperSound;

    [SerializeField]
    AudioSource _winSound;

    // Update is called once per frame
    void Update()
    {
        // GetMouseButtonUp is true only on the release frame, so each armed hover produces at most
        // one drop before the flag is cleared.
        if(_expectedObjectHovering && Input.GetMouseButtonUp(0)) 
                {   
                    OnObjectDrop();
                    _expectedObjectHovering = false;
                }
    }

    private void OnMouseEnter() 
    {
        if(_inventoryManager.GetCurrentlyDragging() != null)
        {
            foreach(InventoryWorldObject iwo in _expectedObjects)
            {
                if(_inventoryManager.GetCurrentlyDragging() == iwo) 
                {
                    // Recorded even when the action is refused, so CheckIfLegalAction can look up
                    // its index and OnMouseExit can clear its flag.
                    _expectedObj = iwo;

                    if(CheckIfLegalAction()) 
                    {
                        // Only allowed drops get marked, so a pen dragged here before the glasses
                        // are in is not marked.
                        iwo.isInExpectedConsumer = true;
                        _expectedObjectHovering = true;
                    }
                    
                }
            }
        }        
    }

    /// <summary>
    /// The else-if chain shows one hint, for the first missing item in the order glasses, pen,
    /// bone.
    /// </summary>
    public void OnPointerClick(PointerEventData evntData) 
    {
        if(!_glassesAdded) 
        {
            _dialogueController.SetDialogue("I can't see without my spectacles");
        }

        else if(!_penAdded) 
        {
            _dialogueController.SetDialogue("I need to write my daily thought before leaving for the day");
        }

        else if(!_boneAdded)
        {
            _dialogueController.SetDialogue("I want to put the remnants of my breakfast here");
        }

        // Separate from the hint chain. With all three items added the journal closes visually
        // even without the key, but it reports completion only when the key is held.
        if(_glassesAdded && _penAdded && _boneAdded)
        {
                if(_inventoryManager.IsItemInInventory(_keyObj)) 
                {
                    _dialogueController.SetDialogue("Thoughts recorded, time to go to work");
                    _lockedDoorConsumer.JournalComplete();
                }

                _clearTextHolder.SetActive(false);
                _moodHolder.SetActive(false);

                _boneSpriteRenderer.gameObject.SetActive(false);

                _bookSpriteRenderer.sprite = _closedBook;
                _tinyBookRenderer.sprite = _tinyBookClosed;
        }
    }


    private void OnMouseExit() 
    {
        if(_expectedObj) 
        {
            _expectedObj.isInExpectedConsumer = false;
            _expectedObjectHovering = false;
        }
    }

    /// <summary>
    /// Example: dropping the list's second entry gives IndexOf 1, so the blurry text hides and the
    /// clear text shows. An item not in the list gives -1 and falls to default.
    /// </summary>
    private void OnObjectDrop() 
    {
        switch(_expectedObjects.IndexOf(_expectedObj)) 
        {
            case 0:
                _boneSpriteRenderer.sprite = _boneSprite;
                _boneAdded = true;
                break;
            case 1:
                _blurryTextHolder.SetActive(false);
                _clearTextHolder.SetActive(true);
                _glassesAdded = true;
                break;
            case 2:
                if(_glassesAdded) 
                {
                    _moodHolder.SetActive(true);
                    _penAdded = true;
                    _paperSound.Play();
                }
                break;
            default:
                break;
        }

        // Checked after every drop, so the journal completes on whichever item arrives last,
        // provided the key is held. Only this path plays the win sound.
        if(_glassesAdded && _penAdded && _boneAdded && _inventoryManager.IsItemInInventory(_keyObj)) 
        {
            _dialogueController.SetDialogue("Thoughts recorded, time to go to work");
            _lockedDoorConsumer.JournalComplete();
            _winSound.Play();
        } 
    }

    /// <summary>
    /// Only the pen (index 2) before the glasses is refused; every other expected item is allowed,
    /// repeats included.
    /// </summary>
    private bool CheckIfLegalAction() 
    {
        if(_expectedObjects.IndexOf(_expectedObj) == 2 && !_glassesAdded) 
        {
            return false;
        }

        return true;
    }
}
