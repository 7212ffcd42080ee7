/*
 * Makes a horizontal list of child objects snap its scrollbar to the nearest child once the mouse
 * is released, enlarging the child at the current position and shrinking the rest.
 */
using UnityEngine;

public class HeadScroller : MonoBehaviour
{
    public GameObject scrollbar;
    float scroll_pos = 0;
    float[] pos;

    // Update is called once per frame
    void Update()
    {
        pos = new float[transform.childCount];
        // Snap points are spread evenly over 0 to 1. With 5 children, distance is 0.25 and the
        // points are 0, 0.25, 0.5, 0.75 and 1.
        float distance = 1f / (pos.Length - 1f);
        for(int i = 0; i < pos.Length; i++)
        {
            pos[i] = distance * i;
        }

        if(Input.GetMouseButton(0))
        {
            // scroll_pos is only refreshed while the button is held. After release it keeps the
            // last dragged value, which picks the snap target.
            scroll_pos = scrollbar.GetComponent<UnityEngine.UI.Scrollbar>().value;
        }
        else
        {
            for(int i = 0; i < pos.Length; i++)
            {
                // The target is the point whose half-spacing band contains scroll_pos. The
                // scrollbar moves 10% of the remaining gap toward it each frame.
                if(scroll_pos < pos[i] + (distance / 2) && scroll_pos > pos[i] - (distance / 2))
                {
                    scrollbar.GetComponent<UnityEngine.UI.Scrollbar>().value = Mathf.Lerp(scrollbar.GetComponent<UnityEngine.UI.Scrollbar>().value, pos[i], 0.1f);
                }
            }
        }

        for(int i = 0; i < pos.Length; i++)
        {
            if(scroll_pos < pos[i] + (distance / 2) && scroll_pos > pos[i] - (distance / 2))
            {
                // The selected child eases toward scale 2.25 while every other child eases toward
                // 1.6, also 10% per frame.
                transform.GetChild(i).localScale = Vector2.Lerp(transform.GetChild(i).localScale, new Vector2(2.25f, 2.25f), 0.1f);
                for(int a = 0; a < pos.Length; a++)
                {
                    if(a != i)
                    {
                        transform.GetChild(a).localScale = Vector2.Lerp(transform.GetChild(a).localScale, new Vector2(1.6f, 1.6f), 0.1f);
                    }
                }
            }
        }
    }
}
