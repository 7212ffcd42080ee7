/*
 * Adds a thread point at each front needle cover in turn as the front detection colliders 0 to 3
 * are entered in order, and ignores any trigger after the fourth.
 */
using System.Collections.Generic;
using UnityEngine;

public class ThreadFollower : MonoBehaviour
{
    [SerializeField]
    private List<Collider2D> _detectionCollidersFront;

    [SerializeField]
    private List<Collider2D> _detectionCollidersBack;

    [SerializeField]
    private List<SpriteRenderer> _needleCoversFront;

    [SerializeField]
    private List<SpriteRenderer> _needleCoversBack;

    [SerializeField]
    private NeedleThread _thread;

    private int _currentIndex;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (_currentIndex == 4)
        {
            return;
        }

        // Only the current index's collider counts, so the points are added in order.
        if (other == _detectionCollidersFront[_currentIndex])
        {
            _thread.AddPoint(_needleCoversFront[_currentIndex].transform.position);
            _currentIndex++;
        }
    }
}
