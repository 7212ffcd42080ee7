/*
 * On a UI click, activates every object in objectsToEnable and then deactivates every object in
 * objectsToDisable. The deactivation happens at once, or after _offsetTime seconds when
 * _waitBeforeDisable is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class DisableObjects : MonoBehaviour, IPointerClickHandler
{
    [SerializeField]
    private List<GameObject> objectsToDisable;

    [SerializeField]
    private List<GameObject> objectsToEnable;

    [SerializeField]
    private bool _waitBeforeDisable = false;
    [SerializeField]
    private float _offsetTime = 0.2f;

    public void OnPointerClick(PointerEventData evntData)
    {
        // Enabling runs first, so an object listed in both lists ends up inactive.
        foreach(GameObject obj in objectsToEnable)
        {
            obj.SetActive(true);
        }
        if(!_waitBeforeDisable)
        {
            foreach(GameObject obj in objectsToDisable)
            {
                obj.SetActive(false);
            }
        } else
        {
            StartCoroutine(OffsetBeforeDisable());
        }
        
    }
    IEnumerator OffsetBeforeDisable() {
 
        yield return new WaitForSeconds(_offsetTime);
        foreach(GameObject obj in objectsToDisable)
        {
            obj.SetActive(false);
        }
 
    }
}
