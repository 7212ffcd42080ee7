/*
 * Handles the offer letter's OK button through Unity's collider-based mouse callbacks. Hovering
 * swaps two object sets until the first press. Releasing triggers the button's fade-out and the
 * canvas fade-in, saves level 2 and loads the configured scene after 1.2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class OfferLetterOkButton : MonoBehaviour
{
    /// <summary>
    /// Must be a scene path or name that SceneManager.LoadScene can resolve, such as a scene listed
    /// in the build settings.
    /// </summary>
    [SerializeField] private string _nextScene = "Assets/Scenes/Level2.unity";
    [SerializeField] List<PlayDissolveMat> _dissolveSprites;
    [SerializeField] List<GameObject> _objectsToHideOnHover;
    [SerializeField] List<GameObject> _objectsToHideOnExit;
    [SerializeField] Animator _animator;
    [SerializeField] Animator _fadeCanvasAnimator;
    private bool _clicked;

    public void OnMouseEnter()
    {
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
        _clicked = true;
    }
    /// <summary>
    /// Does not check _clicked; Unity sends it when the button is released after a press that began
    /// on this collider.
    /// </summary>
    public void OnMouseUp()
    {
        _animator.SetTrigger("fadeOut");
        _fadeCanvasAnimator.SetTrigger("FadeIn");

        PlayerPrefs.SetInt("level", 2);

        StartCoroutine(LoadSceneRoutine());
    }

    private IEnumerator ActivateNextWindowObjects()
    {
        yield return new WaitForSeconds(1.5f);
        foreach (var item in _dissolveSprites)
        {
            item._dissolve = true;
        }
    }

    private IEnumerator LoadSceneRoutine()
    {
        yield return new WaitForSeconds(1.2f);
        SceneManager.LoadScene(_nextScene);
    }
}
