/*
 * Rotates a wing about z with vertical mouse movement while it is held. On release it tells
 * BugLungController whether the final angle counts as open.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BugWingDrag : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField]
    private GameObject _wing;

    [SerializeField]
    private float _rotationSpeed = 1.9f;

    [SerializeField]
    private BugLungController _controller;

    [SerializeField]
    private bool _topWing;

    private bool _dragging; 

    public void OnPointerUp(PointerEventData eventData)
    {
        _dragging = false;
        float angle = _wing.transform.localEulerAngles.z;

        // localEulerAngles.z reads in the range [0, 360). A top wing counts as open below 320 (300
        // is open, 330 is not), and a bottom wing counts as open above 50 (60 is open, 40 is not).
        if (_topWing && angle < 320  || !_topWing && (angle > 50))
        {
            if (_topWing)
            {
                _controller.SetTopWingOpen(true); 
            } else 
            {
                _controller.SetBottomWingOpen(true);
            }
        } else 
        {
            if (_topWing)
            {
                _controller.SetTopWingOpen(false);
            } else 
            {
                _controller.SetBottomWingOpen(false);
            }
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        _dragging = true; 
    }

    void Update()
    {
        if (_dragging)
        {            
            // The negative sign makes moving the mouse up turn the wing clockwise, and
            // _rotationSpeed scales each frame's step.
            _wing.transform.Rotate(0, 0, -Input.GetAxis("Mouse Y") * _rotationSpeed);
        }
    }
}
