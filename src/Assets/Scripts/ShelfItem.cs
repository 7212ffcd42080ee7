/*
 * Destroys the one object assigned in the inspector when DeleteSmallShelfItem is called.
 */
using UnityEngine;

public class ShelfItem : MonoBehaviour
{
    [SerializeField]
    GameObject _objToDelete;

    public void DeleteSmallShelfItem() 
    {
        Destroy(_objToDelete);
    }
}
