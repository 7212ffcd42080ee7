/*
 * A clickable reset for the soup puzzle. It sends every jar home, hides all ingredients, drops
 * them back at their spots a few at a time, and after a 2 s cooldown clears the SoupController's
 * recorded ingredients.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class ResetSoup : MonoBehaviour, IPointerClickHandler
{
    [SerializeField] private CameraNavigation _camera;
    [SerializeField] private DragFinalJar _moonJar;
    [SerializeField] private DragFinalJar _diamondJar;
    [SerializeField] private DragFinalJar _toothJar;
    [SerializeField] private List<GameObject> _moons;
    [SerializeField] private GameObject _moonHolder;
    [SerializeField] private Transform _moonDropSpot;
    [SerializeField] private GameObject _toothHolder;
    [SerializeField] private List<GameObject> _teeth;
    [SerializeField] private Transform _toothDropSpot;
    [SerializeField] private GameObject _diamondHolder;
    [SerializeField] private List<GameObject> _diamonds;
    [SerializeField] private Transform _diamondDropSpot;
    [SerializeField] private List<GameObject> _misc;
    [SerializeField] private Transform _miscDropSpot;

    [SerializeField] private SoupController _controller;

    private bool _waitingToCooldown;

    public void OnPointerClick(PointerEventData evntData)
    {
        if(_waitingToCooldown)
        {
            return;
        }

        // Holders are turned off here and back on below, after the jars and items have been reset.
        _moonHolder.SetActive(false);
        _diamondHolder.SetActive(false);
        _toothHolder.SetActive(false);
        _moonJar.ResetJar();
        _diamondJar.ResetJar();
        _toothJar.ResetJar();

        foreach (GameObject obj in _moons)
        {
            obj.SetActive(false);
        }
        foreach(GameObject obj in _diamonds)
        {
            obj.SetActive(false);
        }
        foreach(GameObject obj in _teeth)
        {
            obj.SetActive(false);
        }
        foreach(GameObject obj in _misc)
        {
            obj.SetActive(false);
        }

        _moonHolder.SetActive(true);
        _diamondHolder.SetActive(true);
        _toothHolder.SetActive(true);

        // Jar items start appearing after 1.5 s and misc items after 0.5 s. Each routine places
        // its items 0.15 s apart, so four moons appear at 1.5, 1.65, 1.8 and 1.95 s.
        StartCoroutine(ObjectDropRoutine(_moons, _moonDropSpot, 1.5f));
        StartCoroutine(ObjectDropRoutine(_diamonds, _diamondDropSpot, 1.5f));
        StartCoroutine(ObjectDropRoutine(_teeth, _toothDropSpot, 1.5f));
        StartCoroutine(ObjectDropRoutine(_misc, _miscDropSpot, 0.5f));

        // Further clicks are ignored for 2 s, which also prevents overlapping drop routines.
        _waitingToCooldown = true;
        StartCoroutine(WaitForCooldown());
    }

    private void OnMouseEnter()
    {
        _camera.ActivateClickableCursor();
    }

    private void OnMouseExit()
    {
        _camera.ActivateNormalCursor();
    }

    private IEnumerator WaitForCooldown()
    {
        yield return new WaitForSeconds(2f);
        _waitingToCooldown = false;
        // Clearing only after the cooldown discards anything that entered the soup trigger while
        // the items were dropping.
        _controller.ResetList();
    }

    private IEnumerator ObjectDropRoutine(List<GameObject> objects, Transform dropSpot, float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        foreach (GameObject obj in objects)
        {
            // Each item is moved to the drop spot before it is activated, so it never shows at its
            // old position.
            obj.transform.position = dropSpot.position;
            obj.SetActive(true);
            yield return new WaitForSeconds(0.15f);
        }
    }

}
