/*
 * Reports any collider entering or leaving this trigger to LeverWatch, without checking which
 * collider it is.
 */
using UnityEngine;

public class LeverWinTrigger : MonoBehaviour
{
    [SerializeField]
    LeverWatch _leverWatch;

    private void OnTriggerEnter2D(Collider2D other) 
    {
        _leverWatch.SetTriggerStatus(true);
    }

    private void OnTriggerExit2D(Collider2D other) 
    {
        _leverWatch.SetTriggerStatus(false);
    }
}
