/*
 * Drags a rigidbody with the pointer while it is held, keeping the grab offset so the object
 * doesn't jump to the cursor, and gives paper objects a light gravity once they are released.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BookShelfDrag : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
    private Vector3 distance = Vector3.zero;
    private bool _isDragging;

    [SerializeField]
    private Rigidbody2D _rb;

    [SerializeField]
    private bool _isPaper;

    private void FixedUpdate()
    {
        if (_isDragging)
        {
            var worldPoint = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
            _rb.MovePosition(new Vector3(worldPoint.x - distance.x, worldPoint.y - distance.y, transform.position.z));
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        _isDragging = false;
        if (_isPaper)
        {
            _rb.gravityScale = .1f;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        _isDragging = true;
        // The offset is taken at press time at the object's own screen depth; e.g. grabbing 0.5
        // units right of its centre keeps the object 0.5 left of the cursor during the drag.
        distance = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.WorldToScreenPoint(transform.position).z)) - transform.position;
    }

    public void StartInHole(Vector3 pos, float waitTime = 1)
    {
        _isDragging = false;
    }
}
