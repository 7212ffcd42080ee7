/*
 * A clickable navigation area that moves the camera by a named trigger, clears the dialogue and
 * can fire a second animator trigger. If it is set to load a scene, it saves once through
 * SaveController when one is assigned and loads _sceneToLoad after 0.7 s. Otherwise it ignores
 * further clicks for one second. Hovering switches the camera's cursor to the clickable one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class NavigationColliders : MonoBehaviour, IPointerClickHandler
{

    [SerializeField]
    DialogueController _dialogueController;

    [SerializeField]
    CameraNavigation _camera;

    [SerializeField]
    string _trigger;

    [SerializeField]
    bool _shouldLoadNextScene;

    [SerializeField]
    string _sceneToLoad;

    [SerializeField]
    Animator _extraAnimationToPlay;

    [SerializeField]
    string _extraTrigger;

    [SerializeField]
    SaveController _saveController;

    bool _waitingToCooldown;

    bool _saved;

    [SerializeField]
    AudioSource _clickSound;

    public void OnPointerClick(PointerEventData evntData) 
    {
        // Set only on the non-loading path, so scene-loading colliders have no cooldown.
        if(_waitingToCooldown) 
        {
            return;
        }

        if(_clickSound) 
        {
            _clickSound.Play();
        }

        _camera.MoveCamera(_trigger);
        _dialogueController.ClearDialogue();

        if(_extraAnimationToPlay)
        {
            _extraAnimationToPlay.SetTrigger(_extraTrigger);
        }


        if(_shouldLoadNextScene) 
        {
            if(_saveController != null && !_saved) 
            {
                _saveController.Save();
                // _saved limits saving to once per collider instance.
                _saved = true;
            }
            StartCoroutine(LoadSceneRoutine());
        }
        else 
        {
            _waitingToCooldown = true;
            StartCoroutine(WaitForCooldown());
        }
    }

    private void OnMouseEnter() 
    {
       _camera.ActivateClickableCursor();
    }

    private void OnMouseExit() 
    {
        _camera.ActivateNormalCursor();
    }

    IEnumerator LoadSceneRoutine() 
    {
        yield return new WaitForSeconds(0.7f);

        SceneManager.LoadScene(_sceneToLoad);
    }

    IEnumerator WaitForCooldown() 
    {
        yield return new WaitForSeconds(1f);

        _waitingToCooldown = false;
    }
}
