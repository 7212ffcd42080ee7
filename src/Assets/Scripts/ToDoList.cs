/*
 * Slides a to-do list holder down to a center position and back up, and counts completed items.
 * DisplayTodoList starts the slide down and hides the caller's navigation arrow. HideTodoList
 * starts the slide up, counts a completion and restores that arrow, so it relies on
 * DisplayTodoList having run first. The third completion activates the last scene's collider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ToDoList : MonoBehaviour
{
   [SerializeField] private GameObject _todoListHolder; // specifically text, not checkmnarks
   [SerializeField] private Vector3 _centerPosition;
   [SerializeField] private Vector3 _upPosition;
   [SerializeField] private List<Text> _todoItemTexts;
   [SerializeField] private GameObject _lastSceneCollider;
   private bool _movingDown;
   private bool _movingUp;
   private int _numberCompleted = 0;

   public GameObject _navigationToTurnOnAfterChecked;

   // Update is called once per frame
   void Update()
   {
       // While a flag is set, a new coroutine starts every frame and applies one Lerp step of 2 *
       // deltaTime, about 3% of the remaining distance at 60 fps, so the holder eases toward its
       // target. The down flag wins if both are set.
       if (_movingDown)
       {
         StartCoroutine(MoveToCenter());
       }
       else if (_movingUp)
       {
         StartCoroutine(MoveUp());
       }
   }

   private IEnumerator MoveToCenter()
   {
      _todoListHolder.transform.localPosition = Vector3.Lerp(_todoListHolder.transform.localPosition, _centerPosition, 2 * Time.deltaTime);
      // The first coroutine to finish its 2 s wait stops all the others and clears the flag, which
      // ends the slide.
      yield return new WaitForSeconds(2);
      StopAllCoroutines();
      _movingDown = false;
   }

   private IEnumerator MoveUp()
   {
      // Each up coroutine waits 0.8 s before its Lerp step, so the slide up starts about 0.8 s
      // after HideTodoList.
      yield return new WaitForSeconds(0.8f);
      _todoListHolder.transform.localPosition = Vector3.Lerp(_todoListHolder.transform.localPosition, _upPosition, 2 * Time.deltaTime);
      yield return new WaitForSeconds(2);
      StopAllCoroutines();
      _movingUp = false;
   }

   public void DisplayTodoList(GameObject _arrowToHide)
   {
      _movingDown = true;
      _navigationToTurnOnAfterChecked = _arrowToHide;
      _navigationToTurnOnAfterChecked.SetActive(false);
   }

   public void HideTodoList()
   {
      _movingUp = true;
      _numberCompleted++;

      if (_numberCompleted == 3)
      {
         _lastSceneCollider.SetActive(true);
      }

      _navigationToTurnOnAfterChecked.SetActive(true);
      _navigationToTurnOnAfterChecked = null;
   }
}
