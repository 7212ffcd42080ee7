/*
 * Lets a screw be clicked in once: the first click hides its loose sprite, shows the final screw,
 * marks it screwed in, reports to OvenWinCollider's screw count and plays a sound.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class OvenScrew : MonoBehaviour, IPointerClickHandler
{
    [SerializeField]
    private SpriteRenderer _sr;

    [SerializeField]
    private GameObject _finalScrew;

    [SerializeField]
    private OvenWinCollider _controller;

    [SerializeField]
    private AudioSource _noise;

    public bool screwedIn;

    public void OnPointerClick(PointerEventData evntData)
    {
        if (!screwedIn)
        {
            _sr.enabled = false;
            _finalScrew.SetActive(true);
            screwedIn = true;
            _controller.UpdateScrews();
            _noise.Play();
        }

    }
}
