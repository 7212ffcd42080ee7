/*
 * Counts rigidbodies entering its trigger and removes each one from StomachClick's list. 13
 * catches complete the first round; the count then restarts with a threshold of 10, and reaching
 * it calls TriggerWinEvent.
 */
using UnityEngine;

public class FoodballCatcher : MonoBehaviour
{
    [SerializeField]
    private StomachClick _stomachClick;
    [SerializeField]
    private MouthEatController _mouthController;

    private int _secondThreshold = 10;
    private int _currentThreshold = 13;

    private int _foodballsCaught = 0;

    private bool _oneComplete = false;

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.GetComponent<Rigidbody2D>() != null)
        {
            _stomachClick.RemoveFromList(other.gameObject.GetComponent<Rigidbody2D>());
            _foodballsCaught++;

            if(_foodballsCaught == _currentThreshold)
            {
                // The threshold stays 10 afterwards, so each further run of 10 catches calls
                // TriggerWinEvent again.
                _currentThreshold = _secondThreshold;
                _foodballsCaught = 0;
                if(!_oneComplete)
                {
                    _oneComplete = true;
                }
                else
                {
                    _mouthController.TriggerWinEvent();
                }
            }
        }
    }
}
