/*
 * Cycles the character's cloak, beak and accessory sprites independently. Each part keeps its own
 * index into its own sprite list. The Previous and Next methods move that index by one, wrapping
 * at both ends, and then put the chosen sprite on the part's renderer. Renderers are not touched
 * before the first arrow click, so their starting sprites should match index 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharChoiceController : MonoBehaviour
{
   [SerializeField] private SpriteRenderer _cloakSpriteRenderer;
   [SerializeField] private List<Sprite> _cloaks;
   /// <summary>
   /// Starts at 0 and stays within 0 to Count - 1 while the list has at least one sprite; with an
   /// empty list, Previous sets -1 and the lookup throws.
   /// </summary>
   private int _cloakIndex = 0;

   [SerializeField] private SpriteRenderer _beakSpriteRenderer;
   [SerializeField] private List<Sprite> _beaks;
   private int _beakIndex = 0;

   [SerializeField] private SpriteRenderer _accSpriteRenderer;
   [SerializeField] private List<Sprite> _acc;
   private int _accIndex = 0;

   public void ShowPreviousCloak()
   {
      // Wraps from the first sprite to the last: with 4 cloaks, index 0 becomes 3.
      if (_cloakIndex == 0)
      {
         _cloakIndex = _cloaks.Count - 1;  
      }
      else
      {
         _cloakIndex -= 1;
      }

      _cloakSpriteRenderer.sprite = _cloaks[_cloakIndex];
   }

   public void ShowNextCloak()
   {
      // Wraps from the last sprite to the first: with 4 cloaks, index 3 becomes 0; with a single
      // cloak the index stays 0.
      if (_cloakIndex == _cloaks.Count - 1)
      {
         _cloakIndex = 0;
      }
      else
      {
         _cloakIndex += 1;
      }

      _cloakSpriteRenderer.sprite = _cloaks[_cloakIndex];
   }
   
   /// <summary>
   /// Same wraparound as the cloak methods, applied to the beak list.
   /// </summary>
   public void ShowPreviousBeak()
   {
      if (_beakIndex == 0)
      {
         _beakIndex = _beaks.Count - 1; 
      }
      else
      {
         _beakIndex -= 1;
      }

      _beakSpriteRenderer.sprite = _beaks[_beakIndex];
   }

   public void ShowNextBeak()
   {
      if (_beakIndex == _beaks.Count - 1)
      {
         _beakIndex = 0;
      }
      else
      {
         _beakIndex += 1;
      }

      _beakSpriteRenderer.sprite = _beaks[_beakIndex];
   }
   
   /// <summary>
   /// Same wraparound again, for the accessory list.
   /// </summary>
   public void ShowPreviousAcc()
   {
      if (_accIndex == 0)
      {
         _accIndex = _acc.Count - 1; 
      }
      else
      {
         _accIndex -= 1;
      }

      _accSpriteRenderer.sprite = _acc[_accIndex];
   }

   public void ShowNextAcc()
   {
      if (_accIndex == _acc.Count - 1)
      {
         _accIndex = 0;
      }
      else
      {
         _accIndex += 1;
      }

      _accSpriteRenderer.sprite = _acc[_accIndex];
   }
}
