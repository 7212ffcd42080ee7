/*
 * Highlights its sprite while the mouse is over the object's collider and, on the first mouse
 * release, activates a list of objects.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class SwapSpriteOnHover : MonoBehaviour
{
    [SerializeField]
	private SpriteRenderer _sr;
	[SerializeField]
	private Sprite _highlightedImg;
	[SerializeField]
	private Sprite _normalImg;
	[SerializeField]
	private List<GameObject> _objectsToActivateOnClick;

	private bool _clicked = false;


	public void OnMouseEnter()
	{
		_sr.sprite = _highlightedImg;
	}


	public void OnMouseExit()
	{
		_sr.sprite = _normalImg;
	}


	public void OnMouseUp()
	{
		// Only the first release activates anything; later releases activate nothing.
		if(!_clicked)
		{
			foreach(GameObject go in _objectsToActivateOnClick)
			{
				go.SetActive(true);
				_clicked = true;
			}
		}
	}
}
