/*
 * Counts tiny-cube pieces inside the jar's trigger, and once there are five, a click on the jar
 * reveals its inventory object and destroys each listed scene object. Trigger entry and exit keep
 * the list of cubes in step with physics. The ready flag is set only when an entry brings the
 * count to exactly five, and any exit clears it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems; 

public class AbstractJarController : MonoBehaviour, IPointerDownHandler,     IPointerUpHandler
{
    [SerializeField]
    private InventoryWorldObject _jarInvObj;

    [SerializeField]
    private List<GameObject> _objectsToDelete;

    private List<AbstractPiece> _cubesInside = new List<AbstractPiece>(); 

    private bool _allCubesInJar = false; 
    private void OnTriggerEnter2D(Collider2D other)
    {
        AbstractPiece abstractPieceComponent = other.GetComponent<AbstractPiece>();

        // A piece counts only after AbstractPiece.TurnToSmolCube has marked it tiny, so abstract
        // and big-cube forms are ignored.
        if (abstractPieceComponent && abstractPieceComponent._isTinyCube)
        {
            _cubesInside.Add(abstractPieceComponent); 
            
            // This is an equality check on entry, so a sixth cube does not change the flag. After
            // any exit, another entry must bring the count back to exactly five.
            if (_cubesInside.Count == 5)
            {
                _allCubesInJar = true;
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        AbstractPiece abstractPieceComponent = other.GetComponent<AbstractPiece>();

        if (abstractPieceComponent && abstractPieceComponent._isTinyCube)
        {
            _cubesInside.Remove(abstractPieceComponent);
            _allCubesInJar = false;
        }
    }

    public void OnPointerUp(PointerEventData evntData)
    {
    }

    public void OnPointerDown(PointerEventData evntData)
    {
        // Shows the jar item, starts its rise, and then destroys each object in the list.
        if (_allCubesInJar) 
        {
            _jarInvObj.gameObject.SetActive(true);
            _jarInvObj.SetRisingToCenter();

            foreach (GameObject objToDelete in _objectsToDelete)
            {
                Destroy(objToDelete);
            }
        }
    }
}
