/*
 * A slot for a hex piece that remembers which piece's collider child is inside its trigger, and
 * exposes a snap position taken from its first child.
 */
using UnityEngine;

public class HexBaseDetector : MonoBehaviour
{
    [SerializeField]
    private HexPuzzlePiece _expectedHexPiece;

    [SerializeField]
    private bool _incorrectButOk;

    private HexPuzzlePiece _currentHexPiece;

    public Vector3 placedPosition;

    private void Start()
    {
        // The snap point is read once at Start, so the first child must exist by then.
        placedPosition = this.transform.GetChild(0).position;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.GetComponent<HexColliderChild>() != null)
        {
            // The last piece to enter replaces any earlier one.
            _currentHexPiece = other.GetComponentInParent<HexPuzzlePiece>();
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        // The slot is cleared only when the recorded piece leaves, so another piece passing out
        // does not erase it.
        if (other.GetComponent<HexColliderChild>() != null && other.GetComponentInParent<HexPuzzlePiece>() == _currentHexPiece)
        {
            _currentHexPiece = null;
        }
    }

    public bool CheckIfHoldingCorrectPiece()
    {
        return _currentHexPiece == _expectedHexPiece;
    }
}
