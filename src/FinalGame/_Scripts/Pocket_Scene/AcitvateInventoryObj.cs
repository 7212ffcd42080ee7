/*
 * On pointer release, activates the linked inventory object, sets it rising to center, and
 * deactivates this clickable object so it stops receiving clicks.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AcitvateInventoryObj : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
    [SerializeField] InventoryWorldObject _invObj;
    public void OnPointerUp(PointerEventData eventData)
    {
        _invObj.gameObject.SetActive(true);
        _invObj.SetRisingToCenter();
        gameObject.SetActive(false);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        
    }
}
