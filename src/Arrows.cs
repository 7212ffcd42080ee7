/*
 * Turns its own game object on or off when another script calls Activate.
 */
using UnityEngine;

public class Arrows : MonoBehaviour
{
    [SerializeField] private CameraNavigation _camera;
    [SerializeField] private string _trigger;

    public void Activate(bool active)
    {
        gameObject.SetActive(active);
    }
}
