/*
 * Each frame, a left-button press over a collider tagged "flowerPetal" hands that object to
 * Level1DragController, and any left-button release clears the held object.
 */
using UnityEngine;

public class FlowerPull : MonoBehaviour
{
    [SerializeField]
    private Level1DragController _dragController;

    private void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            DetectItemClicked();
        }
        else if(Input.GetMouseButtonUp(0))
        {
            _dragController.ClearObjectHeld();
        }
    }

    public void DetectItemClicked()
    {
        Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // A raycast with zero direction only finds a collider that overlaps the cursor's world
        // point.
        RaycastHit2D hit = Physics2D.Raycast(new Vector2(mousePosition.x, mousePosition.y), Vector2.zero);
        
        if(hit.collider != null && hit.collider.gameObject.tag == "flowerPetal")
        {
            _dragController.SetObjectHeld(hit.collider.gameObject, false, false, true);
        }
    }
}
