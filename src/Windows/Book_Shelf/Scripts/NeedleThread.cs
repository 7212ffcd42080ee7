/*
 * Keeps a line renderer's current end point on the needle every frame; AddPoint pins that end at a
 * given position and moves on to a new end.
 */
using UnityEngine;

public class NeedleThread : MonoBehaviour
{
    [SerializeField]
    private LineRenderer _lineRenderer;

    [SerializeField]
    private Transform _needleToFollow;

    private int _pointIndex;

    private void Update()
    {
        _lineRenderer.SetPosition(_pointIndex, _needleToFollow.position);
    }

    public void AddPoint(Vector3 position)
    {
        // The count grows before the index advances, so the new last point is the one Update keeps
        // moving.
        _lineRenderer.positionCount++;
        _lineRenderer.SetPosition(_pointIndex, position);
        _pointIndex++;
    }
}
