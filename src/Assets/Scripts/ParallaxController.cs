/*
 * Releasing the pointer fires an animator trigger, and the configured id picks an extra timed
 * follow-up: 1 reveals teeth one by one and 2 repeatedly resets the rope holders. Any other id
 * adds nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class ParallaxController : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
   [SerializeField] private Animator _animator;
   [SerializeField] private string _trigger;
   [SerializeField] private int _id;
   
   [SerializeField] private List<RopeController> _ropes; // use for gems reset
   [SerializeField] private List<GameObject> _teeth; // use for teeth helping
   
   public void OnPointerUp(PointerEventData eventData)
   {
      _animator.SetTrigger(_trigger);

      if (_id == 1)
      {
         StartCoroutine(ShowTeeth());
      }
      else if (_id == 2)
      {
         StartCoroutine(SetGems());
      }
   }

   public void OnPointerDown(PointerEventData eventData)
   {
     
   }
   
   /// <summary>
   /// Waits 0.75 s, then calls ResetHolder on every rope 40 times at 0.025 s steps, about one more
   /// second in all. Each call reactivates the rope's line and puts its top point back on the
   /// holder.
   /// </summary>
   private IEnumerator SetGems()
   {
      yield return new WaitForSeconds(0.75f);
      for (int i = 0; i < 40; i++)
      {
         yield return new WaitForSeconds(0.025f);
         foreach (RopeController rope in _ropes)
         {
            rope.ResetHolder();
         }
      }
   }
   
   /// <summary>
   /// After 4 s, activates the teeth in list order 0.075 s apart; with 10 teeth, the last appears
   /// at 4.75 s.
   /// </summary>
   private IEnumerator ShowTeeth()
   {
      yield return new WaitForSeconds(4f);
      foreach (GameObject tooth in _teeth)
      {
         yield return new WaitForSeconds(0.075f);
         tooth.SetActive(true);
      }
   }
}
