/*
 * A draggable piece that has three forms: abstract, big cube and tiny cube. Each form change swaps
 * the sprite and enables the matching collider. While the pointer is held, FixedUpdate moves the
 * rigidbody to the cursor, and the box-edge collider is enabled only for the length of the drag.
 * The first change to a cube is reported to the controller, and AbstractJarController counts only
 * tiny cubes.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AbstractPiece : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField]
    private Rigidbody2D _rb;

    [SerializeField]
    private Sprite _cubeSprite; 

    [SerializeField]
    private Collider2D _abstractCollider;

    [SerializeField]
    private Collider2D _cubeCollider;

    [SerializeField]
    private Collider2D _tinyCubeCollider; 

    [SerializeField]
    private Sprite _tinyCubeSprite;
    
    [SerializeField]
    private SpriteRenderer _sr;

    [SerializeField]
    private Collider2D _boxEdgeCollider; 

    [SerializeField]
    private AbstractController _controller;

    [SerializeField]
    private AbstractJarController _jar; 

    public bool _isBigCube = false;

    public bool _convertToTinyCube;

    public bool _isTinyCube = false; 

    private bool _dragging = false;
    /// <summary>
    /// This offset is subtracted from the cursor position, but nothing in this class assigns it, so
    /// the piece's center follows the cursor exactly.
    /// </summary>
    private Vector3 distance = Vector3.zero;

    [SerializeField]
    private AudioSource _up;

    [SerializeField]
    private AudioSource _down; 

    void FixedUpdate()
    {
        if (_dragging)
        {
            // Converting to Vector2 drops the z from the camera conversion, and the new position
            // is pinned to z = 0.
            Vector2 coords = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            _rb.MovePosition(new Vector3(coords.x - distance.x, coords.y - distance.y, 0f));
        }
    }

    public void TurnToCube()
    {
        // The guard means the collider swap and the BigPieceAltered notification happen only once
        // per piece.
        if (!_isBigCube)
        {
            _abstractCollider.enabled = false;
            _cubeCollider.enabled = true;
            _sr.sprite = _cubeSprite;
            _isBigCube = true;
            _controller.BigPieceAltered();
        }
    }

    /// <summary>
    /// There is no guard here, so this reapplies on every pointer-down while _convertToTinyCube is
    /// set.
    /// </summary>
    public void TurnToSmolCube()
    {
        _sr.sprite = _tinyCubeSprite;
        _cubeCollider.enabled = false;
        _tinyCubeCollider.enabled = true;
        _isTinyCube = true; 
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        _dragging = false;
        _boxEdgeCollider.enabled = false;

        if (_up) 
        {
            _up.Play();
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // The conversion runs before the drag starts, so the tiny collider is the one active while
        // the piece is dragged.
        if (_convertToTinyCube) 
        {
            TurnToSmolCube();
        }

        _dragging = true;
        _boxEdgeCollider.enabled = true;

        if (_down) 
        {
            _down.Play();
        }
    }
}
