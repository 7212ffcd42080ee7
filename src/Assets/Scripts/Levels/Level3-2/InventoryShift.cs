/*
 * A forward or back arrow that shifts the inventory on pointer release, then ignores further
 * releases for 0.25 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class InventoryShift : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	[SerializeField]
	private bool _isForwardButton;
    [SerializeField]
	private InventoryManager _inventoryManager;

	private bool _waitingForCooldown;


	public void OnPointerUp(PointerEventData eventData)
	{
		if(_waitingForCooldown)
			return;

		if(_isForwardButton)
		{
			_inventoryManager.ShiftInventoryForward();
		}
		else
		{
			_inventoryManager.ShiftInventoryBackwards();
		}
		// Unity can't start a coroutine on an inactive object, so without this check a shift that
		// hides this button would leave the cooldown flag stuck on.
		if(gameObject.activeInHierarchy)
		{
			_waitingForCooldown = true;
			StartCoroutine(CoolDownRoutine());
		}
	}


	public void OnPointerDown(PointerEventData eventData)
	{
		
	}


	private IEnumerator CoolDownRoutine()
	{
		yield return new WaitForSeconds(0.25f);
		_waitingForCooldown = false;
	}
}
