/*
 * The UI Text counterpart of PlayDissolveMat, animating "_Level" on the text's material. Unlike
 * PlayDissolveMat, _dissolveAway is only ever set to true here. The dissolve-in branch therefore
 * runs only when the field is serialized as false, and then only until one dissolve-in completes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayDissolveMatText : MonoBehaviour
{
    [SerializeField]
	private Text _text;
	[SerializeField]
	private float _timeSpeed = 1f;
	[SerializeField]
	private bool _dissolveAway = true;
	[SerializeField]
	public bool _dissolve = false;
	[SerializeField]
	private List<Collider2D> _objectsToActivateAfterDissolved;
	[SerializeField]
	private string _swapBackMatName;

	
	void Start()
	{
		if(_dissolveAway)
		{
			_text.material.SetFloat("_Level", 0f);
		}
		else
		{
			_text.material.SetFloat("_Level", 1f);
		}
	}


	void Update()
    {
        if(_dissolve)
		{
			StopAllCoroutines();
			// Because a new instance is made on each trigger, the dissolve starts from the asset's
			// own _Level value, not from the value Start set.
			_text.material = Instantiate(Resources.Load("DissolveMat") as Material);

			if(_dissolveAway)
			{
				foreach(Collider2D col in _objectsToActivateAfterDissolved)
				{
					col.enabled = false;
				}
				StartCoroutine(DissolveAwayRoutine());
			}
			else
			{
				StartCoroutine(DissolveInRoutine());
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
			_text.material.SetFloat("_Level", level);
			yield return null;
		}
	}


	private IEnumerator DissolveInRoutine()
	{
		float timer = 1f;
		while(timer > 0f)
		{
			timer -= Time.deltaTime * _timeSpeed;
			_text.material.SetFloat("_Level", timer);
			yield return null;
		}

		foreach(Collider2D col in _objectsToActivateAfterDissolved)
		{
			col.enabled = true;
		}

		_dissolveAway = true;

		if(!string.IsNullOrEmpty(_swapBackMatName))
		{
			_text.material = Instantiate(Resources.Load(_swapBackMatName) as Material);
		}
	}


	/// <summary>
	/// swapBackMat records a material that is loaded and restored after the next dissolve-in
	/// finishes.
	/// </summary>
	public void StartDissolve(bool swapMat = false, string swapBackMat = "")
	{
		if(swapMat)
		{
			_text.material = Instantiate(Resources.Load("DissolveMat") as Material);
			_swapBackMatName = swapBackMat;
		}
		_dissolve = true;
	}
}
