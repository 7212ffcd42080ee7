/*
 * Starts a second, spooky track and fades it from its current volume to a set level, or back to
 * zero, through MusicSingleton's shared fade routine.
 */
using UnityEngine;

public class MusicFader : MonoBehaviour
{
    [SerializeField]
    private AudioSource _spookyMusic;
    [SerializeField]
    private float _spookyVolume = 1f;
    [SerializeField]
    private float _fadeSpeed = 1f;

    public void FadeToSpooky()
    {
        // Stopping first keeps a fade left running from an earlier call from fighting this one
        // over the same volume.
        StopAllCoroutines();
        _spookyMusic.Play();
        StartCoroutine(MusicSingleton.FadeRoutine(_spookyMusic, _spookyVolume, _fadeSpeed));
    }

    public void FadeBackToNormal()
    {
        StopAllCoroutines();
        StartCoroutine(MusicSingleton.FadeRoutine(_spookyMusic, 0f, _fadeSpeed));
    }
}
