/*
 * Each pointer release advances the table's sprite through _deerSprites. After the eighth release
 * it disables its own collider and activates the heart inventory object rising to center, and
 * later releases are ignored.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class DeerTable : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
    [SerializeField] private List<Sprite> _deerSprites;
    [SerializeField] private SpriteRenderer _spriteRenderer;
    [SerializeField] private InventoryWorldObject _heartInventoryObj;
    [SerializeField] private Sprite _lastSprite;
    int _count = 0;
    bool _open;

    

    public void OnPointerUp(PointerEventData evnt)
    {
        if (_open)
        {
            return;
        }
        // The index runs from 0 to 7 before _open stops it, so the list needs at least eight
        // sprites.
        _spriteRenderer.sprite = _deerSprites[_count];
        _count++;
        if (_count == 8)
        {
            gameObject.GetComponent<Collider2D>().enabled = false;
            _heartInventoryObj.gameObject.SetActive(true);
            _heartInventoryObj.SetRisingToCenter();
            _open = true;
        }
    }

    public void OnPointerDown(PointerEventData evnt)
    {
        
    }
}
