/*
 * Catches pieces in two phases through trigger entries, destroying each object that enters. After
 * four catches it fires move1, resets the count, switches to the second phase and hides the bowl
 * collider. After seven more catches it fires HidePocket and move2.
 */
using UnityEngine;

public class FirstScreenCatcher : MonoBehaviour
{
    private int _currentCount = 0;
    private bool _isBodyPiece = true;
    [SerializeField] private Animator _pocketAnimator;
    [SerializeField] private Animator _mainAnimator;
    [SerializeField] private GameObject _bowlCollider;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (_isBodyPiece)
        {
            if (_currentCount < 4)
            {
                Destroy(other.gameObject);
                _currentCount++;
            }
            // This is checked after the increment, so the fourth catch causes the phase change in
            // the same call.
            if (_currentCount == 4)
            {
                _mainAnimator.SetTrigger("move1");
                _currentCount = 0;
                _isBodyPiece = false;
                _bowlCollider.SetActive(false);
            }
        }
        else
        {
            if (_currentCount < 7)
            {
                Destroy(other.gameObject);
                _currentCount++;
            }
            if (_currentCount == 7)
            {
                _pocketAnimator.SetTrigger("HidePocket");
                _mainAnimator.SetTrigger("move2");
            }
        }
        
        
    }
}
