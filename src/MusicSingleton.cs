/*
 * Holds the main music source and a noise level, and fades the main music out or back to its
 * normal volume. Its static fade routine is also driven by MusicFader for the spooky track. Each
 * fade first stops any earlier one.
 */
using System.Collections;
using UnityEngine;

public class MusicSingleton : MonoBehaviour
{
    [SerializeField]
    private AudioSource _music;
    [SerializeField]
    private float _noiseLevel = 1f;
    [SerializeField]
    private float _normalVolume = 1f;
    [SerializeField]
    private float _fadeSpeed = 1f;

    public float GetCurrentNoiseLevel()
    {
        return _noiseLevel;
    }

    public void FadeToSpooky()
    {
        StopAllCoroutines();
        StartCoroutine(FadeRoutine(_music, 0f, _fadeSpeed));
    }

    public void FadeBackToNormal()
    {
        StopAllCoroutines();
        StartCoroutine(FadeRoutine(_music, _normalVolume, _fadeSpeed));
    }

    public static IEnumerator FadeRoutine(AudioSource audio, float targetVolume, float speed)
    {
        float startVolume = audio.volume;
        float timer = 0f;
        // The timer runs from 0 to 1 at speed per second, so a fade lasts 1/speed seconds: at
        // speed 2 and 60 frames a second it ends after 30 frames. Lerp clamps, so the last step
        // lands exactly on the target. Starting from the current volume lets a new fade pick up
        // where a stopped one left off.
        while(timer < 1f)
        {
            timer += Time.deltaTime * speed;
            audio.volume = Mathf.Lerp(startVolume, targetVolume, timer);
            yield return null;
        }
    }
}
