/*
 * On pointer release, disables its own 2D collider, starts a dissolve with a fresh dissolve
 * material on each computer piece and text, and one second later activates the objects to dissolve
 * in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class TinyComputerClick : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
    [SerializeField]
	private List<GameObject> _computerPieces;
	[SerializeField]
	private List<GameObject> _objectsToDissolveIn;
	[SerializeField]
	private List<PlayDissolveMatText> _texts;


	public void OnPointerUp(PointerEventData evntData)
	{
		GetComponent<Collider2D>().enabled = false;
		foreach(GameObject go in _computerPieces)
		{
			go.GetComponent<PlayDissolveMat>().StartDissolve(true);
		}
		foreach(PlayDissolveMatText text in _texts)
		{
			text.StartDissolve(true);
		}

		StartCoroutine(DissolveInRoutine());
	}


	/// <summary>
	/// Empty, but Unity's event system sends OnPointerUp only to the object that took the
	/// pointer-down, so this handler has to exist.
	/// </summary>
	public void OnPointerDown(PointerEventData evntData)
	{
	
	}


	private IEnumerator DissolveInRoutine()
	{
		yield return new WaitForSeconds(1f);
		foreach(GameObject go in _objectsToDissolveIn)
		{
			go.SetActive(true);
		}
	}
}
