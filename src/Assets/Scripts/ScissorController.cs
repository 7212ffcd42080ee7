/*
 * Counts how many scissor pairs rest at their winning angle. The first time the count reaches
 * exactly 6, it shows the to-do list, marks completion and plays the win sound.
 */
using UnityEngine;

public class ScissorController : MonoBehaviour
{

    int _currentCorrectCount;

    [SerializeField]
    ToDoList _todoList;

    [SerializeField]
    GameObject _arrowToHide;

    bool _todoListShown;

    [SerializeField]
    AudioSource _winSound;

    public bool complete;

    public void AddToCorrectCount() 
    {
        _currentCorrectCount++;

        if(_currentCorrectCount == 6 && !_todoListShown) 
        {
            _todoList.DisplayTodoList(_arrowToHide);
            _todoListShown = true;
            complete = true;
            _winSound.Play();
        }
    }

    public void SubtractFromCorrectCount() 
    {
        _currentCorrectCount--;
    }
}
