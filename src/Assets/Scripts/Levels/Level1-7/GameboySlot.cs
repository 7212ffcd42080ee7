/*
 * Pairs of slots act as teleporters: a bead entering one is moved to its partner's position,
 * keeping its z. The partner records the bead so its own trigger does not send it back, and
 * forgets it when it leaves. A winning partner also hands the bead to the controller.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameboySlot : MonoBehaviour
{
    [SerializeField]
	private GameboySlot _otherSlot;
	[SerializeField]
	private bool _winningSlot;
	[SerializeField]
	private GameboyController _controller;

	private List<GameObject> _beadsInside = new List<GameObject>();

	private void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.name.Contains("gameBoiBead") && !_beadsInside.Contains(other.gameObject))
		{
			_otherSlot.SendBeadToSlot(other.gameObject);
		}
	}


	private void OnTriggerExit2D(Collider2D other)
	{
		_beadsInside.Remove(other.gameObject);
	}


	/// <summary>
	/// The duplicate check means the controller hears about each bead only once per stay.
	/// </summary>
	public void SendBeadToSlot(GameObject bead)
	{
		if(_beadsInside.Contains(bead))
		{
			return;
		}

		if(_winningSlot)
		{
			_controller.RemoveBeadFromPhysics(bead);
		}

		_beadsInside.Add(bead);
		bead.transform.position = new Vector3(transform.position.x, transform.position.y,
			bead.transform.position.z);
	}
}
