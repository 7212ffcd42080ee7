/*
 * Tracks how many string slots hold an item through AlterItemOnString calls from StringSlot. When
 * the count hits four, it checks every slot's correctObjPlaced flag. If all are set, it marks the
 * dialogue switcher's items as in correct order, shows the end navigation and disables each slot's
 * collider.
 */
using System.Collections.Generic;
using UnityEngine;

public class StringController : MonoBehaviour
{
    [SerializeField] private DialogueController _dialogController;
    [SerializeField] private List<StringSlot> _stringSlots;
    [SerializeField] private ClickToChangeDialogue _changeDialogue;
    [SerializeField] private GameObject _endNav;
    public int currentCount;

    public void AlterItemOnString(bool increase)
    {
        if (increase)
            currentCount++;
        else
            currentCount--;

        if(currentCount == 4)
        {
            bool wrongOrder = false;
            foreach(var slot in _stringSlots)
            {
                if (!slot.correctObjPlaced)
                { 
                    wrongOrder = true;
                }
            }
            if (!wrongOrder)
            {
                _changeDialogue.itemsInCorrectOrder = true;
                _endNav.SetActive(true);
                foreach (var slot in _stringSlots)
                {
                    slot.gameObject.GetComponent<Collider2D>().enabled = false;
                }
            }
        }
    }
}
