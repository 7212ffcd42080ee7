/*
 * On pointer release, activates one list of objects and then deactivates another. An object in
 * both lists ends inactive because deactivation runs second.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class SwapGameObjectsOnClick : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
    [SerializeField]
	private List<GameObject> _objectsToActivate;
	[SerializeField]
	private List<GameObject> _objectsToDeactivate;

	private bool _hidItemsOnce = false;

	/// <summary>
	/// Empty, yet needed so the event system routes pointer-up to this object.
	/// </summary>
	public void OnPointerDown(PointerEventData eventData)
	{
	
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		foreach(GameObject go in _objectsToActivate)
		{
			go.SetActive(true);
		}

		foreach(GameObject go in _objectsToDeactivate)
		{
			go.SetActive(false);
		}
	}

}
