/*
 * Lets a vegetable be dragged with the mouse and dropped into a bowl. Pointer down disables the
 * other vegetables' colliders and starts the drag, and FixedUpdate then moves the Rigidbody2D to
 * the mouse's world position. Touching the swap object switches the sprite to the tiny version.
 * Releasing while inside the bowl's trigger shows the tiny vegetable object, hides this one and
 * adds one to the VegBowl count.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class gardenvegDrag : MonoBehaviour,IDragHandler,IBeginDragHandler,IPointerDownHandler, IPointerUpHandler
{

    private bool _isDragging;
    [SerializeField] private List<Collider2D> _otherVegColliders;
    Vector3 _startPos;
    float _selectionDistance;
    Vector3 _originalScreenPos;
    Vector3 _originalRBPos;
    [SerializeField] GameObject _swapObj;
    [SerializeField] GameObject _bowl;
    [SerializeField] GameObject _tinyVegObj;
    [SerializeField] SpriteRenderer _spriteRenderer;
    [SerializeField] Sprite _tinyVeg;
    [SerializeField] VegBowl _vegBowl;
    [SerializeField] Rigidbody2D _rb;
    bool _inBowlColl;

    private void Start()
    {
        _startPos = transform.localPosition;
    }

    private void FixedUpdate()
    {
        if (_isDragging)
        {
            Vector2 newPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The Vector3 is converted to the Vector2 that Rigidbody2D.MovePosition takes, so only
            // x and y follow the mouse.
            _rb.MovePosition(new Vector3(newPosition.x, newPosition.y, transform.position.z));
        }
            
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        _isDragging = false;
        // The colliders are re-enabled on every release, so the other vegetables can be clicked
        // again whether or not this one landed in the bowl.
        foreach (Collider2D coll in _otherVegColliders)
        {
            coll.enabled = true;
        }
        if (_inBowlColl)
        {
            _tinyVegObj.SetActive(true);
            gameObject.SetActive(false);
            _vegBowl.AddToBowl();
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        foreach(Collider2D coll in _otherVegColliders)
        {
            coll.enabled = false;
        }
        _isDragging = true;
    }

    public void OnBeginDrag(PointerEventData _EventData)
    {
        
    }

    public void OnDrag(PointerEventData _EventData)
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject == _swapObj)
        {
            _spriteRenderer.sprite = _tinyVeg;
            // Returning here means a swap-object contact is never also counted as entering the
            // bowl.
            return;
        }
        if (other.gameObject == _bowl)
        {
            _inBowlColl = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject == _bowl)
        {
            _inBowlColl = false;
        }
    }
}
