/*
 * Pressing the mushroom sets its transform's z to 0.35, enables its collider and starts a drag.
 * FixedUpdate then moves the Rigidbody2D's x and y to the mouse. Releasing ends the drag and
 * destroys the tiny mushroom object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MushroomPocket : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    private bool _isDragging;
    [SerializeField] private Rigidbody2D _rb;
    [SerializeField] private Collider2D _coll;
    [SerializeField] private GameObject _tinyMushroomToDelete;
    bool _inBowlColl;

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
        _isDragging = false;
        Destroy(_tinyMushroomToDelete);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        _isDragging = true;
        transform.position = new Vector3(transform.position.x, transform.position.y, .35f);
        _coll.enabled = true;
    }
}
