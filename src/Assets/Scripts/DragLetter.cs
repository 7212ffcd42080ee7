/*
 * Lets the player drag a letter sprite onto a sketch area. While its trigger overlaps the sketch
 * collider, the sprite shows its second look. Releasing there puts the second sprite on a small
 * preview, enables a click object, disables the sketch collider and hides the dragged letter. The
 * first press also shows an outline object, once.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragLetter : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField] private Rigidbody2D _rb;
    [SerializeField] private Collider2D _collider;
    [SerializeField] Collider2D _sketchCollider;
    [SerializeField] private SpriteRenderer _sr;
    [SerializeField] Sprite _env1Sprite, _env2Sprite;
    [SerializeField] private SpriteRenderer _tinyEnvSR;
    [SerializeField] GameObject _envOutlineObj;
    [SerializeField] GameObject _clickCollider;
    private bool _dragging;
    Vector3 distance = Vector3.zero;
    private bool _outlineActive;
    private bool _isInTrigger;

    void Update()
    {
        if (_dragging)
        {
            var pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The offset taken on press keeps the grab point under the pointer rather than
            // centering the letter on it.
            _rb.MovePosition(new Vector3(pos.x - distance.x, pos.y - distance.y));
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        _dragging = false;
        // _isInTrigger follows only the sketch collider's enter and exit, so releasing anywhere
        // else just leaves the letter where it is.
        if (_isInTrigger)
        {
            _tinyEnvSR.sprite = _env2Sprite;
            _clickCollider.SetActive(true);
            _sketchCollider.enabled = false;
            gameObject.SetActive(false);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!_outlineActive)
        {
            _envOutlineObj.SetActive(true);
            _outlineActive = true;
        }
        _dragging = true;
        distance = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.WorldToScreenPoint(transform.position).z)) - transform.position;

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other == _sketchCollider)
        {
            _isInTrigger = true;
            _sr.sprite = _env2Sprite;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other == _sketchCollider)
        {
            _isInTrigger = false;
            _sr.sprite = _env1Sprite;
        }
    }
}
