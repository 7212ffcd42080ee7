/*
 * A brain chunk that follows the cursor while held. On release it moves under the configured
 * parent, gets gravity, and re-enables the scoop's click collider so the next scoop can be taken.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BrainChunks : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField]
    private Rigidbody2D _rb;

    [SerializeField]
    private Collider2D _collider;

    [SerializeField]
    private BrainDetectorController _controller;

    [SerializeField]
    private BrainScoop _scoop; 

    private bool _dragging = false;

    [SerializeField]
    private Transform _parentTransform;

    private bool _removedFromSpoon = true; 

    void FixedUpdate()
    {
        if (_dragging)
        {
            Vector2 coords = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The chunk is centered on the cursor with no grab offset, and z is pinned to 0.
            _rb.MovePosition(new Vector3(coords.x, coords.y, 0f));
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        _scoop.ActivateCollider();
        this.transform.parent = _parentTransform;
        _dragging = false;
        // A gravity scale of 0.5 lets a released chunk fall, for example into the bowl's trigger.
        _rb.gravityScale = 0.5f;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        _dragging = true;
    }

    /// <summary>
    /// BrainScoop calls this after its scoop delay, and it makes the chunk clickable by enabling
    /// its collider.
    /// </summary>
    public void Activate()
    {
        _collider.enabled = true;
        _removedFromSpoon = true; 
    }
}
