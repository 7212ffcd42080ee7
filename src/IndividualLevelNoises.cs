/*
 * On Awake, scales each listed AudioSource's volume by the MusicSingleton's current noise level;
 * for example, 0.8 × 0.5 gives 0.4. If no MusicSingleton is found, the volumes stay as set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class IndividualLevelNoises : MonoBehaviour
{
	[SerializeField]
	private MusicSingleton _musicSingleton;
    [SerializeField]
	private List<AudioSource> _audioSources;


    void Awake()
    {
		_musicSingleton = FindObjectOfType<MusicSingleton>();
		if(_musicSingleton != null)
		{
			foreach(AudioSource audio in _audioSources)
			{
				audio.volume *= _musicSingleton.GetCurrentNoiseLevel();
			}
		}
	}
}
