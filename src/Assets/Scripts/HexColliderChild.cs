/*
 * Sits on a hex piece, tracks every base trigger it overlaps, and answers which snap position, if
 * any, the piece should move to.
 */
using System.Collections.Generic;
using UnityEngine;

public class HexColliderChild : MonoBehaviour
{
    [SerializeField]
    private HexBaseDetector _expectedBase;

    [SerializeField]
    private List<HexBaseDetector> _incorrectButOkBases; 

    private List<HexBaseDetector> _basesCollidedWith = new List<HexBaseDetector>();

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.GetComponent<HexBaseDetector>() != null)
        {
            _basesCollidedWith.Add(other.GetComponent<HexBaseDetector>());
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.GetComponent<HexBaseDetector>() != null)
        {
            _basesCollidedWith.Remove(other.GetComponent<HexBaseDetector>());
        }
    }

    /// <summary>
    /// Returns Vector3.zero when the expected base is not overlapped, and callers compare the
    /// result against zero.
    /// </summary>
    public Vector3 CheckIfInCorrectSpot()
    {
        if (_basesCollidedWith.Contains(_expectedBase))
        {
            return _expectedBase.placedPosition;
        }
        return Vector3.zero;
    }

    public Vector3 CheckIfInIncorrectButValidSpot()
    {
        // Returns the first overlapped base, in order of entry, that is also in the accepted list.
        // If A and then B are entered and both are accepted, A's position wins.
        foreach (HexBaseDetector hexDetector in _basesCollidedWith)
        {
            if (_incorrectButOkBases.Contains(hexDetector))
            {
                return hexDetector.placedPosition;
            }
        }
        
        return Vector3.zero;
    }
}
