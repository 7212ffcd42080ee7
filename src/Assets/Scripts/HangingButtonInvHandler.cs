/*
 * Releasing the pointer on the hanging button swaps its sprite to the bare string and disables the
 * collider so it cannot be taken again. It then activates the button's inventory object and starts
 * it rising.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class HangingButtonInvHandler : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
   [SerializeField] private SpriteRenderer _sr;
   [SerializeField] private Sprite _loneStringSprite;
   [SerializeField] private Collider2D _collider;
   [SerializeField] private InventoryWorldObject _buttonInvObj;
   
   public void OnPointerUp(PointerEventData eventData)
   {
      _sr.sprite = _loneStringSprite;
      _collider.enabled = false;
      _buttonInvObj.gameObject.SetActive(true);
      _buttonInvObj.SetRisingToCenter();
   }

   /// <summary>
   /// Empty, but Unity only sends OnPointerUp to objects that also handle pointer down.
   /// </summary>
   public void OnPointerDown(PointerEventData eventData)
   {
     
   }
}
