/*
 * Runs the sewing sequence stage by stage as the needle's trigger meets each stage's front
 * collider and then its back collider. A front hit sends the needle toward that stage's position
 * through NeedleMove, shows both covers and turns the border on half a second later. A back hit
 * adds a thread point through NeedleThread, hides the border and covers, sends the needle to the
 * next position and enables the next front collider one second later. The back hit at index 3
 * finishes instead, with the win sound and swapping the sewn object sets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NeedleEndCollider : MonoBehaviour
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
    private List<GameObject> _borderColliders;

    [SerializeField]
    private List<Vector3> _desiredPositions;

    [SerializeField]
    private NeedleMove _needle;

    [SerializeField]
    private NeedleThread _thread;

    [SerializeField]
    private List<GameObject> _objectsToDeleteWhenSewn;

    [SerializeField]
    private List<GameObject> _objectsToActivateWhenSewn;

    private int _currentIndex;

    [SerializeField]
    private AudioSource _wetNoise;

    [SerializeField]
    private AudioSource _winNoise;

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Only the current stage's colliders are compared, so hits on other stages are ignored;
        // each list read here needs at least four entries, because index 3 is reached.
        if (other == _detectionCollidersFront[_currentIndex])
        {
            // border collider enable
            StartCoroutine(WaitToActivate(_borderColliders[_currentIndex]));

            // needle move
            _needle.StartInHole(_desiredPositions[_currentIndex]);

            // front part enable
            _needleCoversFront[_currentIndex].enabled = true;
            _needleCoversBack[_currentIndex].enabled = true;
        }
        else if (other == _detectionCollidersBack[_currentIndex])
        {
            // Index 3 is the last stage: its back hit finishes the sewing and leaves _currentIndex
            // at 3.
            if (_currentIndex == 3)
            {
                _winNoise.Play();

                foreach (var objectToDelete in _objectsToDeleteWhenSewn)
                {
                    objectToDelete.SetActive(false);
                }

                foreach (var objectToActivate in _objectsToActivateWhenSewn)
                {
                    objectToActivate.SetActive(true);
                }
            }
            else
            {
                // thread
                _wetNoise.Play();
                // The thread point is anchored at this stage's back cover before the index
                // advances.
                _thread.AddPoint(_needleCoversBack[_currentIndex].transform.position);

                // border collider disable
                _borderColliders[_currentIndex].SetActive(false);

                // needle move
                _needle.StartInHole(_desiredPositions[_currentIndex + 1], 1.5f);

                // activate next
                StartCoroutine(WaitToActivate(_detectionCollidersFront[_currentIndex + 1]));

                // front part
                _needleCoversFront[_currentIndex].enabled = false;
                _needleCoversBack[_currentIndex].enabled = false;

                // Advancing after the back hit means each stage is front then back, in order from
                // 0 to 3.
                _currentIndex++;
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
    }

    private IEnumerator WaitToActivate(GameObject _obj)
    {
        yield return new WaitForSeconds(0.5f);
        _obj.SetActive(true);
    }

    /// <summary>
    /// The collider overload waits a full second, twice the half second used for border objects.
    /// </summary>
    private IEnumerator WaitToActivate(Collider2D _coll)
    {
        yield return new WaitForSeconds(1);
        _coll.enabled = true;
    }
}
