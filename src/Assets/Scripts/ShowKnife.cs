/*
 * A clickable knife that, the first time the pointer is released on it, starts its dissolve effect
 * and reports to KnifeController.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ShowKnife : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField] private PlayDissolveMat _knifeToDissolve;
    [SerializeField] private KnifeController _controller;

    public bool knifeShown; //public for simple access to KnifeController

    /// <summary>
    /// The Unity event system sends pointer-up only to an object that handled pointer-down, so this
    /// empty handler lets OnPointerUp fire.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        //dealing with this implicitly
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Repeat releases do nothing once the knife has been revealed.
        if(knifeShown)
        {
            return;
        }

        _knifeToDissolve.StartDissolve(true, "SlowWiggle");
        knifeShown = true;
        _controller.KnifeShown();
    }
}
