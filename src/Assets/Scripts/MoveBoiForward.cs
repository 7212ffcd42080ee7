/*
 * Lets the player drag a rigidbody with the pointer, and scrolls several scene layers by amounts
 * that depend on its X position. The effect stays off until the first press, then the layers keep
 * shifting on every physics step, even after release.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Playables;

public class MoveBoiForward : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    private bool _disabled = true;
    private bool _scootin;
    [SerializeField] private GameObject _frontLayer;
    [SerializeField] private GameObject _textLayer;
    [SerializeField] private GameObject _bigLayer;
    [SerializeField] private GameObject _backgroundLayer;
    [SerializeField] private Rigidbody2D _rb;
    [SerializeField] private Rigidbody2D _pathRB;
  
    
    void FixedUpdate()
    {
        if (_disabled)
        {
            return;
        }

        if (_scootin)
        {
            Vector2 objPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The object's pivot is placed right at the cursor, with no grab offset.
            _rb.MovePosition(new Vector3(objPosition.x, objPosition.y, transform.position.z));
        }

        float pos = _rb.position.x;

        float newLayerPos;
        // Each step subtracts (x + 80) / 80 from a layer's X, so the shift adds up over time. At x
        // = -40 the big, path and text layers move 0.5 per step, the background moves 40/70 ≈ 0.57
        // and the front moves 40/60 ≈ 0.67. At x = -80 nothing moves, and left of -80 the layers
        // move right.
        newLayerPos = _bigLayer.transform.position.x - (pos + 80) / 80;
        _bigLayer.transform.position = new Vector3(newLayerPos, _bigLayer.transform.position.y, _bigLayer.transform.position.z);
        
        newLayerPos = _pathRB.position.x - (pos + 80) / 80;
        // The path layer is a rigidbody, so it is moved with MovePosition rather than by setting
        // its transform.
        _pathRB.MovePosition(new Vector3(newLayerPos, _pathRB.position.y, _pathRB.gameObject.transform.position.z));
        
        newLayerPos = _textLayer.transform.position.x - (pos + 80) / 80;
        _textLayer.transform.position = new Vector3(newLayerPos, _textLayer.transform.position.y, _textLayer.transform.position.z);

        newLayerPos = _backgroundLayer.transform.position.x - (pos + 80) / 70;
        _backgroundLayer.transform.position = new Vector3(newLayerPos, _backgroundLayer.transform.position.y, _backgroundLayer.transform.position.z);

        newLayerPos = _frontLayer.transform.position.x - (pos + 80) / 60;
        _frontLayer.transform.position = new Vector3(newLayerPos, _frontLayer.transform.position.y, _frontLayer.transform.position.z);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        _scootin = false;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        _scootin = true;
        _disabled = false;
    }
}
