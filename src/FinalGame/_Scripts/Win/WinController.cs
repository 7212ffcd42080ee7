/*
 * Ends the scene once both SetRodent and SetBowl have been called, in either order, by showing the
 * end navigation and a closing line. Until then, each click shows the next entry of _statements,
 * starting at index 1. After both are set, a click repeats the closing line.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class WinController : MonoBehaviour, IPointerClickHandler
{
    [SerializeField] private GameObject _endNav;
    [SerializeField] private PlateConsumer _plateConsumer;
    [SerializeField] private BowlConsumer _bowlConsumer;
    [SerializeField] private DialogueController _dialogueController;
    [SerializeField] List<string> _statements;
    private bool _bowlSet;
    private bool _rodentSet;
    private int _currentIndex = 1;

    public void SetRodent()
    {
        _rodentSet = true;
        if (_bowlSet)
        {
            _endNav.SetActive(true);
            _dialogueController.SetDialogue("thank you, see you next week!");
        }
    }

    public void SetBowl()
    {
        _bowlSet = true;
        if (_rodentSet)
        {
            _endNav.SetActive(true);
            _dialogueController.SetDialogue("thank you, see you next week!");
        }
    }

    public void OnPointerClick(PointerEventData evntData)
    {
        if (!_bowlSet || !_rodentSet)
        {
            _dialogueController.SetDialogue(_statements[_currentIndex]);
            _currentIndex++;
            // Wraps to the start; with three statements, clicks show indices 1, 2, 0, 1, and so
            // on.
            if (_currentIndex == _statements.Count)
            {
                _currentIndex = 0;
            }
        }
        else
        {
            _dialogueController.SetDialogue("thank you, see you next week!");
        }
    }
}
