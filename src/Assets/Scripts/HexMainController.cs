/*
 * After each release, checks whether every piece sits on its expected base. The first time all of
 * them do, it fires the stair trigger, or, if there is no stair animator, notifies the intro
 * controller. _solved makes that happen only once.
 */
using System.Collections.Generic;
using UnityEngine;

public class HexMainController : MonoBehaviour
{
    [SerializeField]
    private List<HexPuzzlePiece> _pieces;

    [SerializeField]
    private Animator _stairAnim;

    [SerializeField]
    private IntroController _introController; 

    public int currentPiecesHeld = 0;
    private bool _solved; 
    
    public void AlterPiecesHeld()
    {
        if (_solved)
        {
            return;
        }
        
        int pieceMisplaced = 0;
    
        // A single misplaced piece blocks the solve, and accepted-but-incorrect bases do not count
        // as correct here.
        foreach(HexPuzzlePiece hexPiece in _pieces)
        {
            if (!hexPiece.CheckIfInCorrectSpot())
            {
                pieceMisplaced = 1;
            }
        }   
        
        if (pieceMisplaced == 0)
        {
            _solved = true;
            if (_stairAnim != null)
            {
                _stairAnim.SetTrigger("LowerStairs");
            } else if (_introController != null) 
            {
                _introController.HexPuzzleSolved();
            }
        }
    }
}
