/*
 * A drop target that matches an organ item to its outline, using the same hover-then-release
 * detection as the knob. A drop hides the outline and the dotted marker and shows the living
 * object and the final marker. It then checks every listed consumer; when each is complete, it
 * shows the end arrow, flags the dialogue character and sets the thank-you line.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class OutlineConsumer : MonoBehaviour, IPointerClickHandler
{
    [SerializeField]
    private InventoryManager _inventoryManager;

    [SerializeField]
    private DialogueController _dialogueController;

    [SerializeField]
    private List<InventoryWorldObject> _expectedObjects;

    /// <summary>
    /// This field is serialized, but a matching hover overwrites it.
    /// </summary>
    [SerializeField]
    private InventoryWorldObject _expectedObj;

    [SerializeField]
    private GameObject _outlineObj;

    [SerializeField]
    private GameObject _livingObj;

    [SerializeField]
    private GameObject _tinyDottedObj;

    [SerializeField]
    private GameObject _tinyFinalObj; 

    /// <summary>
    /// The completion check reads only these consumers, so this consumer counts toward it only if
    /// it is in the list.
    /// </summary>
    [SerializeField]
    private List<OutlineConsumer> _listOfConsumers;

    [SerializeField]
    private GameObject _endNavArrow;

    private bool _outlineReplaced = false;
    private bool _expectedObjectHovering = false; 

    [SerializeField]
    private BoyDialogue _dialogueboi;
 
    void Update()
    {   
        if (_expectedObjectHovering)
        {
            if (Input.GetMouseButtonUp(0))
            {
                OnObjectDrop();
                _expectedObjectHovering = false;
            }
        }
    }

    private void OnMouseEnter()
    {
        if (_inventoryManager.GetCurrentlyDragging() != null)
        {
            foreach (InventoryWorldObject invObj in _expectedObjects)
            {
                if (_inventoryManager.GetCurrentlyDragging() == invObj)
                {
                    _expectedObj = invObj;
                    invObj.isInExpectedConsumer = true;
                    _expectedObjectHovering = true;
                }
            }
        }
    }

    public void OnPointerClick(PointerEventData evntData) 
    {
        
    }

    private void OnMouseExit()
    {
        if (_expectedObj)
        {
            _expectedObj.isInExpectedConsumer = false;
            _expectedObjectHovering = false; 
        } 
    }

    private void OnObjectDrop()
    {
        _outlineReplaced = true;
        _outlineObj.SetActive(false);
        _livingObj.SetActive(true);
        _tinyDottedObj.SetActive(false); 
        _tinyFinalObj.SetActive(true);


        // With three listed consumers and two done, outlineLeft stays 1 and nothing happens; the
        // third drop leaves it at 0 and the ending runs. The check runs only from a drop, so it is
        // always the last drop that triggers the ending.
        int outlineLeft = 0;
        foreach (OutlineConsumer consumer in _listOfConsumers)
        {
            if (!consumer.IsComplete())
            {
                outlineLeft = 1;
            }
        }
        
        if (outlineLeft == 0)
        {
            _endNavArrow.SetActive(true);
            // Setting this makes later clicks on the character repeat the thank-you line.
            _dialogueboi.itemsInCorrectOrder = true;
            _dialogueController.SetDialogue("thank you! i'll keep" + 
                " a closer eye on my organs this week - see you soon");
        }
    }

    public bool IsComplete()
    {
        return _outlineReplaced;
    }
}
