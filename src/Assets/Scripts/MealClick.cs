/*
 * Each release hides the next object in order, and a heart also shows the object at the same
 * index. After the last one, it marks itself finished, disables its click collider and asks the
 * controller to check every meal.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class MealClick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField] private List<GameObject> _objectsToDelete;
    [SerializeField] private List<GameObject> _objectsToActivate;
    [SerializeField] private Collider2D _clickCollider;
    [SerializeField] private IntroController _controller;
    [SerializeField] private bool _isHeart;
    private int _currentIndex;
    public bool allDeleted;

    public void OnPointerUp(PointerEventData eventData)
    {
        _objectsToDelete[_currentIndex].SetActive(false);
        if (_isHeart)
        {
            _objectsToActivate[_currentIndex].SetActive(true);
        }
        _currentIndex++;
        // With three objects, releases hide indices 0, 1 and 2, and the third release brings the
        // index to 3, equal to the count.
        if (_currentIndex == _objectsToDelete.Count)
        {
            allDeleted = true;
            _clickCollider.enabled = false;
            _controller.AllBitesEaten();
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {

    }
}
