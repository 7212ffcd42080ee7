/*
 * A click re-drops every coloured ball, each colour at its own spot, one ball per quarter second,
 * with the four colours running at once. Two seconds later it clears ScienceCupController's
 * recorded order so the puzzle can be tried again. Hovering switches the camera cursor.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class ResetScience : MonoBehaviour, IPointerClickHandler
{
    [SerializeField]
    private CameraNavigation _camera;

    [SerializeField]
    private List<GameObject> _redBalls;
    [SerializeField]
    private Transform _redDropSpot;

    [SerializeField]
    private List<GameObject> _yellowBalls;
    [SerializeField]
    private Transform _yellowDropSpot;

    [SerializeField]
    private List<GameObject> _greenBalls;
    [SerializeField]
    private Transform _greenDropSpot;

    [SerializeField]
    private List<GameObject> _blueBalls;
    [SerializeField]
    private Transform _blueDropSpot;

    [SerializeField]
    private ScienceCupController _controller;

    private bool _waitingToCooldown;

    public void OnPointerClick(PointerEventData evntData)
    {
        // Clicks during the two-second cooldown are ignored, so no second set of drops starts
        // before the reset has run.
        if (_waitingToCooldown)
        {
            return;
        }

        StartCoroutine(BallDropRoutine(_redBalls, _redDropSpot));
        StartCoroutine(BallDropRoutine(_yellowBalls, _yellowDropSpot));
        StartCoroutine(BallDropRoutine(_blueBalls, _blueDropSpot));
        StartCoroutine(BallDropRoutine(_greenBalls, _greenDropSpot));
        _waitingToCooldown = true;
        StartCoroutine(WaitForCooldown());
    }

    private void OnMouseEnter()
    {
        _camera.ActivateClickableCursor();
    }

    private void OnMouseExit()
    {
        _camera.ActivateNormalCursor();
    }

    private IEnumerator WaitForCooldown()
    {
        yield return new WaitForSeconds(2);
        _waitingToCooldown = false;
        // The list is cleared after the drops begin, so it only records landings after the reset.
        _controller.ResetList();
    }

    private IEnumerator BallDropRoutine(List<GameObject> balls, Transform dropSpot)
    {
        foreach (var ball in balls)
        {
            // Turning the ball off, moving it and turning it back on places it at the drop spot;
            // e.g. a colour with four balls places its last one 0.75 seconds after the click.
            ball.SetActive(false);
            ball.transform.position = dropSpot.position;
            ball.SetActive(true);
            yield return new WaitForSeconds(.25f);
        }
    }
}
