/*
 * Swaps the system cursor between two serialized textures, with the hotspot at the texture's
 * top-left corner in both.
 */
using UnityEngine;

public class cursor : MonoBehaviour
{
    [SerializeField]
    private Texture2D _clickableCursor;
    [SerializeField]
    private Texture2D _normalCursor;

    public void ActivateClickableCursor()
    {
        Cursor.SetCursor(_clickableCursor, Vector2.zero, CursorMode.Auto);
    }

    public void ActivateNormalCursor()
    {
        Cursor.SetCursor(_normalCursor, Vector2.zero, CursorMode.Auto);
    }
}
