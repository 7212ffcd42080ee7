/*
 * Handles a click on a knob by telling the OvenAtomPuzzle controller which direction was chosen,
 * turning the knob a quarter turn that way (+90 or -90 degrees about z) and playing a click.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class OvenKnob : MonoBehaviour, IPointerClickHandler
{
    [SerializeField]
    private OvenAtomPuzzle _controller;

    [SerializeField]
    private bool _forwardCollider;

    [SerializeField]
    private Transform _knobTransform;

    [SerializeField]
    private AudioSource _click;

    public void OnPointerClick(PointerEventData evntData)
    {
        _controller.UpdateIndex(_forwardCollider);

        if (_forwardCollider)
        {
            _knobTransform.Rotate(new Vector3(0, 0, 90));
        }
        else
        {
            _knobTransform.Rotate(new Vector3(0, 0, -90));
        }

        _click.Play();
    }
}
