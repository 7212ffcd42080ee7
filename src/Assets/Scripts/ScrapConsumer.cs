/*
 * Accepts one specific inventory item dropped onto this object. On a drop it swaps the navigation
 * objects, shows the scrap and fades both music players to the spooky track, while clicks show a
 * dialogue line that depends on whether the drop has happened.
 */
using UnityEngine;

public class ScrapConsumer : MonoBehaviour
{
    [SerializeField] private InventoryManager _inventoryManager;
    [SerializeField] private DialogueController _dialogueController;
    [SerializeField] private InventoryWorldObject _expectedObj;
    [SerializeField] private GameObject _4toKnife;
    [SerializeField] private GameObject _4to2;
    [SerializeField] private GameObject _scrap;
    private bool _expectedObjectHovering;
    private bool _scrapPlaced;

    private MusicSingleton _mainMusic;
    private MusicFader _spookyMusic;

    private void Awake()
    {
        _mainMusic = FindObjectOfType<MusicSingleton>();
        _spookyMusic = FindObjectOfType<MusicFader>();
    }

    private void Update()
    {
        // A drop means the left button was released while the expected item was hovering. The flag
        // is cleared so the drop runs once.
        if(_expectedObjectHovering && Input.GetMouseButtonUp(0))
        {
            OnObjectDrop();
            _expectedObjectHovering = false;
            return;
        }
    }

    private void OnMouseDown()
    {
        if(!_scrapPlaced)
        {
            _dialogueController.SetDialogue("a recipe");
        }
        else
        {
            _dialogueController.SetDialogue("...");
        }
    }

    private void OnMouseEnter()
    {
        // Hover counts only when the item the InventoryManager is currently dragging is exactly
        // _expectedObj. The flag tells that item it is over its consumer.
        if(_inventoryManager.GetCurrentlyDragging() != null && _inventoryManager.GetCurrentlyDragging() == _expectedObj)
        {
            _expectedObj.isInExpectedConsumer = true;
            _expectedObjectHovering = true;
        }
    }

    private void OnMouseExit()
    {
        // Leaving clears both flags whatever is being dragged.
        _expectedObj.isInExpectedConsumer = false;
        _expectedObjectHovering = false;
    }

    private void OnObjectDrop()
    {
        // Nothing resets _scrapPlaced, so clicks show "..." from now on.
        _scrapPlaced = true;
        _4to2.SetActive(false);
        _4toKnife.SetActive(true);
        _scrap.SetActive(true);

        _spookyMusic.FadeToSpooky();
        _mainMusic.FadeToSpooky();
    }
}
