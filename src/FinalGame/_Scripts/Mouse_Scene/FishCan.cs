/*
 * Two pointer releases step the tin through _tinSprites. On the second release the tin's own
 * collider is disabled and the finger and fish inventory colliders are enabled so those items can
 * be picked up; later releases do nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class FishCan : MonoBehaviour,IPointerUpHandler,IPointerDownHandler
{
    [SerializeField] private List<Sprite> _tinSprites;
    [SerializeField] private SpriteRenderer _spriteRenderer;
    [SerializeField] private Collider2D _fingerInventoryCollider;
    [SerializeField] private Collider2D _fishInventoryCollider;
    int _count = 0;
    bool _open;

   

    public void OnPointerUp(PointerEventData evnt)
    {
        if (_open)
        {
            return;
        }
        // Uses indices 0 and 1, so at least two sprites are needed.
        _spriteRenderer.sprite = _tinSprites[_count];
        _count++;
        if(_count == 2)
        {
            gameObject.GetComponent<Collider2D>().enabled = false;
            _fingerInventoryCollider.enabled = true;
            _fishInventoryCollider.enabled = true;
            _open = true;
        }
    }

    public void OnPointerDown(PointerEventData evnt)
    {
        
    }
}
