/*
 * Plays a dissolve by animating the material's "_Level" float from 0 to 1 (away) or from 1 to 0
 * (in), over about 1/_timeSpeed seconds; a speed of 2 takes half a second. StartDissolve, which
 * can install a fresh DissolveMat copy, sets _dissolve. Update consumes it once, stops any running
 * routine and picks the direction from _dissolveAway, which a finished dissolve-away sets false
 * and a dissolve-in sets true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayDissolveMat : MonoBehaviour
{
	[SerializeField]
	private Renderer _renderer;
	[SerializeField]
	private float _timeSpeed = 1f;
	[SerializeField]
	public bool _dissolveAway = true;
	[SerializeField]
	public bool _dissolve = false;
	[SerializeField]
	private bool _grabRendererOnAwake = true;
	[SerializeField]
	private List<Collider2D> _objectsToActivateAfterDissolved;
	[SerializeField]
	private string _swapBackMatName;


	private void Awake()
	{
		if(_grabRendererOnAwake)
		{
			_renderer = GetComponent<Renderer>();
		}
	}


	/// <summary>
	/// With _grabRendererOnAwake off, the material's existing _Level is left unchanged.
	/// </summary>
	void Start()
	{
		if(!_grabRendererOnAwake)
		{
			return;
		}
	
		if(_dissolveAway)
		{
			_renderer.material.SetFloat("_Level", 0f);
		}
		else
		{
			_renderer.material.SetFloat("_Level", 1f);
		}
	}


	void Update()
    {
        if(_dissolve)
		{
			StopAllCoroutines();
			_renderer = GetComponent<Renderer>();

			if(_dissolveAway)
			{
				// Colliders go off before dissolving away and come back only after a dissolve-in
				// finishes.
				foreach(Collider2D col in _objectsToActivateAfterDissolved)
				{
					col.enabled = false;
				}
				StartCoroutine(DissolveAwayRoutine());
			}
			else
			{
				StartCoroutine(DissolveInRoutine());
				_dissolveAway = true;
			}
			_dissolve = false;
		}	
    }


	private IEnumerator DissolveAwayRoutine()
	{
		float timer = 0f;

		while(timer < 1f)
		{
			timer += Time.deltaTime * _timeSpeed;
			float level = Mathf.Lerp(0f, 1f, timer);
			_renderer.material.SetFloat("_Level", level);
			yield return null;
		}

		_dissolveAway = false;
	}


	private IEnumerator DissolveInRoutine()
	{
		float timer = 1f;
		while(timer > 0f)
		{
			timer -= Time.deltaTime * _timeSpeed;
			_renderer.material.SetFloat("_Level", timer);
			yield return null;
		}

		_dissolveAway = true;

		foreach(Collider2D col in _objectsToActivateAfterDissolved)
		{
			col.enabled = true;
		}

		// The material named in StartDissolve is restored after dissolving in; with no name given,
		// the dissolve material stays.
		if(!string.IsNullOrEmpty(_swapBackMatName))
		{
			_renderer.material = Instantiate(Resources.Load(_swapBackMatName) as Material);
		}
	}


	public void StartDissolve(bool swapMat = false, string swapBackMat = "")
	{
		_renderer = GetComponent<Renderer>();
		if(swapMat)
		{
			_renderer.material = Instantiate(Resources.Load("DissolveMat") as Material);
			_swapBackMatName = swapBackMat;
		}
		_dissolve = true;
	}
}
