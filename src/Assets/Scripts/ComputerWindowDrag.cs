/*
 * Drags a window by its rigidbody, keeping the grab offset recorded on press so the window moves
 * with the pointer instead of snapping its pivot to it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ComputerWindowDrag : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField] private Rigidbody2D _rb;
    private bool _dragging;
    Vector3 distance = Vector3.zero;

 
   private void FixedUpdate()
   {
       if (_dragging)
       {
            var pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            _rb.MovePosition(new Vector3(pos.x - distance.x, pos.y - distance.y));
       }
   }

    public void OnPointerUp(PointerEventData eventData)
    {
        _dragging = false;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // The pointer is converted at the object's own screen depth, and only the x and y of the
        // offset are applied while dragging.
        distance = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.WorldToScreenPoint(transform.position).z)) - transform.position;

        _dragging = true;
    }
}
