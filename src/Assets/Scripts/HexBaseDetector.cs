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
        placedPosition = this.transform.GetChild(0).position;
    }

    public bool CheckIfHoldingCorrectPiece()
    {
        return _currentHexPiece == _expectedHexPiece;
    }
}
