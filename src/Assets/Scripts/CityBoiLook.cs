/*
 * A clickable character that toggles between hidden and looking sprites, previews the looking
 * sprite on hover and reports each toggle to CityBoiController. After RevealCityBoiArm it shows
 * the pointing sprite and ignores clicks and hover.
 */
using UnityEngine;

public class CityBoiLook : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer _spriteRenderer;
    [SerializeField]
    private Sprite _hiddenSprite;
    [SerializeField]
    private Sprite _lookingSprite;
    [SerializeField]
    private Sprite _pointingSprite;
    [SerializeField]
    private CityBoiController _controller;
    [SerializeField]
    private AudioSource _cronchSound;
    
    public bool isVisible = false;
    public bool isPointing = false;

    void OnMouseDown()
    {
        if(isPointing) { return; }
        if(isVisible)
        {
            _spriteRenderer.sprite = _hiddenSprite;
        }
        else
        {
            _spriteRenderer.sprite = _lookingSprite;
            _cronchSound.Play();
        }

        // The flag flips after the sprite is chosen, so the controller receives the new state,
        // which is true when the character has just been shown.
        isVisible = !isVisible;

        _controller.UpdateNumbers(isVisible);
    }

    void OnMouseEnter()
    {
        if(!isPointing)
        {
            _spriteRenderer.sprite = _lookingSprite;
        }
    }

    void OnMouseExit()
    {
        if(isPointing) { return; }
        // Restores the sprite that matches the toggled state, undoing the hover preview.
        if(isVisible)
        {
            _spriteRenderer.sprite = _lookingSprite;
        }
        else
        {
            _spriteRenderer.sprite = _hiddenSprite;
        }
        
    }

    public void RevealCityBoiArm()
    {
        _spriteRenderer.sprite = _pointingSprite;
        isPointing = true;
    }
}
