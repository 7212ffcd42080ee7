/*
 * Each click toggles the knob's animator between the On and Off triggers, and turning the fourth
 * knob on asks the oven to boil.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class KnobFireOven : MonoBehaviour, IPointerClickHandler
{
    [SerializeField]
    private Animator _animator;

    [SerializeField]
    private bool _isFourthKnob;

    [SerializeField]
    private OvenBrainConsumer _controller;

    public bool isOn = false; 
    
    public void OnPointerClick(PointerEventData evntData) 
    {
        _animator.SetTrigger(isOn ? "Off" : "On");
        
        // isOn is read before it flips, so !isOn means this click is turning the knob on.
        if (_isFourthKnob && !isOn)
        {
            _controller.BoilBrains();
        }

        isOn = !isOn;
    }
}
