/*
 * Lets the player drop a dragged inventory item onto the bowl spot and then stir it. OnMouseEnter
 * arms the drop when the item the InventoryManager reports as being dragged is one of the expected
 * objects, and OnMouseExit disarms it. Update treats the next left-button release while armed as
 * the drop. The drop shows the bowl, makes later clicks play the stir animation instead of a
 * dialogue line, and reports the bowl to the WinController.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems; //Required when using Event data.

public class BowlConsumer : MonoBehaviour, IPointerClickHandler
{
   [SerializeField] private InventoryManager _inventoryManager;
   [SerializeField] private DialogueController _dialogueController;
   [SerializeField] private List<InventoryWorldObject> _expectedObjects;
   [SerializeField] private InventoryWorldObject _expectedObj;
   [SerializeField] private GameObject _bowlOnTable;
   [SerializeField] private Animator _stirAnimator;
   [SerializeField] private WinController _winController;

   /// <summary>
   /// Set by the first drop and never cleared, so it decides what every later click does.
   /// </summary>
   private bool _isBowlAdded;
   private bool _expectedObjectHovering;

   /// <summary>
   /// Polled each frame because the drop is a plain mouse-button release, not a pointer event on
   /// this object; clearing the flag right after keeps one release from counting twice.
   /// </summary>
   private void Update()
   {
      if (_expectedObjectHovering && Input.GetMouseButtonUp(0))
      {
         OnObjectDrop();
         _expectedObjectHovering = false;
      }
   }

   private void OnMouseEnter()
   {
      // Runs when the cursor enters this object's collider; setting isInExpectedConsumer lets the
      // dragged item know it is over a spot that accepts it.
      if (_inventoryManager.GetCurrentlyDragging() != null)
      {
         foreach (InventoryWorldObject expectedObj in _expectedObjects)
         {
            if (_inventoryManager.GetCurrentlyDragging() == expectedObj)
            {
               _expectedObj = expectedObj;
               expectedObj.isInExpectedConsumer = true;
               _expectedObjectHovering = true;
            }
         }
      }
   }
   
   public void OnPointerClick(PointerEventData evntData)
   {
      // if bowl has not been added, print failure text
      if (!_isBowlAdded)
      {
         _dialogueController.SetDialogue("fit for a side");
      }
      else // if bowl has been added, play stir animation
      {
         _stirAnimator.SetTrigger("Stir");
      }
   }

   private void OnMouseExit()
   {
      // Only the last matched object is unflagged; leaving with a non-matching item just clears
      // the armed flag.
      if (_expectedObj)
      {
         _expectedObj.isInExpectedConsumer = false;
         _expectedObjectHovering = false;
      }
   }

   private void OnObjectDrop()
   {
      _isBowlAdded = true;
      _bowlOnTable.SetActive(true);
      _winController.SetBowl();
   }
}
