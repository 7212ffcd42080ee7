/*
 * Lets the player open and close one pair of scissors by clicking it and dragging the mouse
 * sideways. While held, both handles rotate together with the horizontal mouse delta and are
 * clamped to a Z range. On release, the left handle's angle is tested against the winning window,
 * and ScissorController is told only when this pair moves into or out of that window.
 */
using UnityEngine;

public class ScissorDrag : MonoBehaviour
{
    [SerializeField]
    GameObject _leftHandle;

    [SerializeField]
    GameObject _rightHandle;

    [SerializeField]
    float _minRotation;

    [SerializeField]
    float _maxRotation;

    [SerializeField]
    float _leftYRotation;

    [SerializeField]
    float _rightYRotation;

    [SerializeField]
    float _rightXRotation;

    [SerializeField]
    float _leftXRotation;

    [SerializeField]
    float _rotationSpeed = 1.9f;

    [SerializeField]
    float _upperZWinningBoundary;

    [SerializeField]
    float _lowerZWinningBoundary;

    [SerializeField]
    ScissorController _scissorController;

    [SerializeField]
    AudioSource _pickUp;

    [SerializeField]
    AudioSource _putDown;

    bool currentlyHeld;

    bool inWinningPosition;

    // Update is called once per frame
    void Update()
    {
        if(Input.GetMouseButtonDown(0)) 
        {
            detectItemClicked();
        }
        else if(Input.GetMouseButtonUp(0)) 
        {
            if(currentlyHeld) 
            {
                _putDown.Play();
                float zRot = _leftHandle.transform.localEulerAngles.z;

                if(zRot < _upperZWinningBoundary && zRot > _lowerZWinningBoundary) 
                {
                    // inWinningPosition makes the reports edge-triggered, so releasing twice
                    // inside the window counts once.
                    if(!inWinningPosition) {
                        inWinningPosition = true;
                        _scissorController.AddToCorrectCount();
                    }
                }
                else 
                {
                    if(inWinningPosition) 
                    {
                        _scissorController.SubtractFromCorrectCount();
                        inWinningPosition = false;
                    }
                }
            }

            currentlyHeld = false;
        }

        if(currentlyHeld) 
        {
            // Each frame's delta is scaled by _rotationSpeed. A Mouse X of 2 with the default 1.9
            // turns both handles by -3.8 degrees before clamping.
            _leftHandle.transform.Rotate(0, 0, -(Input.GetAxis("Mouse X") * _rotationSpeed));
            _rightHandle.transform.Rotate(0, 0, -(Input.GetAxis("Mouse X") * _rotationSpeed));

            float zRot = Mathf.Clamp(_leftHandle.transform.eulerAngles.z, _minRotation, _maxRotation);

            // eulerAngles.z is reported in 0–360, so turning a little below zero reads as about
            // 359, which the clamp would push to _maxRotation. Values above 350 are snapped to
            // _minRotation instead.
            if(_leftHandle.transform.eulerAngles.z > 350) 
            {
                zRot = _minRotation;
            }
            // X and Y are reset to the configured angles every frame, and only Z follows the drag.
            _leftHandle.transform.rotation = Quaternion.Euler(_leftXRotation, _leftYRotation, zRot);
            _rightHandle.transform.rotation = Quaternion.Euler(_rightXRotation, _rightYRotation, zRot);
        }
    }

    public void detectItemClicked() 
    {
        // get mouse position
        Vector3 mouseWorldPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        //cast ray
        RaycastHit2D hit = Physics2D.Raycast(new Vector2(mouseWorldPosition.x, mouseWorldPosition.y), Vector2.zero);

        if(hit.collider != null) 
        {
            GameObject objClicked = hit.collider.gameObject;

            if(objClicked == this.gameObject) 
            {
                _pickUp.Play();
                currentlyHeld = true;
            }
        }
    }
}
