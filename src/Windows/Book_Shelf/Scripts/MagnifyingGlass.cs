/*
 * A click shows the linked inventory object, starts its rise to centre, then hides this object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MagnifyingGlass : MonoBehaviour, IPointerClickHandler
{
    [SerializeField]
    private InventoryWorldObject _invObj;

    public void OnPointerClick(PointerEventData eventData)
    {
        _invObj.gameObject.SetActive(true);
        _invObj.SetRisingToCenter();
        gameObject.SetActive(false);
    }
}
