/*
 * A draggable hex tile. Pointer-down cancels any snapping and makes the collider solid for the
 * drag. Release turns the collider back into a trigger, asks the controller to recheck the puzzle,
 * and picks a target: the expected base, then an accepted alternate base, then the tile's original
 * spot. While a lerp flag is set, Update starts a coroutine every frame that steps toward the
 * target and clears the flags after a wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class HexPuzzlePiece : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField]
    private Rigidbody2D _rb;

    [SerializeField]
    private Collider2D _collider;

    [SerializeField]
    private HexMainController _controller;

    [SerializeField]
    private HexColliderChild _hexChild;

    [SerializeField]
    private bool _usedInCityPuzzle;

    [SerializeField]
    private AudioSource _lockSound; 

    private bool _dragging; 

    private Vector3 distance = Vector3.zero;

    private bool _lerping;
    private bool _lerpingBackToOrig; 
    private Vector3 _currentbase;
    private Vector3 _originalSpot;

    void Start()
    {
        // The return point is captured once at Start.
        _originalSpot = this.transform.position;
    }

    void Update()
    {
        if (_dragging)
        {
            Vector2 coords = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The offset set on pointer-down keeps the grab point under the cursor instead of
            // snapping the center to it.
            _rb.MovePosition(new Vector3(coords.x - distance.x, coords.y - distance.y, 0f));
        }

        if (_lerping)
        {
            // Each coroutine started here moves 30 × deltaTime of the remaining distance; at 60
            // fps that is half the gap per frame. The first coroutine to finish its 0.9 s wait
            // clears the flags and stops new steps.
            StartCoroutine(LerpToPosition(_currentbase, 0.9f));
        } else if (_lerpingBackToOrig)
        {
            StartCoroutine(LerpToPosition(_originalSpot, 1f));
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        _collider.isTrigger = true;
        _dragging = false;
        // The puzzle is rechecked from the overlaps at release, before the tile has moved to its
        // snap target.
        _controller.AlterPiecesHeld();

        if (_hexChild.CheckIfInCorrectSpot() != Vector3.zero)
        {
            _currentbase = _hexChild.CheckIfInCorrectSpot();
            _lerping = true;

            if (_lockSound)
            {
                _lockSound.Play();
            }

        } else if (_hexChild.CheckIfInIncorrectButValidSpot() != Vector3.zero)
        {
            _currentbase = _hexChild.CheckIfInIncorrectButValidSpot();
            _lerping = true; 

            if (_lockSound)
            {
                _lockSound.Play();
            }

        } else 
        {
            _lerpingBackToOrig = true;
        }
    }

    IEnumerator LerpToPosition(Vector3 pos, float time)
    {
        // The step is applied through the rigidbody, toward the target passed in by Update.
        _rb.MovePosition(Vector3.Lerp(_rb.transform.position, pos,  30f * Time.deltaTime));
        
        yield return new WaitForSeconds(time);
        
       _lerping = false;
       _lerpingBackToOrig = false;  
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        _lerping = false; 
        _lerpingBackToOrig = false;   

        // Stopping all coroutines also cancels flag-clearing waits left over from an earlier snap.
        StopAllCoroutines();

        _collider.isTrigger = false;
        _dragging = true;

        // The cursor is converted at the tile's own screen depth, so the result is the world-space
        // offset between the grab point and the tile's position.
        distance = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 
        Camera.main.WorldToScreenPoint(this.transform.position).z)) - this.transform.position;
    }

    public bool CheckIfInCorrectSpot()
    {
        // Only the expected base counts here; an accepted alternate base does not.
        return _hexChild.CheckIfInCorrectSpot() != Vector3.zero;
    }
}
