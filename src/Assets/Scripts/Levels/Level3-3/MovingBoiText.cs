/*
 * Cycles through _statements on each click until RoomFinished switches to a fixed thank-you line.
 * The index starts at 1, so with three entries the clicks show 1, 2, 0, 1, 2 and so on. At least
 * two entries are needed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class MovingBoiText : MonoBehaviour, IPointerClickHandler
{
    [SerializeField]
	private DialogueController _dialogueController;
	[SerializeField]
	private List<string> _statements;
	public bool roomFinished = false;
	public int _currentIndex = 1;
	

	public void OnPointerClick(PointerEventData evntData)
	{
		if(!roomFinished)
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
			_dialogueController.SetDialogue("yea, that arrangement looks perfectly livable - thanks!");
		}
	}


	public void RoomFinished()
	{
		roomFinished = true;
		_dialogueController.SetDialogue("yea, that arrangement looks perfectly livable - thanks!");
	}
}
