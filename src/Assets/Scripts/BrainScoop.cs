/*
 * Each click plays the next animation trigger. Half a second later the coroutine plays the water
 * sound, swaps the brain sprite and activates the matching chunk. The click collider is disabled
 * for each scoop and re-enabled when that chunk is released, so scoops happen one at a time. After
 * the fourth scoop, allScoopsTaken locks the scoop and the bowl moves its click collider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;


public class BrainScoop : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField]
    private Animator _animator;

    [SerializeField]
    private List<Sprite> _brainImages;

    [SerializeField]
    private SpriteRenderer _sr;

    [SerializeField]
    private Collider2D _clickCollider;

    [SerializeField]
    private List<BrainChunks> _brainChunks;

    [SerializeField]
    private List<string> _animationTriggers;

    private int currentIndex = 0;

    public bool allScoopsTaken = false;

    [SerializeField]
    private BrainDetectorController _controller;

    [SerializeField]
    private AudioSource _waterSound; 

    public void OnPointerUp(PointerEventData eventData)
    {
        
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (allScoopsTaken)
        {
            return;
        }
        
        // currentIndex advances only in the coroutine, so the collider is disabled to block a
        // second click from reusing the same index. Each list must hold at least four entries.
        _animator.SetTrigger(_animationTriggers[currentIndex]);
        StartCoroutine(SwapBrainImageOnDelay());
        _clickCollider.enabled = false;
    }

    IEnumerator SwapBrainImageOnDelay()
    {
        yield return new WaitForSeconds(0.5f);
        _waterSound.Play();
        _sr.sprite = _brainImages[currentIndex];
        _brainChunks[currentIndex].Activate();
        currentIndex++;

        // The count is fixed at four, so the lists are read at indices 0 to 3.
        if (currentIndex == 4)
        {
            allScoopsTaken = true;
            _controller.MoveClickColliderForward();
        }
    }

    public void ActivateCollider()
    {
        // After the last scoop, releasing a chunk no longer re-enables scooping.
        if (!allScoopsTaken)
        {
            _clickCollider.enabled = true;
        }
    }
}
