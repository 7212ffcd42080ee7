/*
 * Any 2D trigger contact from an object carrying an AbstractPiece tells that piece to TurnToCube.
 */
using UnityEngine;

public class AbstractChanger : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.GetComponent<AbstractPiece>() != null)
        {
            other.GetComponent<AbstractPiece>().TurnToCube();
        }
    }
}
