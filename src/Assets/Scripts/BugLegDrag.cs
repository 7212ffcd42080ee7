/*
 * Lets the player drag a bug leg by its 2D rigidbody. On release it asks its slot whether the
 * expected collider is inside, then either locks the leg and eases it toward a fixed local
 * position or lets it fall under reduced gravity. After easing, the leg marks itself solved and
 * notifies the intro controller, which checks all the legs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class BugLegDrag : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField] private Rigidbody2D _rb;
    [SerializeField] private BugLegSlot _correctSpot;
    private bool _ableToDrag = true;
    private bool _dragging;
    [SerializeField] private Vector3 _desiredPos;
    [SerializeField] private IntroController _introController;
    [SerializeField] Collider2D _detectionCollider;
    private bool _fixPosition;
    public bool isSolved;
    private bool _preventClicking;

    private void FixedUpdate()
    {
        if (_dragging)
        {
            var pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            _rb.MovePosition(new Vector3(pos.x, pos.y));
        }

        if (_fixPosition)
        {
            StartCoroutine(LerpToPosition());
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (_preventClicking)
        {
            return;
        }
        _dragging = false;
        // Gravity is zeroed while the leg is held and at release, so it does not drop before the
        // slot check decides.
        _rb.gravityScale = 0f;
        StartCoroutine(WaitBeforeCheckingIfInSpot());
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (_preventClicking)
        {
            return;
        }
        _dragging = _ableToDrag;
        _rb.gravityScale = 0f;
    }

    private IEnumerator WaitBeforeCheckingIfInSpot()
    {
        // A zero-second wait still yields, so the slot is read on a later frame rather than inside
        // the pointer callback.
        yield return new WaitForSeconds(0f);
        if (_correctSpot.IsCorrect())
        {
            // Turning off every collider, the simulation and the detection collider freezes the
            // leg; _preventClicking then makes both pointer handlers ignore further presses.
            _rb.isKinematic = true;
            _preventClicking = true;
            Collider2D[] cols = gameObject.GetComponents<Collider2D>();
            foreach (var col in cols)
            {
                col.enabled = false;
            }
            _rb.simulated = false;
            _detectionCollider.enabled = false;
            _ableToDrag = false;
            _fixPosition = true;
        }
        else
        {
            // A wrong spot gives the leg gravity 0.5, so it drifts down until it is picked up
            // again.
            _rb.gravityScale = 0.5f;
        }
    }

    private IEnumerator LerpToPosition()
    {
        // Each FixedUpdate while _fixPosition is set starts another copy of this routine, and each
        // copy moves the leg once by 2 × deltaTime of the remaining distance. The first copy to
        // finish its 1.5-second wait clears the flag, and StopAllCoroutines stops the copies still
        // waiting, so the controller is notified once.
        transform.localPosition = Vector3.Lerp(transform.localPosition, _desiredPos, 2f * Time.deltaTime);
        yield return new WaitForSeconds(1.5f);
        _fixPosition = false;
        StopAllCoroutines();
        isSolved = true;
        _introController.BugPartConnected();
    }

}
