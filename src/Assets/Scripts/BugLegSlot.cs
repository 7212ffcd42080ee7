/*
 * Tracks whether the one expected leg collider is currently inside this trigger, ignoring all
 * other colliders; IsCorrect reports that flag on demand.
 */
using UnityEngine;

public class BugLegSlot : MonoBehaviour
{
    [SerializeField] private Collider2D _expectedLegCollider;
    private bool _legInPlace;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other == _expectedLegCollider)
        {
            _legInPlace = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other == _expectedLegCollider)
        {
            _legInPlace = false;
        }
    }

    public bool IsCorrect()
    {
        return _legInPlace;
    }
}
