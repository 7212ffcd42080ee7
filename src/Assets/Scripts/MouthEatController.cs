/*
 * A mouth that opens on hover, eats food items dragged onto it and shows a bone once digestion is
 * won. Dropping any item from _expectedObjects plays a crunch and drives StomachClick: the first
 * drop starts the food balls, and later drops call SwapFoodballs. TriggerWinEvent marks digestion
 * done, forces the mouth open and reveals the bone after 0.15 s. Until the mouth is clicked after
 * that, the hover, enter and exit handlers return early, so the mouth stays open and arms no
 * drops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MouthEatController : MonoBehaviour
{
    [SerializeField]
    private InventoryManager _inventoryManager;
    [SerializeField]
    Animator _animator;

    [SerializeField]
    string _openTrigger;

    [SerializeField]
    string _closeTrigger;

    bool _isOpen;

    [SerializeField]
    InventoryWorldObject _expectedObj;

    [SerializeField]
    List<InventoryWorldObject> _expectedObjects;

    bool _expectedObjectHovering = false;

    [SerializeField]
    StomachClick _stomachClick;

    [SerializeField]
    InventoryWorldObject _prizeBone;

    [SerializeField]
    GameObject _consumeBreakfastCheck;

    [SerializeField]
    AudioSource _cronchAudio;

    [SerializeField]
    AudioSource _winAudio;

    /// <summary>
    /// Chooses between starting the first batch and swapping batches in OnObjectDrop. It is never
    /// reset.
    /// </summary>
    bool _oneFoodItemDropped;

    bool _digestionComplete;

    bool _boneTaken;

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
        if(_digestionComplete && !_boneTaken) 
        {
            // Only sets the flag, which lifts the early returns so the mouth can close on exit
            // again.
            _boneTaken = true;
        }
    }

    private void OnMouseOver() 
    {
        if(_digestionComplete && !_boneTaken) 
        {
            return;
        }

        if(!_isOpen) 
        {
            _animator.SetTrigger(_openTrigger);
            _isOpen = true;
        }
    }

    private void OnMouseEnter() 
    {
        if(_digestionComplete && !_boneTaken) 
        {
            return;
        }

        if(_inventoryManager.GetCurrentlyDragging() != null) {
            // The loop does not break, but the dragged item can only match entries that are the
            // same instance.
            foreach(InventoryWorldObject iwo in _expectedObjects) 
            {
                if(_inventoryManager.GetCurrentlyDragging() == iwo)
                {
                    iwo.isInExpectedConsumer = true;
                    _expectedObj = iwo;
                    _expectedObjectHovering = true;
                    
                }
            }
        }  
    }

    private void OnMouseExit() 
    {
        if(_digestionComplete && !_boneTaken) 
        {
            return;
        }

        if(_isOpen) 
        {
            _animator.SetTrigger(_closeTrigger);
            _isOpen = false;

            // The drop is disarmed only inside the _isOpen branch.
            if(_expectedObj) 
            {
                _expectedObj.isInExpectedConsumer = false;
                _expectedObjectHovering = false;
            }
        }
    }

    bool AnimatorIsPlaying(){
        return _animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1f;
    }

    private void OnObjectDrop() 
    {
        if(!_oneFoodItemDropped) 
        {
            _stomachClick.SetRigidBodiesActive();
            _oneFoodItemDropped = true;
        }
        else 
        {
            _stomachClick.SwapFoodballs();
        }

        _cronchAudio.Play();
    }

    public void TriggerWinEvent() 
    {
        _digestionComplete = true;

        if(!_isOpen) 
        {
            _animator.SetTrigger(_openTrigger);
            _isOpen = true;
        }

        StartCoroutine(DisplayBone());
        _consumeBreakfastCheck.SetActive(true);

        _winAudio.Play();
    }

    IEnumerator DisplayBone() 
    {
        yield return new WaitForSeconds(0.15f);
        _prizeBone.gameObject.SetActive(true);
    }
}
