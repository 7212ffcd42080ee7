/*
 * Lets a piece be dragged with a grab offset and tilts it by its x position while held; on release
 * it eases back to its starting position and upright rotation for about one and a half seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;

public class ScienceDrag : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
    private Vector3 distance = Vector3.zero;
    private Vector3 _origPosition = Vector3.zero;
    private bool _dragging;
    private bool _lerpBackToHolder;
    private float _origX;

    [SerializeField]
    private Rigidbody2D _rb;

    [SerializeField]
    private Vector3 _desiredPos;

    private void Start()
    {
        _origX = _rb.position.x;
        _origPosition = transform.position;
    }

    private void FixedUpdate()
    {
        if (_dragging)
        {
            var worldPoint = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
            _rb.MovePosition(new Vector3(worldPoint.x - distance.x, worldPoint.y - distance.y, transform.position.z));

            // Example: at x = -81 the tilt is 0; at x = -78 it is 3/7×190 ≈ 81 degrees; from about
            // x = -74.4 onward it is clamped to 180.
            float rotationAmount = Mathf.Clamp((_rb.position.x + 81) / 7 * 190, 0, 180);
            _rb.MoveRotation(-rotationAmount);
            // Returning here skips the easing while the piece is held.
            return;
        }

        if (_lerpBackToHolder)
        {
            // A new coroutine starts each physics step, each nudging the piece 3×deltaTime of the
            // way home; the first to end its wait stops the easing.
            StartCoroutine(LerpToPosition());
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        _dragging = false;
        _lerpBackToHolder = true;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Stopping coroutines on press cancels any easing in progress, so the grab takes over at
        // once.
        StopAllCoroutines();
        _lerpBackToHolder = false;
        _dragging = true;
        distance = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.WorldToScreenPoint(transform.position).z)) - transform.position;
    }

    private IEnumerator LerpToPosition()
    {
        _rb.MovePosition(Vector3.Lerp(_rb.transform.position, _origPosition, 3f * Time.deltaTime));
        _rb.MoveRotation(Quaternion.Lerp(transform.rotation, Quaternion.identity, Time.deltaTime * 5));
        yield return new WaitForSeconds(1.5f);
        _lerpBackToHolder = false;
    }
}
