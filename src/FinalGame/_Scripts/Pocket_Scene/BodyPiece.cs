/*
 * Drags a body piece with the mouse while showing the bowl target. Pressing enables the collider,
 * turns off the spring joint and activates the bowl, and FixedUpdate then follows the mouse. On
 * release inside the bowl trigger the piece stays free with its collider on. Anywhere else, the
 * collider is turned off and the spring joint re-enabled. The bowl is hidden in both cases.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BodyPiece : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    private bool _isDragging;
    [SerializeField] private GameObject _bowl;
    [SerializeField] private Rigidbody2D _rb;
    [SerializeField] private Collider2D _coll;
    [SerializeField] private SpringJoint2D _sj;
    bool _inBowlColl;

    private void FixedUpdate()
    {
        if (_isDragging)
        {
            Vector2 newPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            _rb.MovePosition(new Vector3(newPosition.x, newPosition.y, transform.position.z));
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        if (_inBowlColl)
        {
            _sj.enabled = false;
            _coll.enabled = true;
            _isDragging = false;
        }
        else
        {
            _isDragging = false;
            _coll.enabled = false;
            _sj.enabled = true;
        }
        _bowl.SetActive(false);

    }

    public void OnPointerDown(PointerEventData eventData)
    {
        _isDragging = true;
        _coll.enabled = true;
        _sj.enabled = false;
        _bowl.SetActive(true);
    }

    /// <summary>
    /// Bowl contact is tracked only through these trigger events, which can occur only while the
    /// bowl is active between press and release.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject == _bowl)
        {
            _inBowlColl = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject == _bowl)
        {
            _inBowlColl = false;
        }
    }
}
