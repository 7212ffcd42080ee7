/*
 * Drags the object with the mouse and keeps the grab offset, so the clicked point stays under the
 * cursor and z is unchanged. On release it asks the detector to check the drop spot.
 */
using UnityEngine;

public class FurnitureDrag : MonoBehaviour
{
    [SerializeField]
	private FurnitureDetector _detector;

	private Vector3 distance;
	private Vector3 _originalPosition;
	private Vector3 _droppedSpot;
	private bool _dragging = false;

	private void Start()
	{
		_originalPosition = transform.localPosition;
	}


	private void Update()
	{
		if(_dragging)
		{
			var mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			transform.position = new Vector3(mousePos.x - distance.x, mousePos.y - distance.y, transform.position.z);
		}
	}


	private void OnMouseDown()
	{
		_dragging = true;
		// The cursor is mapped at the object's own screen depth, so the offset is measured from
		// the point actually grabbed.
		distance = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.WorldToScreenPoint(transform.position).z)) - transform.position;
	}


	private void OnMouseUp()
	{
		_dragging = false;
		_detector.HandleStatus();
	}
}
