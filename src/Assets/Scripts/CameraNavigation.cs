/*
 * Forwards camera move triggers to an animator, ignoring them while the current state is still
 * playing, and passes cursor changes through to the cursor component.
 */
using UnityEngine;

public class CameraNavigation : MonoBehaviour
{
    [SerializeField]
    private Animator _animator;

    [SerializeField]
    private cursor _cursor;

    public void MoveCamera(string trigger)
    {
        if(!AnimatorIsPlaying())
        {
            _animator.SetTrigger(trigger);
        }
        
    }

    public void ActivateClickableCursor()
    {
        _cursor.ActivateClickableCursor();
    }

    public void ActivateNormalCursor()
    {
        _cursor.ActivateNormalCursor();
    }

    bool AnimatorIsPlaying()
    {
        // A layer-0 state counts as playing until its normalizedTime reaches 1, so a trigger sent
        // mid-move is dropped, not queued.
        return _animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1f;
    }
}
