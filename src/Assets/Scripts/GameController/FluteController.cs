/*
 * Checks a five-press sequence of flute keys against _correctOrder and pairs with a second flute.
 * Solving one flute plays a single win sound. Solving it while the other is already solved fires
 * the reward: the city characters point, the bug flicks its wings, the back arrow hides, the bug
 * item rises and the second win sound plays. A wrong sequence resets every key and starts over.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FluteController : MonoBehaviour
{
    [SerializeField]
    private List<int> _correctOrder;
    [SerializeField]
    private List<FluteButtons> _fluteButtons;
    [SerializeField]
    private FluteController _otherFlute;
    [SerializeField]
    private CityBoiController _cityBoiController;
    [SerializeField]
    private GameObject _rewardBug;
    [SerializeField]
    private Animator _rewardBugWingFlick;
    [SerializeField]
    private InventoryWorldObject _bugInventory;

    [SerializeField]
    private GameObject _backArrow;

    [SerializeField]
    private AudioSource _oneWinSound;
    [SerializeField]
    private AudioSource _secondWinSound;

    private Queue<int> _clickedQueue = new Queue<int>();

    private bool _continueToCheck = true;
    private int _currentIndexToCompare = 0;
    private bool _solved = false;
    private bool _movingDown = false;

    private Vector3 _centerPosition = new Vector3(1.73f, 1.21f, -3.05f);

    private string _flipTrigger = "flip";
    
    private void Update()
    {
        if(_movingDown)
        {
            // A new MoveToCenter starts each frame while _movingDown is set. The first one to
            // finish, one second later, clears the flag and enables the bug item's collider so it
            // can be clicked.
            StartCoroutine(MoveToCenter());
        }
    }
    
    public void AddToClickedList(int buttonNum)
    {
        
        // A mismatch is remembered but only acted on after five presses. For example, with
        // _correctOrder 2,0,4,1,3 and presses 2,0,3,1,4, the third press clears _continueToCheck
        // and the reset happens on the fifth.
        if(_continueToCheck && buttonNum != _correctOrder[_currentIndexToCompare])
        {
            _continueToCheck = false;
        }

        _currentIndexToCompare++;

        if(_currentIndexToCompare == 5)
        {
            if(_continueToCheck)
            {
                _solved = true;
                if(_otherFlute.IsSolved())
                {
                    _movingDown = true;
                    _cityBoiController.FlutePuzzleSolved();
                    _rewardBugWingFlick.SetTrigger(_flipTrigger);
                    _backArrow.SetActive(false);
                    _bugInventory.SetRisingToCenter();
                    
                    _secondWinSound.Play();
                }
                else
                {
                    _oneWinSound.Play();
                }
            }
            else
            {
                foreach(FluteButtons button in _fluteButtons)
                {
                    // The last key pressed is passed in so that key drops its smoke instantly.
                    button.ResetSmoke(buttonNum);
                }

                _currentIndexToCompare = 0;
                _continueToCheck = true;
            }
        }
    }

    public bool IsSolved()
    {
        return _solved;
    }

    IEnumerator MoveToCenter()
    {
        yield return new WaitForSeconds(1f);

        _movingDown = false;
        _bugInventory.gameObject.GetComponent<BoxCollider2D>().enabled = true;
    }
}
