/*
 * Lets the player drag a ball whose position along one axis sets a dissolve level on a text's
 * material, and starts the next set of items once that level drops below 0.05. A ball flagged as
 * the bug head skips the drag and dissolve loop entirely. Its release instead dissolves the end
 * items and texts, disables the listed other balls and activates the intro controller object, then
 * deactivates a final object 1.5 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BallDragIntro : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField] private Rigidbody2D _rb;
    [SerializeField] private bool _useYAxis;
    [SerializeField] private float _initialOffset = 105.6f;
    [SerializeField] private float _offsetFactor = 2f;
    [SerializeField] private Text _dissolveRenderer;
    [SerializeField] List<PlayDissolveMat> _listOfNextTrackItems;
    [SerializeField] GameObject _objectToDeactivate;
    [SerializeField] List<BallDragIntro> _otherBalls;
    [SerializeField] List<PlayDissolveMat> _allItemsToDissolveAtEnd;
    [SerializeField] List<PlayDissolveMatText> _allTextsToDissolveAtEnd;
    [SerializeField] GameObject _introControllerObj;
    [SerializeField] GameObject _finalObjectToDelete;
    private bool _shownNextTrack;
    private bool _dissolveStarted;
    private bool _objectDeactivated;
    private bool _dragging;
    [SerializeField] bool _isBugHead;

    private void Start()
    {
        // Instantiates a copy of the loaded material so that setting _Level on this text leaves
        // other renderers sharing the asset unchanged; the level starts at 1.
        _dissolveRenderer.material = Instantiate(Resources.Load("DissolveMat") as Material);
        _dissolveRenderer.material.SetFloat("_Level", 1f);
    }

    private void FixedUpdate()
    {
        if (_isBugHead)
        {
            return;
        }

        if (_dissolveStarted)
        {
            return;
        }
        if (_dragging)
        {
            var pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            _rb.MovePosition(new Vector3(pos.x, pos.y));
        }

        float level;
        if (_useYAxis)
        {
            // The level falls linearly as the ball moves in the positive direction. With the
            // defaults 105.6 and 2, a coordinate of -105.6 gives level 1 and -103.6 gives 0. The
            // 0.05 threshold below is crossed past -103.7. The value is not clamped.
            level = 1f - (_rb.position.y + _initialOffset) / _offsetFactor;
        }
        else
        {
            level = 1f - (_rb.position.x + _initialOffset) / _offsetFactor;
        }
        _dissolveRenderer.material.SetFloat("_Level", level);
        // _shownNextTrack makes the next items start only once, even if the ball is dragged back
        // afterward.
        if (!_shownNextTrack && level < 0.05f)
        {
            foreach (var item in _listOfNextTrackItems)
            {
                item.StartDissolve(false, "");
            }
            _shownNextTrack = true;
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        _dragging = false;
        if (_isBugHead)
        {
            foreach (var item in _allItemsToDissolveAtEnd)
            {
                item.StartDissolve(true, "");
            }
            foreach (var item in _allTextsToDissolveAtEnd)
            {
                item.StartDissolve(false, "");
            }
            // The ending runs only when there are end items; with an empty list the texts still
            // dissolve but nothing else changes.
            if (_allItemsToDissolveAtEnd.Count > 0)
            {
                foreach (BallDragIntro ball in _otherBalls)
                {
                    ball.enabled = false;
                }
                _dissolveStarted = true;
                _introControllerObj.SetActive(true);

                StartCoroutine(DeactivateRoutine());
            }
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        _dragging = true;
        // The object is hidden on the first press only; Unity's implicit bool check skips it when
        // it is unassigned.
        if (!_objectDeactivated && _objectToDeactivate)
        {
            _objectDeactivated = true;
            _objectToDeactivate?.SetActive(false);
        }
    }

    private IEnumerator DeactivateRoutine()
    {
        yield return new WaitForSeconds(1.5f);
        _finalObjectToDelete.SetActive(false);
    }
}
