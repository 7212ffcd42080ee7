/*
 * Counts the vegetables reported through AddToBowl. A click once exactly four have been added
 * activates the bowl inventory object rising to center and hides the old bowl and this object;
 * clicks at other counts do nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class VegBowl : MonoBehaviour, IPointerClickHandler
{
    [SerializeField] InventoryWorldObject _bowlInventoryObj;
    [SerializeField] GameObject _oldBowl;
    int _vegInBowl = 0;

    public void OnPointerClick(PointerEventData evntData)
    {

        if (_vegInBowl == 4)
        {
            _bowlInventoryObj.gameObject.SetActive(true);
            _bowlInventoryObj.SetRisingToCenter();
            _oldBowl.SetActive(false);
            gameObject.SetActive(false);
        }
    }

    public void AddToBowl()
    {
        _vegInBowl += 1;
    }
}
