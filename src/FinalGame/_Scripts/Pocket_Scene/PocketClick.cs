/*
 * Fires the Animator trigger named by _triggerName each time the object is pressed; the pointer-up
 * handler is empty.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PocketClick : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
    [SerializeField] private Animator _animator;
    [SerializeField] private string _triggerName;

    public void OnPointerUp(PointerEventData eventData)
    {
        
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        _animator.SetTrigger(_triggerName);
    }
}
