/*
 * Drags a spoon rigidbody horizontally and swaps which of several spoon sprites is shown according
 * to its X position, keeping its rotation at zero.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class SpoonSpin : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField] private Rigidbody2D _rb;
    private Vector3 distance = Vector3.zero;
    private bool _dragging;
    [SerializeField] private List<GameObject> _spoons;
    private int _index;

    private void FixedUpdate()
    {
        if (_dragging)
        {
            Vector2 objPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            _rb.MovePosition(new Vector3(objPosition.x - distance.x, objPosition.y - distance.y, transform.position.z));

            // The index is (x + 61) * 1.6, truncated toward zero. At x = -61 it is 0, at x = -60
            // it is 1 (from 1.6), and at x = -57.25 it is 6. Values outside 0 to 6 keep the
            // current sprite, so _spoons needs at least seven entries.
            int newIndex = (int)((_rb.position.x + 61) * 1.6);
            if(newIndex >= 0 && newIndex <= 6)
            {
                _spoons[_index].SetActive(false);
                _index = newIndex;
                _spoons[_index].SetActive(true);
            }
            // Rotation is forced back to 0 on every dragged step, so collisions cannot spin the
            // spoon.
            _rb.MoveRotation(0);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        _dragging = false;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        StopAllCoroutines();
        _dragging = true;
        distance = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.WorldToScreenPoint(transform.position).z)) - transform.position;//distance between object and mouse
    }
}
