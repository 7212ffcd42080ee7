/*
 * Moves one held object to follow the mouse each frame. Per-axis locks pin an axis at the value it
 * had when grabbed, and optional clamps limit X and Y. Callers grab with SetObjectHeld, add clamps
 * with RestrictX or RestrictY, and release with ClearObjectHeld, which also drops every lock and
 * clamp.
 */
using UnityEngine;

public class Level1DragController : MonoBehaviour
{
    public GameObject objectHeld;

    float lockedX;

    float lockedY;

    float lockedZ;

    bool isXLocked;

    bool isYLocked;

    bool isZLocked;

    bool isXRestricted;

    bool isYRestricted;

    float upperY;

    float lowerY;

    float rightX;

    float leftX;

    // Update is called once per frame
    void Update()
    {
        if(objectHeld) 
        {
            Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            float xPos = isXLocked ? lockedX : mousePosition.x;
            float yPos = isYLocked ? lockedY : mousePosition.y;
            // An unlocked Z is not taken from the mouse; it is fixed at 1.7.
            float zPos = isZLocked ? lockedZ : 1.7f;

            if(!isXLocked && isXRestricted) 
            {
                // rightX acts as the lower bound and leftX as the upper one. With RestrictX(-2,
                // 2), x = -5 becomes -2 and x = 5 becomes 2.
                if(xPos < rightX) 
                {
                    xPos = rightX;
                }
                else if(xPos > leftX) 
                {
                    xPos = leftX;
                }
            }

           if(!isYLocked && isYRestricted) 
            {
                if(yPos > upperY) 
                {
                    yPos = upperY;
                }
                else if(yPos < lowerY) 
                {
                    yPos = lowerY;
                }
            }

            objectHeld.gameObject.transform.position = new Vector3(xPos, yPos, zPos);
        }
    }

    /// <summary>
    /// Locks are only switched on here. A lock left from an earlier object stays until
    /// ClearObjectHeld is called.
    /// </summary>
    public void SetObjectHeld(GameObject obj, bool lockXPos = false, bool lockYPos = false, bool lockZPos = false) 
    {
        objectHeld = obj;

        if(lockXPos) 
        {
            lockedX = obj.transform.position.x;
            isXLocked = true;
        }

        if(lockYPos)
        {
            lockedY = obj.transform.position.y;
            isYLocked = true;
        }

        if(lockZPos) 
        {
            lockedZ = obj.transform.position.z;
            isZLocked = true;
        }
    }

    public void ClearObjectHeld() 
    {
        objectHeld = null;

        isXLocked = false;
        isYLocked = false;
        isZLocked = false;

        isXRestricted = false;
        isYRestricted = false;
    }

    public void RestrictX(float right, float left) 
    {
        isXRestricted = true;

        rightX = right;
        leftX = left;
    }

    public void RestrictY(float upper, float lower) 
    {
        isYRestricted = true;

        upperY = upper;
        lowerY = lower;
    }
}
