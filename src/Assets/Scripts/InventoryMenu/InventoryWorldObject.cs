/*
 * A collectible item in the scene, picked up in two clicks. The first click plays the win audio,
 * types its display name into the dialogue and starts it rising to _centerPosition. A click after
 * it has risen clears the dialogue, adds it to InventoryManager, runs the add side effects and
 * starts it shrinking toward _offScreenPosition. InventoryDrag reads the images, roster fields and
 * isInExpectedConsumer while the item is in the inventory.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

public class InventoryWorldObject : MonoBehaviour, IPointerClickHandler
{
    public Sprite invImage;
    public Sprite worldImage;

    [SerializeField]
    private Vector3 _offScreenPosition;
    [SerializeField]
    private Vector3 _offScreenScale = new Vector3(0,0,0);

    [SerializeField]
    private Vector3 _centerPosition;

    [SerializeField]
    private Vector3 _centerScale = new Vector3(1, 1, 1);

    [SerializeField]
    private float _lerpTime = 0.5f;

    public bool _risenToCenter = false;
    public bool _shouldBeRisingToCenter = false;
    public bool _shouldBeAddingToInventory = false;

    [SerializeField]
    private InventoryManager _inventoryManager;

    [SerializeField]
    private DialogueController _dialogueController;

    [SerializeField]
    private AudioSource _winAudio;

    [SerializeField]
    private string _displayName;

    public bool _isRosterItem = false;
    public RectTransform _rosterConsumer;

    [SerializeField]
    private RosterItemConsumer _rosterItemConsumer;

    [SerializeField]
    private GameObject _sparklesParent;

    [SerializeField]
    private GameObject _alternativeObjectToDeleteWhenAdded;
    [SerializeField]
    private GameObject _itemToActivateWhenAdded;

    public bool isInExpectedConsumer = false;
    

    public void OnPointerClick(PointerEventData evntData)
    {

        // Clicks are ignored while the item is rising to the centre or being added.
        if(_shouldBeAddingToInventory || _shouldBeRisingToCenter) { return; }
        if(_risenToCenter)
        {
            _dialogueController.ClearDialogue();
            _inventoryManager.AddToInventory(this);

            _shouldBeAddingToInventory = true;

            if(_alternativeObjectToDeleteWhenAdded) {
                Destroy(_alternativeObjectToDeleteWhenAdded);
            }

            if(_itemToActivateWhenAdded) {
                _itemToActivateWhenAdded.SetActive(true);
            }

        } else {
            SetRisingToCenter();
        }
    }

    private void Update() {
        if(_shouldBeRisingToCenter)
        {
            // MoveToCenter starts anew each frame while the flag is set, and each start applies
            // one lerp step, so these per-frame starts produce the movement. The first to outlive
            // _lerpTime marks the item risen, clears the flag and stops all of this object's
            // coroutines.
            StartCoroutine(MoveToCenter());
        }

        if(_shouldBeAddingToInventory)
        {
            // Likewise, each frame applies one step toward the off-screen position and scale,
            // about 8% of the gap at 60 fps.
            StartCoroutine(LowerToInventory());
        }
    }

    IEnumerator MoveToCenter() {
        transform.localPosition = Vector3.Lerp(transform.localPosition, _centerPosition, 5 * Time.deltaTime);
        transform.localScale = Vector3.Lerp(transform.localScale, _centerScale, 5 * Time.deltaTime);
        
        yield return new WaitForSeconds(_lerpTime);
        _risenToCenter = true;
        _shouldBeRisingToCenter = false;
        StopAllCoroutines();
    }

    IEnumerator LowerToInventory() {
        transform.localPosition = Vector3.Lerp(transform.localPosition, _offScreenPosition, 5 * Time.deltaTime);
        transform.localScale = Vector3.Lerp(transform.localScale, _offScreenScale, 5 * Time.deltaTime);
        
        yield return new WaitForSeconds(1.5f);
    }

    public void SetRisingToCenter() {
        _winAudio.Play();
        _dialogueController.SetDialogue(_displayName);
        _shouldBeRisingToCenter = true;

        if(_sparklesParent) { _sparklesParent.SetActive(false); }
    }

    public void UpdateRoster()
    {
        _rosterItemConsumer.AddToRoster();
    }
}
