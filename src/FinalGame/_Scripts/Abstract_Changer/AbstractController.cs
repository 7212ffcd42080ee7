/*
 * Whenever a big piece changes, checks whether every listed AbstractPiece reports _isBigCube. If
 * all do, it fires the MoveJar animation trigger and sets _convertToTinyCube on each piece; one
 * small piece left means nothing happens.
 */
using System.Collections.Generic;
using UnityEngine;

public class AbstractController : MonoBehaviour
{
    [SerializeField] private List<AbstractPiece> _pieces;
    [SerializeField] Animator _animator;

    public void BigPieceAltered()
    {
        bool smallPieceLeft = false;
        foreach (var piece in _pieces)
        {
            if (!piece._isBigCube)
            {

                smallPieceLeft = true;
            }

        }

        if (!smallPieceLeft)
        {
            _animator.SetTrigger("MoveJar");
            foreach (var piece in _pieces)
            {
                piece._convertToTinyCube = true;
            }
        }
    }
}
