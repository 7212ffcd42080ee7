/*
 * Lets the player drag a lever with the mouse and closes a lid when the lever ends up inside a win
 * trigger. A click on the lever marks it held, and while it is held FixedUpdate moves its
 * rigidbody by the mouse deltas read in Update. Completion comes either from releasing the button
 * with the lever in the trigger, or from LeverWinTrigger reporting an entry while the lever is not
 * held. The complete flag makes the win sound and the to-do list coroutine run only once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LeverWatch : MonoBehaviour
{
    [SerializeField]
    Rigidbody2D _leverRB;

    [SerializeField]
    GameObject _leverObject;

    [SerializeField]
    Animator _lidAnimator;

    [SerializeField]
    ToDoList _todoList;

    [SerializeField]
    GameObject _arrowToHide;

    [SerializeField]
    AudioSource _winSound;

    public Vector2 movement;

    bool _leverHeld = false;

    bool _leverInTrigger = false;

    string _closeTrigger = "Close";

    public bool complete = false;

    bool needToShowList = false;

     // Update is called once per frame
    void Update()
    {
        if(Input.GetMouseButtonDown(0)) 
        {
            DetectItemClicked();
        }
        else if(Input.GetMouseButtonUp(0)) 
        {
            if(_leverInTrigger && !complete) 
            {
                _lidAnimator.SetTrigger(_closeTrigger);
                complete = true;
                _winSound.Play();

                StartCoroutine(DisplayToDoListRoutine());
            }
            
            _leverHeld = false;
        }

        movement.x = Input.GetAxis("Mouse X");
        movement.y = Input.GetAxis("Mouse Y");
    }

    private void FixedUpdate() 
    {
        if(_leverHeld) 
        {
            MoveLever(movement);
        }
    }

    private void MoveLever(Vector2 direction) 
    {
        // Inside FixedUpdate, Time.deltaTime is the fixed step. A mouse delta of (1, 0) at a 0.02
        // s step moves the lever 0.1 units.
        _leverRB.MovePosition((Vector2)_leverObject.transform.position + direction * 5f * Time.deltaTime);
    }

        public void DetectItemClicked() 
    {
        // get mouse position
        Vector3 mouseWorldPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        //cast ray
        RaycastHit2D hit = Physics2D.Raycast(new Vector2(mouseWorldPosition.x, mouseWorldPosition.y), Vector2.zero);

        if(hit.collider != null)
        {
            // detect if game object being clicked is an item
            GameObject objClicked = hit.collider.gameObject;

            if(objClicked == _leverObject) 
            {
                _leverHeld = true;
            }
        } 
    }

    public void SetTriggerStatus(bool inTrigger) 
    {
        _leverInTrigger = inTrigger;

        // An entry while the lever is held is left to the mouse-up path in Update; an exit only
        // clears the flag.
        if(_leverInTrigger && !_leverHeld) 
        {
            _lidAnimator.SetTrigger(_closeTrigger);
            
            if(!complete) 
            {
                complete = true;
                _winSound.Play();

                StartCoroutine(DisplayToDoListRoutine());
            }
        }
    }

    IEnumerator DisplayToDoListRoutine() 
        {
            yield return new WaitForSeconds(1f);
            _todoList.DisplayTodoList(_arrowToHide);
        }
}
