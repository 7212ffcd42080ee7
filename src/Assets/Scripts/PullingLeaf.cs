/*
 * Lets the player pull a leaf off with the pointer. Pressing disables its spring joint and
 * gravity, and Update then pins the leaf to the cursor at depth 10. Releasing restores gravity
 * with mass 0.2 so the leaf falls. The spring joint is not re-enabled, so the leaf stays detached
 * after the first press.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PullingLeaf : MonoBehaviour, IDragHandler, IBeginDragHandler, IPointerDownHandler, IPointerUpHandler

{
   private bool _isDragging;
   [SerializeField] private Rigidbody2D _rb;
   [SerializeField] private SpringJoint2D _sj;
   
   void Update()
   {
      if (_isDragging)
      {
         Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
         transform.position = new Vector3(mousePosition.x, mousePosition.y, 10f);
      }
   }

   public void OnPointerUp(PointerEventData eventData)
   {
      _isDragging = false;
      _rb.gravityScale = 1;
      _rb.mass = 0.2f;
   }

   public void OnPointerDown(PointerEventData eventData)
   {
      _isDragging = true;
      _sj.enabled = false;
      _rb.gravityScale = 0;
   }
   
   public void OnBeginDrag(PointerEventData _EventData) { } // don't know what these do, but they've dragging work
   public void OnDrag(PointerEventData _EventData) { }
}
