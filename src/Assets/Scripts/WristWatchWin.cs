/*
 * Counts colliders inside the bucket trigger, adding one on enter and taking one away on exit. It
 * asks WristWatchClick to handle the win when the count reaches exactly 5 and the watch is not yet
 * solved.
 */
using UnityEngine;

public class WristWatchWin : MonoBehaviour
{
   private int _currentBallsInBucket = 0;

   [SerializeField] private WristWatchClick _wristWatchClick;

   private void OnTriggerEnter2D(Collider2D other)
   {
      _currentBallsInBucket++;
      if (_currentBallsInBucket == 5 && !_wristWatchClick.watchSolved)
      {
         _wristWatchClick.HandleWinCondition();
      }

   }

   private void OnTriggerExit2D(Collider2D other)
   {
      _currentBallsInBucket--;
   }
}
