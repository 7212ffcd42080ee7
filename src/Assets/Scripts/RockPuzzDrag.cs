/*
 * Drags a rock piece with the pointer and locks it in place when it is dropped over its expected
 * spot. Trigger callbacks keep currentlyInSpot in step with overlap of _expectedCollider, and
 * FixedUpdate moves the body toward the cursor while it is held. A release inside the spot shows
 * the placed sprite, counts the piece on the ParallaxPuzzController and deactivates the rock.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RockPuzzDrag : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
   Vector3 distance = Vector3.zero;
   
   private bool _isDragging;
   [SerializeField] private Rigidbody2D _rb;
   [SerializeField] private Collider2D _expectedCollider;
   [SerializeField] private SpriteRenderer _spriteToEnable;
   public  bool currentlyInSpot = false;
   
   [SerializeField] private ParallaxPuzzController _puzzController;
   
   /// <summary>
   /// Moves through Rigidbody2D.MovePosition in FixedUpdate so the motion goes through physics and
   /// the trigger callbacks fire as the rock passes over the spot.
   /// </summary>
   private void FixedUpdate()
   {
      if (_isDragging)
      {
         Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
         _rb.MovePosition(new Vector3(mousePosition.x - distance.x, mousePosition.y - distance.y, transform.position.z));
      }
   }

   public void OnPointerUp(PointerEventData eventData)
   {
      _isDragging = false;

      if (currentlyInSpot)
      {
         // Because the rock is deactivated right after, each piece is counted only once.
         _spriteToEnable.enabled = true;
         _puzzController.IncreaseCount();
         gameObject.SetActive(false);
      }
   }

   public void OnPointerDown(PointerEventData eventData)
   {
      _isDragging = true;
      // The offset keeps the grabbed point under the cursor, as in GemController.
      distance = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.WorldToScreenPoint(transform.position).z)) - transform.position;
   }

   public void OnBeginDrag(PointerEventData _EventData) { } // don't know what these do, but they've dragging work
   public void OnDrag(PointerEventData _EventData) { }

   private void OnTriggerEnter2D(Collider2D other)
   {
      // Overlaps with any other collider are ignored.
      if (other == _expectedCollider)
      {
         currentlyInSpot = true;
      }
   }

   private void OnTriggerExit2D(Collider2D other)
   {
      if (other == _expectedCollider)
      {
         currentlyInSpot = false;
      }
   }

}
