/*
 * Forwards a click on one arrow to the CharChoiceController. The arrow's configured
 * CharChoiceArrowAction value picks the part and the direction, so six arrows cover cloak, beak
 * and accessory both ways.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CharChoiceArrows : MonoBehaviour, IPointerClickHandler
{
   [SerializeField] private CharChoiceArrowAction _charChoice;
   [SerializeField] private CharChoiceController _controller;
   
   public void OnPointerClick(PointerEventData evntData)
   {
     // A value without a case here leaves the click with no effect.
     switch (_charChoice)
     {
        case CharChoiceArrowAction.PREVIOUS_CLOAK:
           _controller.ShowPreviousCloak();
           break;
        
        case CharChoiceArrowAction.NEXT_CLOAK:
           _controller.ShowNextCloak();
           break;
        
        case CharChoiceArrowAction.PREVIOUS_BEAK:
           _controller.ShowPreviousBeak();
           break;

        case CharChoiceArrowAction.NEXT_BEAK:
           _controller.ShowNextBeak();
           break;
        
        case CharChoiceArrowAction.PREVIOUS_ACC:
           _controller.ShowPreviousAcc();
           break;

        case CharChoiceArrowAction.NEXT_ACC:
           _controller.ShowNextAcc();
           break;
     }
   }
}
