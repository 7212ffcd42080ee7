/*
 * Releasing on this object shows the big envelope and calls StartDissolve(true, "") on each listed
 * item. It then deactivates this object, so the release acts only once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class LetterThings : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField] List<PlayDissolveMat> _dissolvebois;
    [SerializeField] GameObject _bigEnv;

    public void OnPointerUp(PointerEventData eventData)
    {
        _bigEnv.SetActive(true);
        foreach (var item in _dissolvebois)
        {
            item.StartDissolve(true, "");
        }
        gameObject.SetActive(false);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
    }
}
