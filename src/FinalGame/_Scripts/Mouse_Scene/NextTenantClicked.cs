/*
 * A click moves the camera using the configured trigger. One second later, a coroutine opens the
 * roster and shows the remaining-inventory object.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class NextTenantClicked : MonoBehaviour, IPointerClickHandler
{
    [SerializeField] private CameraNavigation _camera;
    [SerializeField] private InventoryManager _manager;
    [SerializeField] private string _trigger;
    [SerializeField] private string _sceneToLoad;
    [SerializeField] private RosterOpenClose _rosterController;
    [SerializeField] private GameObject _remainingInv;
    

   public void OnPointerClick(PointerEventData evntData)
    {
        _camera.MoveCamera(_trigger);
        StartCoroutine(OpenRoster());
    }

    private IEnumerator LoadNextScene()
    {
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene(_sceneToLoad);
    }

    private IEnumerator OpenRoster()
    {
        // Delays the roster by one second after the camera move is requested.
        yield return new WaitForSeconds(1);
        _rosterController.OpenRoster();
        _remainingInv.SetActive(true);
    }
}
