/*
 * Clicking the character shows the next statement from a looping list. Once itemsInCorrectOrder
 * has been set from outside, for example by OutlineConsumer, each click shows a fixed thank-you
 * line instead.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class BoyDialogue : MonoBehaviour, IPointerClickHandler
{
    [SerializeField]
    private DialogueController _dialogueController;

    [SerializeField]
    private List<string> _statements;

    private int _currentIndex = 0;

    public bool itemsInCorrectOrder = false; 

    public void OnPointerClick(PointerEventData evntData)
    {
        if (!itemsInCorrectOrder)
        {
            _dialogueController.SetDialogue(_statements[_currentIndex]);
            _currentIndex++;

            // The index wraps after the last entry, so three statements show 0, 1, 2, 0 and so on.
            // An empty list would throw on the first click.
            if (_currentIndex == _statements.Count)
            {
                _currentIndex = 0;
            }

        } else 
        {
            _dialogueController.SetDialogue("thank you! i'll keep" + 
                " a closer eye on my organs this week - see you soon");
        }
    }
}
