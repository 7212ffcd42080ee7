/*
 * Drags a 2D rigidbody with the pointer between pointer-down and pointer-up, moving it in
 * FixedUpdate so the physics engine handles contacts.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragRigidBody : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
    [SerializeField] private Rigidbody2D _rb;
    private Vector3 distance = Vector3.zero;
    private bool _dragging;

    private void FixedUpdate()
    {
        if(_dragging)
        {
            Vector2 objPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Subtracting the offset saved on press keeps the grabbed point under the cursor
            // instead of snapping the object's pivot to it.
            _rb.MovePosition(new Vector3(objPosition.x - distance.x, objPosition.y - distance.y, transform.position.z));
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        _dragging = false;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        StopAllCoroutines();
        _dragging = true;
        // The cursor is projected at the object's own screen depth, so the world-space offset
        // matches the object's plane.
        distance = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.WorldToScreenPoint(transform.position).z)) - transform.position;//distance between object and mouse
    }
}
