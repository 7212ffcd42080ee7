/*
 * Counts the listed atom objects inside this trigger and, if six are still inside one second after
 * the sixth arrives, switches the scene to its won state. It also tallies the screws reported by
 * OvenScrew and shows the navigation arrow when the count reaches five.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OvenWinCollider : MonoBehaviour
{
    [SerializeField]
    private List<GameObject> _atoms;

    [SerializeField]
    private GameObject _8to9navigation;

    [SerializeField]
    private GameObject _knobController;
    
    [SerializeField]
    private GameObject _lid;

    [SerializeField]
    private GameObject _navigationArrow;

    [SerializeField]
    private OvenKnob _arrow1;

    [SerializeField]
    private OvenKnob _arrow2;

    [SerializeField]
    private AudioSource _ceramic;
    
    private int _currentCount = 0;

    private int _currentScrewsIn = 0;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (_atoms.Contains(other.gameObject))
        {
            _currentCount++;

            if (_currentCount == 6)
            {
                StartCoroutine(WinRoutine());
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (_atoms.Contains(other.gameObject))
        {
            // Decrementing on exit keeps the count equal to the atoms inside right now, which
            // WinRoutine rechecks after its wait.
            _currentCount--;
        }
    }

    public void UpdateScrews()
    {
        _currentScrewsIn++;
        // The == test fires once, on the fifth call; a sixth call makes the count 6 and does
        // nothing.
        if (_currentScrewsIn == 5)
        {
            _navigationArrow.SetActive(true);
        }
    }

    private IEnumerator WinRoutine()
    {
        yield return new WaitForSeconds(1);
        // If an atom slips out during the wait the win is skipped; when the count climbs back to
        // six, a new routine starts.
        if (_currentCount == 6)
        {
            _8to9navigation.SetActive(false);
            _knobController.SetActive(true);
            _lid.SetActive(true);

            _navigationArrow.SetActive(false);
            _arrow1.enabled = false;
            _arrow2.enabled = false;

            _ceramic.Play();
        }
        
    }
}
