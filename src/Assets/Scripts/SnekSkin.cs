/*
 * Each click advances the snake skin to the next sprite, and at index 19 it enables the mouse
 * collider and disables the snake's.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class SnekSkin : MonoBehaviour, IPointerClickHandler
{
   [SerializeField] private List<Sprite> _skinSprites;
   [SerializeField] private SpriteRenderer _skinRenderer;
   [SerializeField] private Collider2D _mouseCollider;
   [SerializeField] private Collider2D _snekCollider;

   private int _currentIndex;

   public void OnPointerClick(PointerEventData evntData)
   {
      // The index goes up before the lookup, so clicks show sprites 1 to 19 and the list needs at
      // least 20 entries.
      if (_currentIndex < 19)
      {
         _skinRenderer.sprite = _skinSprites[++_currentIndex];
      }

      if (_currentIndex == 19)
      {
         _mouseCollider.enabled = true;
         _snekCollider.enabled = false;
      }
   }
}
