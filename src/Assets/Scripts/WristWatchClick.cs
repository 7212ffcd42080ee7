/*
 * Runs the wrist watch puzzle. Each left click on the watch body, or on an object tagged
 * "rigidbody", pushes every listed ball away from the click until the win is handled.
 * HandleWinCondition, called by WristWatchWin, sets watchSolved at once, so clicks stop and the
 * win cannot fire again. Half a second later it removes the remaining balls, opens the watch,
 * shows the button, disables the body collider, hides the mini bowl and plays the win sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WristWatchClick : MonoBehaviour
{
   public List<Rigidbody2D> rigidbodies;
   public GameObject miniBowlObject;
   [SerializeField] private Collider2D _watchBodyCollider;
   public bool watchSolved;
   [SerializeField] private SpriteRenderer _spriteRenderer;
   [SerializeField] private Sprite _openWatch;
   [SerializeField] private GameObject _button;
   [SerializeField] private AudioSource _winAudio;

   private void Update()
   {
      if (watchSolved)
      {
         return;
      }

      if (Input.GetMouseButtonDown(0))
      {
         Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
         // A raycast with zero direction returns the collider under the cursor point.
         RaycastHit2D hit = Physics2D.Raycast(new Vector2(mousePosition.x, mousePosition.y), Vector2.zero);
         if (hit.collider != null)
         {
            if (hit.collider == _watchBodyCollider || hit.collider.gameObject.tag == "rigidbody")
            {
               for (int i = 0; i < rigidbodies.Count; i++)
               {
                  // Each ball is pushed along the direction from the click point to the ball, with
                  // a fixed strength of 7 whatever its distance.
                  Vector3 diff = rigidbodies[i].gameObject.transform.position - mousePosition;
                  float strength = 7f;
                  rigidbodies[i].AddForce(diff.normalized * strength, ForceMode2D.Impulse);
               }
            }
         }
      }
   }

   /// <summary>
   /// Drops a ball from the list before destroying it, so later pushes and the win cleanup skip it.
   /// </summary>
   public void RemoveFromList(Rigidbody2D rb)
   {
      rigidbodies.Remove(rb);
      Destroy(rb.gameObject);
   }

   public void HandleWinCondition()
   {
      watchSolved = true;
      StartCoroutine(HandleWinConditionRoutine());
   }

   private IEnumerator HandleWinConditionRoutine()
   {
      yield return new WaitForSeconds(0.5f);
      foreach(Rigidbody2D t in rigidbodies)
      {
         Destroy(t.gameObject);
      }

      _spriteRenderer.sprite = _openWatch;
      _button.SetActive(true);
      _watchBodyCollider.enabled = false;
      miniBowlObject.SetActive(false);

      _winAudio.Play();
   }
}
