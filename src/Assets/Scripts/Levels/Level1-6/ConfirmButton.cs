/*
 * A button that, when pressed, calls the camera move keyed "4to2", marks the room finished in
 * MovingBoiText (which also sets the closing dialogue) and shows the next-scene navigation.
 * Hovering swaps two groups of objects: entering hides _objectsToHideOnHover and shows
 * _objectsToHideOnExit, and leaving reverses both, so the two groups always end in opposite
 * states.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class ConfirmButton : MonoBehaviour, IPointerUpHandler, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField]
	private MovingBoiText _movingBoiText;
	[SerializeField]
	private CameraNavigation _camera;
	[SerializeField]
	private List<GameObject> _objectsToHideOnHover;
	[SerializeField]
	private List<GameObject> _objectsToHideOnExit;
	[SerializeField]
	private GameObject _nextSceneNav;

	public void OnPointerUp(PointerEventData eventData)
	{
	
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		_camera.MoveCamera("4to2");
		_movingBoiText.RoomFinished();
		_nextSceneNav.SetActive(true);
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		foreach(GameObject go in _objectsToHideOnHover)
		{
			go.SetActive(false);
		}

		foreach(GameObject go in _objectsToHideOnExit)
		{
			go.SetActive(true);
		}
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		foreach(GameObject go in _objectsToHideOnHover)
		{
			go.SetActive(true);
		}

		foreach(GameObject go in _objectsToHideOnExit)
		{
			go.SetActive(false);
		}
	}
}
