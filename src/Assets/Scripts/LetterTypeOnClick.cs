/*
 * Types a configured string into a UI Text, one letter at a time, after the first pointer release
 * on this object. The release can first dissolve the previous text. When typing ends, the
 * coroutine activates the next object and hides a sprite. On the final roster click it also
 * dissolves the roster images, shows the OkGotItClicked button and deactivates this object. Each
 * optional reference is null-checked, so any step can be left unset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LetterTypeOnClick : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
   [SerializeField] private Text _text;
   [SerializeField] private string _string;
   [SerializeField] private GameObject _nextObjectToActivate;
   [SerializeField] private SpriteRenderer _srToDeactivate;
   [SerializeField] private PlayDissolveMatText _previousTextToDissolve;

   [SerializeField] private bool _isFinalRosterClick;
   [SerializeField] private RosterDisplayController _displayController;
   [SerializeField] private List<PlayDissolveMat> _rosterDissolves;
   [SerializeField] private OkGotItClicked _okGotItClicked;
   
   /// <summary>
   /// Lets only the first release start typing, so the text cannot be typed twice.
   /// </summary>
   private bool _hasBeenClicked;

   /// <summary>
   /// Kept empty so that Unity delivers OnPointerUp here.
   /// </summary>
   public void OnPointerDown(PointerEventData eventData)
   {
      
   }

   public void OnPointerUp(PointerEventData eventData)
   {
      // begin typing out coroutine
      if (!_hasBeenClicked)
      {
         if (_previousTextToDissolve)
         {
            _previousTextToDissolve.StartDissolve(true, "");
         }
         
         StartCoroutine(TypingRoutine(_string));
         _hasBeenClicked = true;
      }
      
   }
   
   private IEnumerator TypingRoutine(string newText)
   {
      foreach (char letter in newText)
      {
         // Letters are appended to whatever the Text already holds; at 0.02 s per letter, a
         // 50-letter string takes about one second.
         _text.text += letter;
         yield return new WaitForSeconds(0.02f);
      }

      if (_nextObjectToActivate)
      {
         _nextObjectToActivate.SetActive(true);
      }

      if (_srToDeactivate)
      {
         _srToDeactivate.enabled = false;
      }

      // These steps run only after the whole string is typed, so the roster fades and the button
      // appears once the last letter is shown.
      if (_isFinalRosterClick)
      {
         foreach (PlayDissolveMat dissolveMat in _rosterDissolves)
         {
            dissolveMat.StartDissolve(true, "");
         }
         _okGotItClicked.gameObject.SetActive(true);
         gameObject.SetActive(false);
      }
   }
}
