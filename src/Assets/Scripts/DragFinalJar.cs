/*
 * Lets the player drag a jar's rigidbody with the pointer, tilting it more the further left it
 * goes, and eases it back to its start position on release. ResetJar is the external entry that
 * sends the jar home and blocks dragging for 2.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class DragFinalJar : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
    [SerializeField] private Rigidbody2D _rb;
    [SerializeField] private float _xDistance;
    [SerializeField] private Collider2D _collider;
    private Vector3 distance = Vector3.zero;
    private bool _dragging;
    private Vector3 _origPosition = Vector3.zero;
    private bool _lerpBackToHolder;
    private float factorMultiplier = 1f;
    private float _origX;
    private bool _dragDisabled;

    private void Start()
    {
        _origX = _rb.position.x;
        _origPosition = transform.position;
        // Scales the tilt so that it reaches 180 degrees at x = -59. For example, with _xDistance
        // 29 the factor is 180 / 30 = 6.
        factorMultiplier = 180f / (59f - _xDistance);
    }

    private void FixedUpdate()
    {
        if(_dragging)
        {
            Vector2 objPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            _rb.MovePosition(new Vector3(objPosition.x - distance.x, objPosition.y - distance.y, transform.position.z));

            // Continuing with _xDistance 29: at x = -29 the angle is 0, at x = -44 it is 15 * 6 =
            // 90, and at x = -59 or further left it is clamped to 180.
            float newZ = Mathf.Clamp(Mathf.Abs(_rb.position.x + _xDistance) * factorMultiplier, 0, 180);
            _rb.MoveRotation(newZ);
        }
        else
        {
            if(_lerpBackToHolder)
            {
                // A new coroutine starts on every physics step while the flag is set. Each one
                // makes one lerp step toward _origPosition, so the jar glides back until the first
                // coroutine clears the flag 1.5 s later.
                StartCoroutine(LerpToPosition());
            }
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if(_dragDisabled)
        {
            return;
        }
        _dragging = false;
        _lerpBackToHolder = true;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if(_dragDisabled)
        {
            return;
        }
        // Since this returns early while dragging is disabled, it can only cancel pending return
        // coroutines, never the WaitToEnableDrag countdown.
        StopAllCoroutines();
        _dragging = true;
        _lerpBackToHolder = false;
        distance = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.WorldToScreenPoint(transform.position).z)) - transform.position;//distance between object and mouse
    }

    private IEnumerator LerpToPosition()
    {
        _rb.MovePosition(Vector3.Lerp(_rb.transform.position, _origPosition, 3f * Time.deltaTime));
        _rb.MoveRotation(Quaternion.Lerp(this.transform.rotation, Quaternion.identity, Time.deltaTime * 5));
        yield return new WaitForSeconds(1.5f);
        _lerpBackToHolder = false;
        // The collider switched off by ResetJar comes back only here, after a return coroutine
        // completes.
        _collider.enabled = true;
    }

    private IEnumerator WaitToEnableDrag()
    {
        yield return new WaitForSeconds(2.5f);
        _dragDisabled = false;
    }

    public Vector3 GetOriginalPosition()
    {
        return _origPosition;
    }

    /// <summary>
    /// Stopping coroutines first restarts the 1.5 s return timer and the 2.5 s drag lockout from
    /// this call.
    /// </summary>
    public void ResetJar()
    {
        StopAllCoroutines();
        _lerpBackToHolder = true;
        _collider.enabled = false;
        _dragDisabled = true;
        StartCoroutine(WaitToEnableDrag());
    }
}
