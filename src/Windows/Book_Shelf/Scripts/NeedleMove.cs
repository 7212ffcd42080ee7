/*
 * Moves the needle either by pointer drag with a grab offset or, once NeedleEndCollider calls
 * StartInHole, by easing its local position toward a target; while easing, presses and releases
 * are ignored, so the player can't grab it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class NeedleMove : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
    private Vector3 distance = Vector3.zero;
    private bool _isDragging;
    private bool _isLerping;

    [SerializeField]
    private Rigidbody2D _rb;

    [SerializeField]
    private Transform _needleTransform;

    private Vector3 _desiredPos = Vector3.zero;
    private float _waitTime = 1f;

    private void FixedUpdate()
    {
        if (_isDragging)
        {
            var worldPoint = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
            _rb.MovePosition(new Vector3(worldPoint.x - distance.x, worldPoint.y - distance.y, transform.position.z));
        }

        if (_isLerping)
        {
            // While _isLerping holds, a new coroutine starts each physics step, and each one moves
            // the transform a further 2×deltaTime of the remaining gap before yielding; with a
            // 0.02 step that closes 4% of the gap per step.
            StartCoroutine(LerpToPosition(_desiredPos));
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (_isLerping)
        {
            return;
        }
        _isDragging = false;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (_isLerping)
        {
            return;
        }
        _isDragging = true;
        distance = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.WorldToScreenPoint(transform.position).z)) - transform.position;
    }

    // this method gets called by whatever hole this needle is dropped into
    public void StartInHole(Vector3 pos, float waitTime = 1)
    {
        _desiredPos = pos;
        _isLerping = true;
        // Clearing _isDragging hands control from the pointer to the easing.
        _isDragging = false;
        _waitTime = waitTime;
    }

    private IEnumerator LerpToPosition(Vector3 desiredPos)
    {
        _needleTransform.localPosition = Vector3.Lerp(_needleTransform.localPosition, desiredPos, 2f * Time.deltaTime);
        // The first coroutine to finish its wait clears _isLerping and StopAllCoroutines ends the
        // ones still waiting, so easing lasts about _waitTime seconds.
        yield return new WaitForSeconds(_waitTime);
        _isLerping = false;
        StopAllCoroutines();
    }
}
