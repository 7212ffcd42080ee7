/*
 * Records which PuzzlePiece occupies a slot and reports changes to the BoxPuzzleController. A new
 * piece adds one to the count, and a pickup subtracts one only if a piece was held. The slot's
 * collider is solid while occupied and a trigger otherwise.
 */
using UnityEngine;

public class SlotCollider : MonoBehaviour
{
    public PuzzlePiece pieceInSlot;
    [SerializeField] private Collider2D _coll;
    [SerializeField] private BoxPuzzleController _controller;

    public void PiecePlacedInSlot(PuzzlePiece piece)
    {
        _coll.isTrigger = false;

        if(pieceInSlot != piece)
        {
            pieceInSlot = piece;
            _controller.PieceAltered(true);
        }
    }

    public void PiecePickedUpFromSlot()
    {
        if (pieceInSlot != null)
        {
            _controller.PieceAltered(false);
        }

        _coll.isTrigger = true;
        pieceInSlot = null;
    }

    public void AddTriggerToCollider()
    {
        _coll.isTrigger = true;
    }

    public PuzzlePiece GetHeldPiece()
    {
        return pieceInSlot;
    }
}
