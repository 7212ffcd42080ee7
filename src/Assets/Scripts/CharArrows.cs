/*
 * Maps a click on an arrow to one of six previous/next calls on the character controller, chosen
 * by the serialized choice value.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CharArrows : MonoBehaviour, IPointerClickHandler
{
    [SerializeField] private ChoiceArrowAction _charChoice;
    [SerializeField] private CharController _controller;

    public void OnPointerClick(PointerEventData evntData)
    {
        // Any other value falls through the switch and does nothing.
        switch (_charChoice)
        {
            case ChoiceArrowAction.PREVIOUS_CLOAK:
                _controller.ShowPreviousCloak();
                break;
            case ChoiceArrowAction.NEXT_CLOAK:
                _controller.ShowNextCloak();
                break;
            case ChoiceArrowAction.PREVIOUS_BEAK:
                _controller.ShowPreviousBeak();
                break;
            case ChoiceArrowAction.NEXT_BEAK:
                _controller.ShowNextBeak();
                break;
            case ChoiceArrowAction.PREVIOUS_ACC:
                _controller.ShowPreviousAcc();
                break;
            case ChoiceArrowAction.NEXT_ACC:
                _controller.ShowNextAcc();
                break;
        }
    }
}
