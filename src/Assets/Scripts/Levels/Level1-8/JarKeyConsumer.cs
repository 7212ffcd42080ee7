/*
 * A locked door that opens when an expected inventory item is dropped on it. Hovering while
 * dragging one of _expectedObjects marks that item as over its consumer. Releasing the left mouse
 * button then shows the open sprite, enables the navigation collider and deactivates this object,
 * so later clicks no longer answer "locked".
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class JarKeyConsumer : MonoBehaviour, IPointerClickHandler
{
    [SerializeField]
	private InventoryManager _inventoryManager;
	[SerializeField]
	private DialogueController _dialogueController;
	[SerializeField]
	private List<InventoryWorldObject> _expectedObjects;
	[SerializeField]
	private InventoryWorldObject _expectedObj;
	[SerializeField]
	private SpriteRenderer _sr;
	[SerializeField]
	private Sprite _openDoor;
	[SerializeField]
	private GameObject _navColl;

	private bool _expectedObjectHovering = false;

	void Update()
	{
		// The drop is detected by polling for a left-button release while an expected item hovers.
		if(_expectedObjectHovering && Input.GetMouseButtonUp(0))
		{
			OnObjectDrop();
			_expectedObjectHovering = false;
		}
	}


	private void OnMouseEnter()
	{
		if(_inventoryManager.GetCurrentlyDragging() != null)
		{
			foreach(InventoryWorldObject obj in _expectedObjects)
			{
				if(_inventoryManager.GetCurrentlyDragging() == obj)
				{
					_expectedObj = obj;
					obj.isInExpectedConsumer = true;
					_expectedObjectHovering = true;
				}
			}
		}
	}


	public void OnPointerClick(PointerEventData evntData)
	{
		_dialogueController.SetDialogue("locked");
	}


	private void OnMouseExit()
	{
		if(_expectedObj)
		{
			_expectedObj.isInExpectedConsumer = false;
			_expectedObjectHovering = false;
		}
	}

	private void OnObjectDrop()
	{
		_sr.sprite = _openDoor;
		_navColl.gameObject.SetActive(true);
		gameObject.SetActive(false);
	}
}
