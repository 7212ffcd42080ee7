/*
 * On click, fades both music players back to normal, fires the scene fader's "FadeIn" trigger, and
 * loads _sceneToLoad 0.7 s later. Hovering switches the cursor through CameraNavigation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class FinalFade : MonoBehaviour, IPointerClickHandler
{
    [SerializeField] private DialogueController _dialogueController;
    [SerializeField] private CameraNavigation _camera;
    [SerializeField] private Animator _endOfSceneFader;
    [SerializeField] private string _sceneToLoad;
    private bool _waitingToCooldown;

    private MusicSingleton _mainMusic;
    private MusicFader _spookyMusic;

    private void Awake()
    {
        // Both music objects are looked up once by type at Awake, so they must already exist in
        // the scene by then.
        _mainMusic = FindObjectOfType<MusicSingleton>();
        _spookyMusic = FindObjectOfType<MusicFader>();
    }

    public void OnPointerClick(PointerEventData evntData)
    {
        // Clicks within 1 s of the last accepted one are ignored, so the fades and the scene load
        // are not started twice.
        if(_waitingToCooldown)
        {
            return;
        }
        _waitingToCooldown = true;
        _mainMusic.FadeBackToNormal();
        _spookyMusic.FadeBackToNormal();
        _endOfSceneFader.SetTrigger("FadeIn");
        StartCoroutine(LoadSceneRoutine());
        StartCoroutine(WaitForCooldown());
    }

    private void OnMouseEnter()
    {
        _camera.ActivateClickableCursor();
    }

    private void OnMouseExit()
    {
        _camera.ActivateNormalCursor();
    }

    private IEnumerator LoadSceneRoutine()
    {
        // The delay gives the fader animation time to play before the scene is replaced.
        yield return new WaitForSeconds(0.7f);
        SceneManager.LoadScene(_sceneToLoad);
    }

    private IEnumerator WaitForCooldown()
    {
        yield return new WaitForSeconds(1f);
        _waitingToCooldown = false;
    }
}
