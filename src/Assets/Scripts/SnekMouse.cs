/*
 * Clicking hides the small scene mouse and activates the mouse's inventory object, starting it
 * rising toward the center.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SnekMouse : MonoBehaviour, IPointerClickHandler
{
   [SerializeField] private InventoryWorldObject _mouseInventoryObj;
   [SerializeField] private GameObject _tinyMouse;
   
   public void OnPointerClick(PointerEventData evntData)
   {
      _mouseInventoryObj.gameObject.SetActive(true);
      _mouseInventoryObj.SetRisingToCenter();
      _tinyMouse.SetActive(false);
   }
}
