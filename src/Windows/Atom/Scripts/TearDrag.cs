/*
 * While pressed, moves a rigidbody to the pointer each physics step, and in every step slides a
 * linked castle transform horizontally by twice the body's x offset, keeping its y and z.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TearDrag : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
    [SerializeField]
    private Rigidbody2D _rb;

    [SerializeField]
    private Transform _castleTransform;

    private float _startingX;

    private bool _dragging;

    private void Start()
    {
        _startingX = _castleTransform.position.x;
    }

    private void FixedUpdate()
    {
        if (_dragging)
        {
            var worldPoint = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
            _rb.MovePosition(new Vector3(worldPoint.x, worldPoint.y, 0));
        }

        // Example: with the body at x = -100 the castle sits at _startingX + 12; with the body at
        // x = -106 it is back at its starting x.
        _castleTransform.position = new Vector3(_startingX + (_rb.position.x + 106) * 2f, _castleTransform.position.y, _castleTransform.position.z);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        _dragging = false;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        _dragging = true;
    }
}
