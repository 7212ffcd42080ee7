/*
 * Tracks the ShowKnife objects and reveals the up arrow once each of them reports it has been
 * shown.
 */
using System.Collections.Generic;
using UnityEngine;

public class KnifeController : MonoBehaviour
{
    [SerializeField] private List<ShowKnife> _knives;
    [SerializeField] private Animator _animator;
    [SerializeField] private GameObject _arrowUp;

    public void KnifeShown()
    {
        bool knifeHidden = false;

        // Stops at the first knife not yet shown. The arrow is enabled only when none remain
        // hidden.
        foreach(ShowKnife knife in _knives)
        {
            if(!knife.knifeShown)
            {
                knifeHidden = true;
                break;
            }
        }

        if(!knifeHidden)
        {
            _arrowUp.SetActive(true);
        }
    }
}
