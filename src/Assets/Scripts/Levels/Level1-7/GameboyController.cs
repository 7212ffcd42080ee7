/*
 * Runs a bead puzzle over four screens. While a button is pressed in, each physics step gives
 * every bead of the current screen an impulse of 0.2 × that button's direction. Beads landing in a
 * winning slot leave the pushed list. When the list empties on screens 0 to 2, the next slots and
 * beads switch on, the button is raised, and pushing stops until the new beads have appeared or a
 * button is pressed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameboyController : MonoBehaviour
{

	[SerializeField]
	private List<GameboyButtonPress> _gameboys;
	[SerializeField]
	private List<Rigidbody2D> _beads3;
	[SerializeField]
	private List<Rigidbody2D> _beads2;
	[SerializeField]
	private List<Rigidbody2D> _beads1;
	[SerializeField]
	private List<Rigidbody2D> _beads0;
	/// <summary>
	/// Refers to the current screen's list itself, so a removal also shrinks that _beadsN list.
	/// </summary>
	[SerializeField]
	private List<Rigidbody2D> _beads;
	[SerializeField]
	private GameObject _bead1Parent;
	[SerializeField]
	private GameObject _bead2Parent;
	[SerializeField]
	private GameObject _bead3Parent;
	[SerializeField]
	private GameObject _slots0;
	[SerializeField]
	private GameObject _slots1;
	[SerializeField]
	private GameObject _slots2;
	[SerializeField]
	private GameObject _slots3;

	private GameboyButtonPress _currentButtonPressed;
	private bool _addForce = false;

	private int _screenIndex = 0;

	void Start()
    {
		_beads = _beads0;
		
	}

	private void FixedUpdate()
	{
		if(_addForce)
		{
			foreach(Rigidbody2D rb in _beads)
			{
				rb.AddForce(_currentButtonPressed.direction * 0.2f, ForceMode2D.Impulse);
			}
		}
	}


	/// <summary>
	/// removeForces is true when the current button pops back out. Otherwise any other pressed-in
	/// button is raised, so only one button pushes at a time.
	/// </summary>
	public void ButtonPressed(int index, bool removeForces)
	{
		if(removeForces)
		{
			_addForce = false;
			_currentButtonPressed = null;
		}
		else
		{
			if(_currentButtonPressed)
			{
				if(_currentButtonPressed != _gameboys[index])
					_currentButtonPressed.RaiseButton();
			}

			_currentButtonPressed = _gameboys[index];
				
			if(!_addForce)
			{
				_addForce = true;
			}
		} 
	}


	/// <summary>
	/// The landed bead gets gravity scale 1 and receives no more pushes. Emptying screen 3's list
	/// changes nothing.
	/// </summary>
	public void RemoveBeadFromPhysics(GameObject bead)
	{
		var rb = bead.GetComponent<Rigidbody2D>();
		rb.gravityScale = 1f;
		_beads.Remove(rb);
		if(_beads.Count == 0)
		{
			if(_screenIndex == 2)
			{
				_screenIndex = 3;
				_beads = _beads3;
				_slots2.SetActive(false);
				_slots3.SetActive(true);
				_bead3Parent.SetActive(true);
				if(_currentButtonPressed)
					_currentButtonPressed.RaiseButton();
				_currentButtonPressed = null;
				_addForce = false;
				StartCoroutine(TurnBeadsOn(_beads3));
			}	
			else if(_screenIndex == 1)
			{
				_screenIndex = 2;
				_beads = _beads2;
				_slots1.SetActive(false);
				_slots2.SetActive(true);
				_bead2Parent.SetActive(true);
				if(_currentButtonPressed)
					_currentButtonPressed.RaiseButton();
				_currentButtonPressed = null;
				_addForce = false;
				StartCoroutine(TurnBeadsOn(_beads2));
			}	
			else if(_screenIndex == 0)
			{
				_screenIndex = 1;
				_beads = _beads1;
				_slots0.SetActive(false);
				_slots1.SetActive(true);
				_bead1Parent.SetActive(true);
				if(_currentButtonPressed)
					_currentButtonPressed.RaiseButton();
				_currentButtonPressed = null;
				_addForce = false;
				StartCoroutine(TurnBeadsOn(_beads1));
			}	
		}
	}


	/// <summary>
	/// Beads appear one every 0.05 s, so ten take about half a second. Pushing resumes only if a
	/// button was pressed in the meantime.
	/// </summary>
	private IEnumerator TurnBeadsOn(List<Rigidbody2D> beads)
	{
		foreach(Rigidbody2D rb in beads)
		{
			rb.gameObject.SetActive(true);
			yield return new WaitForSeconds(0.05f);
		}
		_addForce = _currentButtonPressed != null;
	}
}
