/*
 * Food balls in the stomach that the player pushes around by clicking. Two batches, rigidbodies1
 * and rigidbodies2, are switched on one ball every 0.3 s and added to the active list, and clicks
 * are ignored while a batch is appearing. A click on the stomach or on any object tagged rigidbody
 * gives every active ball an impulse of 100 pointing away from the click.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class StomachClick : MonoBehaviour
{

    public List<Rigidbody2D> rigidbodies1;

    public List<Rigidbody2D> rigidbodies2;

    public GameObject stomach;

    bool _activatingRigidBodies;

    bool _activatingRigidBodies2;

    List<Rigidbody2D> rigidbodies = new List<Rigidbody2D>();

    public bool stomachActive = true;

    


    // Update is called once per frame
    void Update()
    {
        //detect if mouse clicked
        if(!stomachActive) 
        {
            return;
        }
        if(Input.GetMouseButtonDown(0)) 
        {
            // get mouse position
            Vector3 mouseWorldPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            //cast ray
            RaycastHit2D hit = Physics2D.Raycast(new Vector2(mouseWorldPosition.x, mouseWorldPosition.y), Vector2.zero);

            if(hit.collider != null)
            {
                GameObject objClicked = hit.collider.gameObject;
                // detect if game object being clicked is a food ball
                if(objClicked == stomach || objClicked.tag == "rigidbody") 
                {
                    for(int i = 0; i < rigidbodies.Count; i++) 
                    {
                        Vector3 direction = rigidbodies[i].gameObject.transform.position - mouseWorldPosition;
                        float factor = 100;

                        rigidbodies[i].AddForce(direction.normalized * factor, ForceMode2D.Impulse);
                    }
                }
            
            }
        }
    }

    public void SetRigidBodiesActive() 
    {
        _activatingRigidBodies = true;
        
        StartCoroutine(ActivateFoodballs(rigidbodies1));
    }

    IEnumerator ActivateFoodballs(List<Rigidbody2D> rbs)
    {
        stomachActive = false;
        // stomachActive stays false for the whole batch, about 0.3 s per ball.
        for(int i = 0; i < rbs.Count; i++) 
        {
            rbs[i].gameObject.SetActive(true);
            rigidbodies.Add(rbs[i]);
            yield return new WaitForSeconds(0.3f);
        }

        // If SwapFoodballs ran while the first batch was still appearing, the second batch is
        // chained here rather than started alongside it.
        if(_activatingRigidBodies && _activatingRigidBodies2) 
        {
            _activatingRigidBodies = false;
            StartCoroutine(ActivateFoodballs(rigidbodies2));
        }

        else 
        {
            stomachActive = true;
            _activatingRigidBodies = false;
            _activatingRigidBodies2 = false;
        }
    }

    public void SwapFoodballs() 
    {
        if(_activatingRigidBodies) 
        {
            _activatingRigidBodies2 = true;
        }
        else 
        {
            StartCoroutine(ActivateFoodballs(rigidbodies2));
        }

        _activatingRigidBodies2 = true;
    }
     
    /// <summary>
    /// Removes a ball from the push list before destroying its object, so later clicks no longer
    /// touch it.
    /// </summary>
    public void RemoveFromList(Rigidbody2D rb) 
    {
        rigidbodies.Remove(rb);
        Destroy(rb.gameObject);
    }
}
