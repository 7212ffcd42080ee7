/*
 * A bowl that records each brain chunk entering its trigger. Once BrainScoop reports that all
 * scoops are taken, a click reveals the bowl's inventory object and destroys each listed object.
 * BrainScoop also calls MoveClickColliderForward after its last scoop.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class BrainDetectorController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField]
    private InventoryWorldObject _bowlInvObj;

    [SerializeField]
    private BrainScoop _scoop;

    List<BrainChunks> _brainChunksInBowl = new List<BrainChunks>();

    [SerializeField]
    private List<GameObject> _objectsToDelete; 

    private void OnTriggerEnter2D(Collider2D other)
    {
        BrainChunks brainChunk = other.GetComponent<BrainChunks>();

        if (brainChunk)
        {
            _brainChunksInBowl.Add(brainChunk);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
    }

    public bool ObjectInBowl(BrainChunks _brainChunk)
    {
        // This is a membership test on the list filled by trigger entries.
        return _brainChunksInBowl.Contains(_brainChunk);
    }

    public void OnPointerUp(PointerEventData evntData)
    {
    }

    public void OnPointerDown(PointerEventData evntData)
    {
        // Until the scoop's flag is set, clicks here do nothing.
        if (_scoop.allScoopsTaken)
        {
            _bowlInvObj.gameObject.SetActive(true);
            _bowlInvObj.SetRisingToCenter();

            foreach (GameObject objToDelete in _objectsToDelete)
            {
                Destroy(objToDelete);
            }
        }
    }

    [SerializeField]
    private Transform _clickCollider;

    /// <summary>
    /// Keeps x and y and sets world z to 1, so only the click collider's depth changes.
    /// </summary>
    public void MoveClickColliderForward()
    {
        _clickCollider.position = new Vector3(_clickCollider.position.x, 
                _clickCollider.position.y, 1);
    }
}
