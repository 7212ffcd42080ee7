/*
 * One key of a flute. Hovering highlights it, and the first click shows the clicked sprite, raises
 * its smoke and reports _index to FluteController; further clicks are ignored until ResetSmoke.
 * ResetSmoke, sent to every key after a wrong sequence, lowers the smoke instantly on the last key
 * pressed and normally on the others.
 */
using UnityEngine;

public class FluteButtons : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer _spriteRenderer;
    [SerializeField]
    private Sprite _highLighted;
    [SerializeField]
    private Sprite _unclicked;
    [SerializeField]
    private Sprite _clicked;
    [SerializeField]
    private Animator _smokeAnimator;
    [SerializeField]
    private FluteController _fluteController;
    [SerializeField]
    private int _index;
    

    private bool _isClicked = false;
    private bool _isLastOneClicked = false;

    void OnMouseDown()
    {
        if(!_isClicked) {
            _spriteRenderer.sprite = _clicked;
            _smokeAnimator.SetTrigger("rise");
            _fluteController.AddToClickedList(_index);
            _isClicked = true;
        }
    }

    void OnMouseEnter()
    {
        if(!_isClicked)
        {
            _spriteRenderer.sprite = _highLighted;
        }
    }

    void OnMouseExit()
    {
        if(!_isClicked)
        {
            _spriteRenderer.sprite = _unclicked;
        }
        // ResetSmoke runs while the cursor still rests on the last key pressed, and this clears
        // that key's flags once the cursor leaves.
        if(_isLastOneClicked)
        {
            _isLastOneClicked = false;
            _isClicked = false;
        }
    }

    public void ResetSmoke(int buttonNum)
    {
        _spriteRenderer.sprite = _unclicked;
        if(buttonNum == _index)
        {
            _smokeAnimator.SetTrigger("instantfall");
            _isLastOneClicked = true;
        }
        else
        {
            _smokeAnimator.SetTrigger("fall");
        }
        _isClicked = false;
    }
}
