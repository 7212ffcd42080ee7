/*
 * Sequences the intro's stages by dissolving one group of items out and the next group in.
 * BugPartConnected moves from the bug to the meal once every leg is solved, and AllBitesEaten
 * moves from the meal to the building once every meal clicker is finished. HexPuzzleSolved lowers
 * the building and, through a timed routine, switches to the computer. Outgoing items get
 * StartDissolve(true, ""), while incoming ones get "SlowWiggle" for sprites or "MellowWiggle" for
 * texts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IntroController : MonoBehaviour
{
    [SerializeField] List<PlayDissolveMat> _listOfBugParts;
    [SerializeField] List<PlayDissolveMatText> _bugText;
    [SerializeField] List<BugLegDrag> _bugLegs;
    [SerializeField] List<PlayDissolveMat> _listOfMealThings;
    [SerializeField] List<PlayDissolveMatText> _mealText;
    [SerializeField] List<GameObject> _mealColliders;
    [SerializeField] List<MealClick> _mealClicks;
    [SerializeField] List<PlayDissolveMat> _listOfBuildingParts;
    [SerializeField] List<PlayDissolveMatText> _buildingText;
    [SerializeField] List<GameObject> _objectsToActivate;
    [SerializeField] Animator _buildingAnim;
    [SerializeField] List<PlayDissolveMat> _computerPieces;
    [SerializeField] List<PlayDissolveMatText> _computerText;
    [SerializeField] List<GameObject> _computerObjectsToActivate;

    //  Legs
    public void BugPartConnected()
    {
        // Any unsolved leg stops the transition; with an empty leg list the transition runs on the
        // first call.
        bool legMissing = false;
        foreach (var item in _bugLegs)
        {
            if (!item.isSolved)
            {
                legMissing = true;
                break;
            }
        }
        if (!legMissing)
        {
            foreach (var item in _listOfBugParts)
            {
                item.StartDissolve(true, "");
            }
            foreach (var item in _bugText)
            {
                item.StartDissolve(true, "");
            }
            foreach (var item in _listOfMealThings)
            {
                item.StartDissolve(true, "SlowWiggle");
            }
            foreach (var item in _mealText)
            {
                item.StartDissolve(true, "MellowWiggle");
            }
            // The meal colliders are activated here, so the meal can only be clicked after the bug
            // stage ends.
            foreach (var item in _mealColliders)
            {
                item.SetActive(true);
            }
        }
    }

    public void AllBitesEaten()
    {
        // The same all-finished check as for the legs, made against each MealClick's allDeleted
        // flag.
        bool biteLeft = false;
        foreach (var item in _mealClicks)
        {
            if (!item.allDeleted)
            {
                biteLeft = true;
                break;
            }
        }
        if (!biteLeft)
        {
            foreach (var item in _listOfMealThings)
            {
                item.StartDissolve(true, "");
            }
            foreach (var item in _mealText)
            {
                item.StartDissolve(true, "");
            }
            foreach (var item in _objectsToActivate)
            {
                item.SetActive(true);
            }
            foreach (var item in _listOfBuildingParts)
            {
                item.StartDissolve(true, "SlowWiggle");
            }
            foreach (var item in _buildingText)
            {
                item.StartDissolve(true, "MellowWiggle");
            }
        }
    }

    public void HexPuzzleSolved()
    {
        _buildingAnim.SetTrigger("Lower");
        StartCoroutine(DissolveRoutine());
    }

    /// <summary>
    /// Waits 1.5 seconds after the building's Lower trigger, then dissolves the building and shows
    /// the computer objects. After 1.75 seconds more, it starts the computer pieces and deactivates
    /// the building parts.
    /// </summary>
    private IEnumerator DissolveRoutine()
    {
        yield return new WaitForSeconds(1.5f);
        foreach (var item in _listOfBuildingParts)
        {
            item.StartDissolve(true, "");
        }
        foreach (var item in _buildingText)
        {
            item.StartDissolve(true, "");
        }
        foreach (var item in _computerObjectsToActivate)
        {
            item.SetActive(true);
        }
        yield return new WaitForSeconds(1.75f);
        foreach (var item in _computerPieces)
        {
            item.StartDissolve(true, "SlowWiggle");
        }
        foreach (var item in _computerText)
        {
            item.StartDissolve(true, "MellowWiggle");
        }
        foreach (var item in _listOfBuildingParts)
        {
            item.gameObject.SetActive(false);
        }
    }
}
