/*
 * A click plays the snake's drop animation and activates the tiny snake and its navigation
 * controller; every click does all three again.
 */
using UnityEngine;
using UnityEngine.EventSystems; //Required when using Event data.

public class DropSnek : MonoBehaviour, IPointerClickHandler
{
    [SerializeField] private Animator _snekAnim;
    [SerializeField] private GameObject _tinySnek;
    [SerializeField] private GameObject _snekNavController;

    public void OnPointerClick(PointerEventData evntData)
    {
       _snekAnim.SetTrigger("drop");
       _tinySnek.SetActive(true);
       _snekNavController.SetActive(true);
    }
}
