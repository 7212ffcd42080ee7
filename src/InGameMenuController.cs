/*
 * Releasing Escape toggles the in-game menu canvas. SetMenuStatus lets menu buttons update the
 * open flag after they change the canvas themselves.
 */
using UnityEngine;

public class InGameMenuController : MonoBehaviour
{
    [SerializeField]
	private GameObject _inGameMenuCanvas;
	public bool _isMenuOpen = false;

	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(_isMenuOpen)
			{
				_isMenuOpen = false;
				_inGameMenuCanvas.SetActive(false);
			}
			else
			{
				_inGameMenuCanvas.SetActive(true);
				_isMenuOpen = true;
			}
		}
	}


	public void SetMenuStatus(bool status)
	{
		_isMenuOpen = status;
	}
}
