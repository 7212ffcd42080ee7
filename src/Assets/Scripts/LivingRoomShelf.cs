/*
 * Handles clicks on the living-room shelf. Bottles tagged shelfBottle are handed to the drag
 * controller with Z locked. Clicking the objects named glasses or shelfKey destroys their small
 * counterparts.
 */
using UnityEngine;

public class LivingRoomShelf : MonoBehaviour
{
    [SerializeField]
    Level1DragController _dragController;

    [SerializeField]
    GameObject _tinyGlasses;

    [SerializeField]
    GameObject _tinyKey;

    // Update is called once per frame
    void Update()
    {
        if(Input.GetMouseButtonDown(0)) 
        {
            DetectItemClicked();
        }
        else if(Input.GetMouseButtonUp(0)) 
        {
            // Releases the drag on every mouse-up, which also clears any locks or clamps the drag
            // controller held.
            _dragController.ClearObjectHeld();
        }
    }


    public void DetectItemClicked() 
    {
        // get mouse position
        Vector3 mouseWorldPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        //cast ray
        RaycastHit2D hit = Physics2D.Raycast(new Vector2(mouseWorldPosition.x, mouseWorldPosition.y), Vector2.zero);

        if(hit.collider != null)
        {
            // detect if game object being clicked is an item
            GameObject objClicked = hit.collider.gameObject;

            // The tag is checked first, so a tagged bottle is dragged whatever its name.
            if(objClicked.tag == "shelfBottle")
            {
                _dragController.SetObjectHeld(objClicked, false, false, true);
            }

            else if(objClicked.name == "glasses") 
            {
                Destroy(_tinyGlasses);
            }

            else if(objClicked.name == "shelfKey") 
            {
                Destroy(_tinyKey);
            }
        }
    }
}
