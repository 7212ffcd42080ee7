/*
 * Tracks whether both bug wings are open. When both are, it enables the intestine collider, and a
 * click then reveals the lung inventory object and destroys the original lungs. BugWingDrag calls
 * the wing setters when a wing is released.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class BugLungController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField]
    private InventoryWorldObject _lungInvObj;

    [SerializeField]
    private Collider2D _intesitineCollider;

    [SerializeField]
    private GameObject _originalLungs; 

    private bool _topWingOpen = false;
    private bool _bottomWingOpen = false;

    public void OnPointerUp(PointerEventData evntData)
    {
    }

    public void OnPointerDown(PointerEventData evntData)
    {
        // The click checks the current flags, so closing a wing again blocks the reveal.
        if (_topWingOpen && _bottomWingOpen)
        {
            _lungInvObj.gameObject.SetActive(true);
            _lungInvObj.SetRisingToCenter();
            Destroy(_originalLungs);
        }
    }

    public void SetTopWingOpen(bool open)
    {
        _topWingOpen = open;

        if (_topWingOpen && _bottomWingOpen)
        {
            // The collider is only ever enabled here; closing a wing later does not disable it.
            _intesitineCollider.enabled = true; 
        }
    }

    public void SetBottomWingOpen(bool open)
    {
        _bottomWingOpen = open;
        
        if (_topWingOpen && _bottomWingOpen)
        {
            _intesitineCollider.enabled = true;
        }
    }
}
