using UnityEngine;
using UnityEngine.EventSystems;

public class ToDoListItem : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
   [SerializeField] private GameObject _checkMark;
   [SerializeField] private ToDoList _todoList;
   /// <summary>
   /// Picks which completion flag CheckValidity reads.
   /// </summary>
   [SerializeField] private int _itemCheckedIndex; // this will determine the win condition
   [SerializeField] private GameObject _itemToRemoveFromTable;
   [SerializeField] private GameObject _colliderToRemove;
   [SerializeField] private BugSlotController _bugSlotController;
   [SerializeField] private ScissorController _scissorController;
   [SerializeField] private LeverWatch _leverWatch;

   private bool _checked;

   public void OnPointerUp(PointerEventData eventData)
   {
      if (!_checked && CheckValidity())
      {
         _checkMark.SetActive(true);
         _todoList.HideTodoList();
         Destroy(_itemToRemoveFromTable);
         Destroy(_colliderToRemove);
         _checked = true; // should not happen if the condition doesn't check out!!
      }
   }

   /// <summary>
   /// Empty, but needed for Unity to send OnPointerUp.
   /// </summary>
   public void OnPointerDown(PointerEventData eventData)
   {
      
   }
   
   /// <summary>
   /// Index 2 reads the bug slot's drop flag, 3 the scissors' completion flag and 4 the lever
   /// watch's; 5 and any other value return false, so such an item is never checked.
   /// </summary>
   private bool CheckValidity()
   {
      bool condition = false;
      switch (_itemCheckedIndex)
      {
         case 2:
            condition = _bugSlotController._bugDropped;
            break;
         case 3:
            condition = _scissorController.complete;
            break;
         case 4:
            condition = _leverWatch.complete;
            break;
         case 5:
            break;
      }

      return condition;
   }
}
