/*
 * Releasing the pointer on this object swaps the closed view for the open one and calls
 * StartDissolve(true, "") on each listed item. The empty down handler is what lets the event
 * system deliver the release here.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class BigLetter : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField] List<PlayDissolveMat> _dissolvebois;
    [SerializeField] GameObject _closedEnv;
    [SerializeField] GameObject _openEnv;

    public void OnPointerUp(PointerEventData eventData)
    {
        _closedEnv?.SetActive(false);
        _openEnv?.SetActive(true);
        foreach (var item in _dissolvebois)
        {
            item.StartDissolve(true, "");
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {

    }
}
