/*
 * Destroys the first 14 objects that enter its trigger and then enables the snake's collider;
 * later entries are neither destroyed nor counted.
 */
using UnityEngine;

public class SnekBirdCatcher : MonoBehaviour
{
   private int _currentCount = 0;
   [SerializeField] private Collider2D _snekCollider;
   
   private void OnTriggerEnter2D(Collider2D other) {
      if (_currentCount < 14)
      {
         Destroy(other.gameObject);
         _currentCount += 1;
      }

      if (_currentCount == 14)
      {
         _snekCollider.enabled = true;
      }
         
   }
}
