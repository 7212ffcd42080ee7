/*
 * On a pointer click, plays the optional sound and fires the Animator trigger named by _trigger.
 * Further clicks are then ignored for two seconds, until a coroutine clears the cooldown flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class PlayAnimation : MonoBehaviour, IPointerClickHandler
{
    [SerializeField] private Animator _animator;
    [SerializeField] private string _trigger;
    [SerializeField] private AudioSource _audioSource;


    bool _waitingForCooldown;

    public void OnPointerClick(PointerEventData evntData)
    {
        if (_waitingForCooldown)
        {
            return;
        }

        // A missing audio source only skips the sound; the animation still fires.
        if(_audioSource)
            _audioSource.Play();

        _animator.SetTrigger(_trigger);
        _waitingForCooldown = true;
        StartCoroutine(CooldownRoutine());
    }

    private IEnumerator CooldownRoutine()
    {
        yield return new WaitForSeconds(2);
        _waitingForCooldown = false;
    }
}
