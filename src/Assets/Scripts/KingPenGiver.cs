/*
 * Clicking toggles the king's hand between two poses until ShowPen marks the puzzle solved,
 * putting a pen in the hand and showing the winning picture. The next click then releases the
 * hidden inventory pen toward the centre, hides the pen in the hand and clears the solved flag, so
 * later clicks go back to toggling the hand.
 */
using UnityEngine;

public class KingPenGiver : MonoBehaviour
{
    bool _isHandHidden = true;
    bool _isPuzzleSolved;

    [SerializeField]
    GameObject _handHangingHolder;

    [SerializeField]
    GameObject _initialHandHolder;

    [SerializeField]
    GameObject _penInHand;

    [SerializeField]
    InventoryWorldObject _hiddenInventoryPenObj;


    [SerializeField]
    SpriteRenderer _smallPictureSpriteRenderer;

    [SerializeField]
    Sprite _winningPictureSprite;

    private void OnMouseDown() 
    {
        if(!_isPuzzleSolved) 
        {
            if(_isHandHidden) 
            {
                _handHangingHolder.SetActive(true);
                _initialHandHolder.SetActive(false);
                _isHandHidden = false;
            }
            else 
            {
                _handHangingHolder.SetActive(false);
                _initialHandHolder.SetActive(true);
                _isHandHidden = true;
            }
        }

        else 
        {
            _hiddenInventoryPenObj.gameObject.SetActive(true);
            _hiddenInventoryPenObj.SetRisingToCenter();
            _penInHand.SetActive(false);
            _isPuzzleSolved = false;
        }
    }

    public void ShowPen() 
    {
        _penInHand.SetActive(true);
        _handHangingHolder.SetActive(true);
        _initialHandHolder.SetActive(false);
        _isPuzzleSolved = true;

        _smallPictureSpriteRenderer.sprite = _winningPictureSprite;
    }
}
