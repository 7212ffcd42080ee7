/*
 * One on-screen inventory slot that shows an InventoryWorldObject's icon and lets the player drag
 * it. Pressing swaps in the world image at _screenSpaceScale and registers the item with
 * InventoryManager as being dragged, and dragging makes the slot follow the mouse. On release, the
 * item is either consumed and removed from the inventory, or the icon is restored and the slot
 * glides back to its start. InventoryManager fills slots through SetInventoryObject.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class InventoryDrag : MonoBehaviour, IDragHandler, IBeginDragHandler, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField]
    private InventoryManager _inventoryManager;
    public InventoryWorldObject _heldObject;

    [SerializeField]
    private Image _img;

    /// <summary>
    /// Captured in Start, so the slot's position at startup is where it snaps and glides back to.
    /// </summary>
    private Vector2 _originalPosition;
    private Vector3 _originalScale = new Vector3(1,1,1);

    public Vector3 _screenSpaceScale = new Vector3(1,1,1);

    private Color _inactiveColor = new Color(1,1,1,0);
    private Color _activeColor = new Color(1,1,1,1);

    private RectTransform _rt;

    private bool _sendBackHome = false;

    private void Start() {
        _originalPosition = transform.position;
        _rt = GetComponent<RectTransform>();
    }

    private void Update() {
        if(_sendBackHome)
        {
            // The glide stops within 0.01 units once scale x is less than 0.1 above the original.
            // Each frame closes 5 × deltaTime of the remaining gap, about 8% at 60 fps.
            if(Vector2.Distance(transform.position, _originalPosition) <= 0.01f && transform.localScale.x - _originalScale.x < 0.1f)
            {
                _sendBackHome = false;
            }
            transform.position = Vector3.Lerp(transform.position, _originalPosition, 5 * Time.deltaTime);
            transform.localScale = Vector3.Lerp(transform.localScale, _originalScale, 3 * Time.deltaTime);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if(_heldObject == null) {return;}
        if(_heldObject._isRosterItem)
        {
            // For roster items, the consumer must be active and its position, read as a screen
            // point, must lie inside this slot's rect.
            if(_heldObject._rosterConsumer.gameObject.activeInHierarchy && RectTransformUtility.RectangleContainsScreenPoint(_rt, _heldObject._rosterConsumer.position))
            {
                _heldObject.UpdateRoster();
                _inventoryManager.RemoveCurrentlyDragging();
                _inventoryManager.RemoveInventoryObject(_heldObject);
            }
            else
            {
                // Restores the inventory icon after 0.05 s while the slot starts back home.
                StartCoroutine(SwapImagesRoutine());
                _sendBackHome = true;
                _inventoryManager.RemoveCurrentlyDragging();
            }
        }
        else
        {
            // isInExpectedConsumer is set by a drop target such as BugSlotController while the
            // item hovers over it.
            if(_heldObject.isInExpectedConsumer)
            {
                _inventoryManager.RemoveCurrentlyDragging();
                _inventoryManager.RemoveInventoryObject(_heldObject);
            }
            else
            {
                StartCoroutine(SwapImagesRoutine());
                _sendBackHome = true;
                _inventoryManager.RemoveCurrentlyDragging();
            }
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if(_heldObject)
        {
            _img.sprite = _heldObject.worldImage;

            transform.localScale = _screenSpaceScale;
            _sendBackHome = false;
            _inventoryManager.SetCurrentlyDragging(_heldObject);
        }
    }
    
    
    public void OnBeginDrag(PointerEventData _EventData) {}

    public void OnDrag(PointerEventData _EventData)
    {
        if(_heldObject)
        {
            transform.position = Input.mousePosition;
        }
    }

    public void SetInventoryObject(InventoryWorldObject _obj)
    {
        transform.position = _originalPosition;
        if(_obj)
        {
            _heldObject = _obj;
            _img.sprite = _obj.invImage;
            transform.localScale = _originalScale;
            // Empty slots keep their place but draw no sprite at alpha 0.
            _img.color = _activeColor;
        }
        else
        {
            _heldObject = null;
            _img.sprite = null;
            transform.localScale = _originalScale;
            _img.color = _inactiveColor;
        }
    }

    public void ClearInventoryObject()
    {
        // Only the reference is dropped; the sprite, colour and position stay as they were.
        _heldObject = null;
    }

    IEnumerator SwapImagesRoutine()
    {
         yield return new WaitForSeconds(0.05f);
        _img.sprite = _heldObject.invImage;
    }

    IEnumerator WaitToCheckIfRosterItem(float offset)
    {
        yield return new WaitForSeconds(offset);
        if(_heldObject.isInExpectedConsumer)
        {
            _inventoryManager.RemoveCurrentlyDragging();
            _inventoryManager.RemoveInventoryObject(_heldObject);
        }
        else{
            StartCoroutine(SwapImagesRoutine());
            _sendBackHome = true;
            _inventoryManager.RemoveCurrentlyDragging();
        }
    }
}
