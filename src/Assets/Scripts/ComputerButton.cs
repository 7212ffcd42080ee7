/*
 * Drives a clickable button in a computer-style window. Hovering swaps two object sets until the
 * first press, the press plays a click sound, and each release flags the listed sprites and texts
 * to dissolve. A release then either saves level 1, fades the black canvas and loads the Level1
 * scene after two seconds, or waits _timeOffset seconds, shows the next window's objects and hides
 * the current ones. In that second case, a two-second cooldown ignores releases in between.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class ComputerButton : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler, IPointerUpHandler
{
    [SerializeField] List<PlayDissolveMat> _dissolveSprites;
    [SerializeField] List<PlayDissolveMatText> _dissolveTexts;
    [SerializeField] List<GameObject> _objectsToHideOnHover;
    [SerializeField] List<GameObject> _objectsToHideOnExit;
    [SerializeField] List<GameObject> _nextWindowObjects;
    [SerializeField] List<GameObject> _objectWindowThingsToDelete;
    [SerializeField] float _timeOffset = 1.5f;
    [SerializeField] bool _shouldLoadNextLevel;
    [SerializeField] Animator _blackCanvasAnim;
    [SerializeField] AudioSource _clickSound;
    /// <summary>
    /// Set on the first press and never cleared, so hover swaps stop once the button has been
    /// pressed.
    /// </summary>
    private bool _clicked;
    private bool _waitingForCooldown;

    public void OnPointerUp(PointerEventData eventData)
    {
        if (_waitingForCooldown)
        {
            return;
        }
        foreach (var item in _dissolveSprites)
        {
            item._dissolve = true;
        }
        foreach (var item in _dissolveTexts)
        {
            item._dissolve = true;
        }

        // In the scene-loading branch this flag is never cleared, so later releases are ignored
        // until the scene changes.
        _waitingForCooldown = true;

        if (_shouldLoadNextLevel)
        {
            PlayerPrefs.SetInt("level", 1);
            _blackCanvasAnim.SetTrigger("FadeIn");
            StartCoroutine(LoadSceneRoutine());
        }
        else
        {
            // Stops a window activation still pending from an earlier release, which can happen
            // when _timeOffset exceeds the two-second cooldown.
            StopAllCoroutines();
            StartCoroutine(ActivateNextWindowObjects());
            StartCoroutine(ButtonCooldownRoutine());
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        _clicked = true;
        if (_clickSound)
        {
            _clickSound.Play();
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (_clicked)
        {
            return;
        }
        // Hover and exit mirror each other: entering hides one set and shows the other, and
        // leaving reverses it.
        foreach (var item in _objectsToHideOnHover)
        {
            item.SetActive(false);
        }

        foreach (var item in _objectsToHideOnExit)
        {
            item.SetActive(true);
        }
    }

    public void OnPointerExit(PointerEventData eventData)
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

    private IEnumerator ActivateNextWindowObjects()
    {
        yield return new WaitForSeconds(_timeOffset);
        foreach (var item in _nextWindowObjects)
        {
            item.SetActive(true);
        }

        foreach (var item in _objectWindowThingsToDelete)
        {
            item.SetActive(false);
        }
    }

    private IEnumerator ButtonCooldownRoutine()
    {
        yield return new WaitForSeconds(2f);
        _waitingForCooldown = false;
    }

    private IEnumerator LoadSceneRoutine()
    {
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene("Assets/Scenes/Level1.unity");
    }
}
