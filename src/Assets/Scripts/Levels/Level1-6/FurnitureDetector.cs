/*
 * Flags furniture dropped on the wrong surface and pulls it back to where its parent started. A
 * floor item touching "WallCollider" or a wall item touching "FloorCollider" tints the parent's
 * sprite and marks the spot bad, and leaving that collider undoes both. On release FurnitureDrag
 * calls HandleStatus, which arms the return only for a bad spot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FurnitureDetector : MonoBehaviour
{
	[SerializeField]
	private AudioSource _snapAudio;
    [SerializeField]
	private Color _fadedColor;
	[SerializeField]
	private bool _isWallItem = false;

	private Vector3 _originalPosition;
	private Vector3 _droppedSpot;
	private bool _sendBackToOriginalSpot = false;
	private bool _inBadLocation = false;
	private GameObject closestCollider;



	private void Start()
	{
		_originalPosition = transform.parent.localPosition;
	}


	private void Update()
	{
		if(_sendBackToOriginalSpot)
		{
			StartCoroutine(MoveToDesiredLocation(3f));
		}
	}


	/// <summary>
	/// Stopping pending returns first means a drop made during a return restarts the timing, based
	/// on the status of the new spot.
	/// </summary>
	public void HandleStatus()
	{
		StopAllCoroutines();
		_sendBackToOriginalSpot = _inBadLocation;
	}


	/// <summary>
	/// Makes one lerp step home, covering 4 × deltaTime of the gap (about 7% per frame at 60 fps),
	/// and clears the tint. Update starts one of these every frame while armed, and the first one's
	/// three-second wait ends the return by clearing the flag and stopping them all.
	/// </summary>
	private IEnumerator MoveToDesiredLocation(float time)
	{
		transform.parent.localPosition = Vector3.Lerp(transform.parent.localPosition, _originalPosition, 4 * Time.deltaTime);
		GetComponentInParent<SpriteRenderer>().color = Color.white;
		yield return new WaitForSeconds(time);
		_sendBackToOriginalSpot = false;
		StopAllCoroutines();
	}


	private void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.name == "WallCollider" && !_isWallItem)
		{
			GetComponentInParent<SpriteRenderer>().color = _fadedColor;
			_inBadLocation = true;
		}
		else if(other.gameObject.name == "FloorCollider" && _isWallItem)
		{
			GetComponentInParent<SpriteRenderer>().color = _fadedColor;
			_inBadLocation = true;
		}
	}

	
	private void OnTriggerExit2D(Collider2D other)
	{
		if(other.gameObject.name == "WallCollider" && !_isWallItem)
		{
			GetComponentInParent<SpriteRenderer>().color = Color.white;
			_inBadLocation = false;
		}
		else if(other.gameObject.name == "FloorCollider" && _isWallItem)
		{
			GetComponentInParent<SpriteRenderer>().color = Color.white;
			_inBadLocation = false;
		}
	}
}
