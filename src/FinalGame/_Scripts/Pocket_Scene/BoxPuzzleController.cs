/*
 * Counts the pieces seated in slots through PieceAltered calls from SlotCollider. When the count
 * reaches seven, it compares each slot's held piece with the entry of _expectedOrderOfPieces at
 * the same index, and a full match swaps the box sprite to unlocked. Once the puzzle is solved, a
 * pointer release shows the open box, destroys every expected piece and hides this object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class BoxPuzzleController : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
    [SerializeField] List<PuzzlePiece> _expectedOrderOfPieces;
    [SerializeField] List<SlotCollider> _slots;
    [SerializeField] SpriteRenderer _boxRenderer;
    [SerializeField] Sprite _unlockedSprite;
    [SerializeField] private GameObject _openBox;
    /// <summary>
    /// Starts at 1, so six placements reach seven (1 + 6 = 7).
    /// </summary>
    int _piecesInPlace = 1;
    bool _puzzleSolved;

    public void PieceAltered(bool increase)
    {
        if (increase)
            _piecesInPlace++;
        else
            _piecesInPlace--;

        if(_piecesInPlace == 7)
        {
            bool pieceMisplaced = false;
            // _expectedOrderOfPieces needs at least as many entries as _slots, since it is indexed
            // by slot.
            for(int i = 0; i < _slots.Count; i++)
            {
                if(_slots[i].GetHeldPiece() != _expectedOrderOfPieces[i])
                {
                    pieceMisplaced = true;
                }
            }
            if (!pieceMisplaced)
            {
                _puzzleSolved = true;
                _boxRenderer.sprite = _unlockedSprite;
                
            }        
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (_puzzleSolved)
        {
            _openBox.SetActive(true);
            foreach(var piece in _expectedOrderOfPieces)
            {
                Destroy(piece.gameObject);
            }
            gameObject.SetActive(false);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        
    }
}
