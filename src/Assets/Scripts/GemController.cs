/*
 * Lets the player drag a gem while the pointer is held on it. Pressing stores the grab offset and
 * sets a flag, Update moves the gem to the cursor minus that offset each frame while the flag is
 * set, and releasing clears the flag.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GemController : MonoBehaviour, IDragHandler, IBeginDragHandler, IPointerDownHandler, IPointerUpHandler
{
   /// <summary>
   /// Depth the gem is placed at while dragged, whatever its depth was before the press.
   /// </summary>
   [SerializeField] private float _zValue = 1.6f;
   
   Vector3 distance = Vector3.zero;
   
   private bool _isDragging;

   void Update()
   {
      if (_isDragging)
      {
         Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
         transform.position = new Vector3(mousePosition.x - distance.x, mousePosition.y - distance.y, _zValue);
      }
   }

   public void OnPointerUp(PointerEventData eventData)
   {
      _isDragging = false;
   }

   public void OnPointerDown(PointerEventData eventData)
   {
      _isDragging = true;
      // Offset from the gem's position to the cursor's world point at the gem's own screen depth,
      // so the gem keeps the spot that was grabbed instead of snapping its center to the cursor.
      distance = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.WorldToScreenPoint(transform.position).z)) - transform.position;
   }
   
   public void OnBeginDrag(PointerEventData _EventData) { } // don't know what these do, but they've dragging work
   public void OnDrag(PointerEventData _EventData) { }
}
