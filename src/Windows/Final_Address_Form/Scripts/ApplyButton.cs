/*
 * Works as a hover-and-press button: hovering swaps two object sets, and pressing plays a click
 * and freezes the hover state. Releasing fires the animator's fadeOut trigger once; 1.5 seconds
 * later it turns on the next window's objects, hides this window's objects and sets dissolve on
 * the listed sprites and texts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ApplyButton : MonoBehaviour
{
    [SerializeField]
    private List<PlayDissolveMat> _dissolveSprites;

    [SerializeField]
    private List<PlayDissolveMatText> _dissolveTexts;

    [SerializeField]
    private List<GameObject> _objectsToHideOnHover;

    [SerializeField]
    private List<GameObject> _objectsToHideOnExit;

    [SerializeField]
    private Animator _animator;

    [SerializeField]
    private List<GameObject> _nextWindowToActivate;

    [SerializeField]
    private List<GameObject> _objectWindowThingsToDelete;

    [SerializeField]
    private AudioSource _clickSound;

    private bool _clicked;
    private bool _applied;

    public void OnMouseEnter()
    {
        // After a press, hover changes stop, so the set shown at that moment stays in place.
        if (_clicked)
        {
            return;
        }
        foreach (var item in _objectsToHideOnHover)
        {
            item.SetActive(false);
        }

        foreach (var item in _objectsToHideOnExit)
        {
            item.SetActive(true);
        }
    }

    public void OnMouseExit()
    {
        if (_clicked)
        {
            return;
        }

        foreach (var item in _objectsToHideOnHover)
        {
            item.SetActive(true);
        }

        foreach (var item in _objectsToHideOnExit)
        {
            item.SetActive(false);
        }
    }

    public void OnMouseDown()
    {
        if (_applied)
        {
            return;
        }
        _clicked = true;
        // The click sound is optional; an unassigned source is skipped.
        if (_clickSound)
        {
            _clickSound.Play();
        }
    }

    public void OnMouseUp()
    {
        if (_applied)
        {
            return;
        }
        // Setting _applied on release makes every later press and release return early, so the
        // fade and window switch happen once.
        _applied = true;
        _animator.SetTrigger("fadeOut");
        StartCoroutine(ActivateNextWindowObjects());
    }

    private IEnumerator ActivateNextWindowObjects()
    {
        yield return new WaitForSeconds(1.5f);
        foreach (var item in _nextWindowToActivate)
        {
            item.SetActive(true);
        }

        foreach (var item in _objectWindowThingsToDelete)
        {
            item.SetActive(false);
        }

        // The dissolve flags are set only after the next window's objects are active.
        foreach (var item in _dissolveSprites)
        {
            item._dissolve = true;
        }

        foreach (var item in _dissolveTexts)
        {
            item._dissolve = true;
        }
    }
}
