/*
 * A toggle button for the bead puzzle. Each press flips it between pressed-in and raised, swaps
 * its sprite and reports to GameboyController, which uses this button's direction as a force while
 * the button stays in. Hover sprites show only while it is raised.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GameboyButtonPress : MonoBehaviour, IPointerUpHandler, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
	[SerializeField]
	private SpriteRenderer _sr;
	[SerializeField]
	private Sprite _hoverSprite;
	[SerializeField]
	private Sprite _pressedInSprite;
	[SerializeField]
	private Sprite _normalSprite;
	/// <summary>
	/// Must equal this button's position in the controller's _gameboys list, because the controller
	/// looks the button up by this number.
	/// </summary>
	[SerializeField]
	private int _index;
	[SerializeField]
	private GameboyController _controller;

	public Vector3 direction;
	public bool _pressedIn = false;

	public void OnPointerUp(PointerEventData eventData)
	{
		
	}


	public void OnPointerDown(PointerEventData eventData)
	{
		if(_pressedIn)
		{
			_sr.sprite = _normalSprite;
			_controller.ButtonPressed(_index, true);
		}
		else
		{
			_sr.sprite = _pressedInSprite;
			_controller.ButtonPressed(_index, false);
		}
		_pressedIn = !_pressedIn;
	}


	public void OnPointerEnter(PointerEventData eventData)
	{
		if(_pressedIn)
			return;

		_sr.sprite = _hoverSprite;
	}


	public void OnPointerExit(PointerEventData eventData) 
	{
		if(_pressedIn)
			return;

		_sr.sprite = _normalSprite;
	}


	/// <summary>
	/// Resets the sprite and state without notifying the controller; the controller calls this when
	/// another button takes over.
	/// </summary>
	public void RaiseButton()
	{
		_sr.sprite = _normalSprite;
		_pressedIn = false;
	}
}
