/*
 * Swaps one MoveBoiForward ball for another the first time a MoveBoiForward object enters this
 * trigger.
 */
using UnityEngine;

public class SwapBalls : MonoBehaviour
{
    [SerializeField] private MoveBoiForward _firstBall;
    [SerializeField] private MoveBoiForward _secondBall;
    private bool _swapped;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(_swapped)
        {
            return; //swap only happens once
        }
        if(other.gameObject.GetComponent<MoveBoiForward>())
        {
            // The first ball is disabled and hidden before the second is shown and enabled, so
            // only one is active after the swap.
            _firstBall.enabled = false;
            _firstBall.gameObject.SetActive(false);
            _secondBall.gameObject.SetActive(true);
            _secondBall.enabled = true;
            _swapped = true;
        }
    }
}
