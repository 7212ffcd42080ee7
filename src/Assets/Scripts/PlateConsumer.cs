/*
 * Accepts a dragged inventory item dropped on the plate, in the same way as BowlConsumer. Entering
 * the collider with an expected item arms the drop and leaving disarms it. A left-button release
 * while armed shows the rodent on the plate and reports it to the WinController. Clicking the
 * plate shows one of two dialogue lines, depending on whether the drop has happened.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems; //Required when using Event data.

public class PlateConsumer : MonoBehaviour, IPointerClickHandler
{
   [SerializeField] private InventoryManager _inventoryManager;
   [SerializeField] private DialogueController _dialogueController;
   [SerializeField] private List<InventoryWorldObject> _expectedObjects;
   [SerializeField] private InventoryWorldObject _expectedObj;
   [SerializeField] private GameObject _rodentOnPlate;
   [SerializeField] private WinController _winController;

   /// <summary>
   /// Becomes true on the first drop and stays true.
   /// </summary>
   private bool _isRodentAdded;
   private bool _expectedObjectHovering;
   
   private void Update()
   {
      // The release is read from Input rather than from a pointer event, and the flag is cleared
      // at once so that one release counts as one drop.
      if (_expectedObjectHovering && Input.GetMouseButtonUp(0))
      {
         OnObjectDrop();
         _expectedObjectHovering = false;
      }
   }

   private void OnMouseEnter()
   {
      if (_inventoryManager.GetCurrentlyDragging() != null)
      {
         foreach (InventoryWorldObject expectedObj in _expectedObjects)
         {
            // Only an object in the expected list arms the drop; dragging anything else over the
            // plate changes nothing.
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
      // if rodent has not been added, print failure text
      if (!_isRodentAdded)
      {
         _dialogueController.SetDialogue("Empty plate");
      }
      else
      {
         _dialogueController.SetDialogue("Fit for a ghost");
      }
   }

   private void OnMouseExit()
   {
      // Unflags the last matched object so it no longer counts as over an accepting spot.
      if (_expectedObj)
      {
         _expectedObj.isInExpectedConsumer = false;
         _expectedObjectHovering = false;
      }
   }

   private void OnObjectDrop()
   {
      _isRodentAdded = true;
      _rodentOnPlate.SetActive(true);
      _winController.SetRodent();
   }
}
