/*
 * Each click shows the next entry of _statements and wraps to the first after the last, so three
 * entries show 0, 1, 2, 0 and so on. Once itemsInCorrectOrder is set, clicks show a fixed closing
 * line. _statements needs at least one entry.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class ClickToChangeDialogue : MonoBehaviour, IPointerClickHandler
{
    [SerializeField]
	private DialogueController _dialogueController;
	[SerializeField]
	private List<string> _statements;
	public int _currentIndex = 0;
	public bool itemsInCorrectOrder = false;
	

	public void OnPointerClick(PointerEventData evntData)
	{
		if(!itemsInCorrectOrder)
		{
			_dialogueController.SetDialogue(_statements[_currentIndex]);
			_currentIndex++;
			if(_currentIndex == _statements.Count)
			{
				_currentIndex = 0;
				return;
			}
		}
		else
		{
			_dialogueController.SetDialogue("genuinely spectactular! see you soon!");
		}
	}
}
