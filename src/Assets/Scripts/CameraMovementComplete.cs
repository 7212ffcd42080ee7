/*
 * Pans the object this sits on along world X while the left mouse button is held, and eases it
 * back toward originalXPos once the button is released. Each frame does one of three things: it
 * records the press point, it springs back, or it applies a drag step.
 */
using UnityEngine;

public class CameraMovementComplete : MonoBehaviour
{
    private Vector3 dragOrigin;
    public float dragSpeed = 0.5f;
    public float originalXPos;
    public bool cameraDragging = true;
    /// <summary>
    /// These world X limits are checked only during a drag. The spring-back toward originalXPos
    /// ignores them.
    /// </summary>
    public float outerLeft = -108f;
    public float outerRight = -102f;

    public bool dragOkay = true;

    // Update is called once per frame
    void Update()
    {
        Vector2 mousePos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        float leftEdge = Screen.width * 0.20f;
        float rightEdge = Screen.width - leftEdge;
        if (mousePos.x < leftEdge)
        {
            cameraDragging = true;
        }
        else if (mousePos.x > rightEdge)
        {
            cameraDragging = true;
        }

        if (dragOkay)
        {
            if (Input.GetMouseButtonDown(0))
            {
                // On the press frame only the start point is stored, and the method returns so no
                // movement happens until the next frame.
                dragOrigin = Input.mousePosition;
                return;
            }


            // With the button up, both branches move by (originalXPos - xPos) * dragSpeed. With
            // dragSpeed 0.5 and the object 4 units right of originalXPos, it moves -2 this frame,
            // halving the gap each frame.
            if (!Input.GetMouseButton(0))
            {
                //move to center
                float xPos = gameObject.transform.position.x;
                if (xPos > originalXPos)
                {
                    Vector3 instant = new Vector3(-(xPos - originalXPos) * dragSpeed, 0, 0);
                    gameObject.transform.Translate(instant, Space.World);
                }
                else
                {
                    Vector3 instant = new Vector3((originalXPos - xPos) * dragSpeed, 0, 0);
                    gameObject.transform.Translate(instant, Space.World);
                }
                return;
            }

            float changeX = Input.GetAxis("Mouse X");

            // This is the cursor offset from the press point in viewport units. Its sign picks the
            // direction, and the step size is scaled by this frame's "Mouse X" axis divided by 3.
            Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - dragOrigin);
            Vector3 move = new Vector3(pos.x * (changeX / 3), 0, 0);
            // A cursor left of the press point moves by move while x is below outerRight.
            // Otherwise it moves by -move while x is above outerLeft.
            if (pos.x < 0)
            {
                if (gameObject.transform.position.x < outerRight)
                {
                    gameObject.transform.Translate(move, Space.World);
                }
            }
            else
            {
                if (gameObject.transform.position.x > outerLeft)
                {
                    gameObject.transform.Translate(-move, Space.World);
                }
            }
        }
    }
}
