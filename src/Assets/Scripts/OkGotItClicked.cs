/*
 * Releasing the pointer closes the roster canvas through RosterOpenClose, deactivates one list of
 * objects, activates another, and then moves the camera using the configured trigger string.
 * Objects in the delete list are only deactivated, and every release repeats all of these steps.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class OkGotItClicked : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
   [SerializeField] private List<GameObject> _objectsToDelete;
   [SerializeField] private List<GameObject> _objectsToActivate;
   [SerializeField] private CameraNavigation _camera;
   [SerializeField] private string _trigger;
   [SerializeField] private RosterOpenClose _openCloseController;
   [SerializeField] private GameObject _actualRosterCanvas;

   public void OnPointerUp(PointerEventData eventData)
   {
      _openCloseController.CloseRoster(_actualRosterCanvas);
      foreach (GameObject objToDelete in _objectsToDelete)
      {
         objToDelete.SetActive(false);
      }

      foreach (GameObject objToActive in _objectsToActivate)
      {
         objToActive.SetActive(true);
      }
      _camera.MoveCamera(_trigger);
   }

   public void OnPointerDown(PointerEventData eventData)
   {
     
   }
}
