/*
 * An in-game menu entry that is underlined while the mouse is over it. The continue button hides
 * the menu and tells InGameMenuController it is closed, so the next Escape opens the menu instead
 * of closing it again. Any other button starts the fade canvas's FadeIn animation and loads the
 * main menu scene by its asset path after 0.7 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class InGameMenuButton : MonoBehaviour, IPointerClickHandler
{
	private const string _menuScene = "Assets/Scenes/MainMenu.unity";

	[SerializeField]
	private GameObject _underline;
	[SerializeField]
	private bool _isContinueButton;
	[SerializeField]
	private GameObject _inGameMenuCanvas;
	[SerializeField]
	private Animator _fadeCanvasAnimator;
	[SerializeField]
	private GameObject _fadeCanvas;
	[SerializeField]
	private InGameMenuController _inGameMenuController;

	private const string _fadeInTrigger = "FadeIn";


	public void OnPointerClick(PointerEventData evntData)
	{
		if(_isContinueButton)
		{
			_inGameMenuCanvas.SetActive(false);
			_inGameMenuController.SetMenuStatus(false);
			return;
		}

		_fadeCanvas.SetActive(true);
		_fadeCanvasAnimator.SetTrigger(_fadeInTrigger);
		StartCoroutine(LoadSceneRoutine());
	}


	public void OnMouseOver()
	{
		_underline.SetActive(true);
	}


	public void OnMouseExit()
	{
		_underline.SetActive(false);
	}


	private IEnumerator LoadSceneRoutine()
	{
		yield return new WaitForSeconds(0.7f);
		SceneManager.LoadScene(_menuScene);
	}
}
