/*
 * Every physics step pushes each atom with an impulse in the current direction, and UpdateIndex
 * moves through four directions.
 */
using System.Collections.Generic;
using UnityEngine;

public class OvenAtomPuzzle : MonoBehaviour
{
    [SerializeField]
    private List<Rigidbody2D> _atoms;

    [SerializeField]
    private List<Vector2> _directions;

    private int _currentIndex = 0;

    void FixedUpdate()
    {
        foreach (Rigidbody2D rb in _atoms)
        {
            // An impulse is applied on every FixedUpdate, so the atoms keep gaining speed along
            // 0.2 times the chosen vector.
            rb.AddForce(_directions[_currentIndex] * 0.2f, 
                ForceMode2D.Impulse);
        }
    }

    public void UpdateIndex(bool forward)
    {
        // The index wraps within 0 to 3: forward from 3 goes to 0 and backward from 0 goes to 3,
        // so _directions needs four entries.
        if (forward && _currentIndex != 3)
        {
            _currentIndex++;
        } else if (forward && _currentIndex == 3)
        {
            _currentIndex = 0;
        } else if (!forward && _currentIndex != 0)
        {
            _currentIndex--;
        } else if (!forward && _currentIndex == 0)
        {
            _currentIndex = 3;
        }
    }
}
