/*
 * A drag-and-snap piece for the slot puzzle. While it is dragged, the Rigidbody2D follows the
 * mouse and the piece collects overlapping objects whose names contain "Slot". On release it snaps
 * to the nearest such slot within 10 units and reports the placement to that SlotCollider. Leaving
 * its slot reports a pickup, and pieces marked immutable ignore input.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class PuzzlePiece : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    private bool _isDragging;
    [SerializeField] private Rigidbody2D _rb;
    [SerializeField] private Collider2D _coll;
    [SerializeField] AudioSource _popSound;

    List<Collider2D> collisions = new List<Collider2D>();
    public bool immutable;
    bool _placedInASpot;
    /// <summary>
    /// Set after snapping and cleared when the piece exits its slot's trigger; while it stays set,
    /// a release re-snaps to the same slot.
    /// </summary>
    bool _pickedUpButStillInSpot;
    GameObject closestCollider;

    private void FixedUpdate()
    {
        if (_isDragging)
        {
            Vector2 newPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            _rb.MovePosition(new Vector3(newPosition.x, newPosition.y, 0));
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        if (immutable)
        {
            return;
        }
        _isDragging = false;
        _coll.isTrigger = true;

        // Reached when the piece left its slot and was dropped away from any slot. The old slot,
        // already emptied on exit, is notified again without any count change, and the placement
        // is forgotten.
        if(collisions.Count == 0 && _placedInASpot && !_pickedUpButStillInSpot)
        {
            _pickedUpButStillInSpot = true;
            closestCollider.GetComponent<SlotCollider>().PiecePickedUpFromSlot();
            closestCollider = null;
            _placedInASpot = false;
            return;
        }
        
        _placedInASpot = true;
        // Only slots closer than 10 units qualify; for example, slots at 0.4 and 1.2 choose the
        // 0.4 one.
        float currentDistance = 10;
        foreach(var coll in collisions)
        {
            float distance = Vector3.Distance(coll.transform.position, transform.position);
            if(distance < currentDistance)
            {
                currentDistance = distance;
                closestCollider = coll.gameObject;
            }
        }
        // With an empty collisions list, closestCollider still holds the last slot, so a piece
        // lifted and dropped without leaving snaps back there; SlotCollider sees the same piece
        // and does not recount.
        if(closestCollider != null)
        {
            _rb.MovePosition(closestCollider.transform.position);
            closestCollider.GetComponent<SlotCollider>().PiecePlacedInSlot(this);
            _pickedUpButStillInSpot = true;
            _popSound.Play();
        }
        else
        {
            _placedInASpot = false;
        }
        collisions.Clear();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (immutable)
        {
            return;
        }
        _isDragging = true;
        _coll.isTrigger = false;

        if(_placedInASpot)
        {
            // Making the slot's collider a trigger again lets the now-solid piece move out of it.
            closestCollider.GetComponent<SlotCollider>().AddTriggerToCollider();
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name.Contains("Slot"))
        {
           collisions.Add(other);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.name.Contains("Slot"))
        {
            collisions.Remove(other);

            if (closestCollider != null)
            {
                if (other.gameObject == closestCollider.gameObject)
                {
                    closestCollider.GetComponent<SlotCollider>().PiecePickedUpFromSlot();
                    _pickedUpButStillInSpot = false;
                }
            }
        }
    }
}
