/*
 * Tests pointer dragging and scrolling. In the first test, three draggers are pressed with the
 * pointer at world (0, 1), which is then moved to (-105, 2). DragRigidBody and the paper
 * BookShelfDrag keep their grab offset and end one unit below the pointer. TearDrag goes straight
 * to the pointer and pushes the castle's x from 5 to 7. After release the tear stays put and the
 * paper's gravity scale is 0.1. The second test checks HeadScroller snapping and the bounded edge
 * drag of CameraMovementComplete.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DragTests : SceneTest
{
    [Fact]
    public void DraggedThingsFollowThePointerAndTheCastleFollowsTheTear()
    {
        Transform castle = new GameObject().transform;
        castle.position = new Vector3(5, 1);
        Rigidbody2D a = Add<Rigidbody2D>(), b = Add<Rigidbody2D>(), t = Add<Rigidbody2D>();
        t.position = new Vector2(-106, 0);
        DragRigidBody box = Host.Add<DragRigidBody>(a.gameObject, "_rb", a);
        BookShelfDrag paper = Host.Add<BookShelfDrag>(b.gameObject, "_rb", b, "_isPaper", true);
        TearDrag tear = Host.Add<TearDrag>(t.gameObject, "_rb", t, "_castleTransform", castle);
        Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(0, 1));
        box.OnPointerDown(P);
        paper.OnPointerDown(P);
        tear.OnPointerDown(P);
        Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(-105, 2));
        Host.Step();
        Assert.Equal(new Vector3(-105, 1), a.transform.position);
        Assert.Equal(new Vector3(-105, 1), b.transform.position);
        Assert.Equal(new Vector3(-105, 2), t.transform.position);
        Assert.Equal(new Vector3(7, 1), castle.position);

        box.OnPointerUp(P);
        paper.OnPointerUp(P);
        tear.OnPointerUp(P);
        // The pointer is moved away after release, so the unchanged tear position proves it no
        // longer follows.
        Input.mousePosition = Vector3.zero;
        Host.Step();
        Assert.Equal(new Vector3(-105, 2), t.transform.position);
        Assert.Equal(0.1f, b.gravityScale);
    }

    [Fact]
    public void HeadsSnapToTheNearestAndTheCameraEdgeDragStopsAtItsBound()
    {
        Scrollbar bar = Add<Scrollbar>();
        HeadScroller heads = Add<HeadScroller>("scrollbar", bar.gameObject);
        Transform[] h = Enumerable.Range(0, 3).Select(i => new GameObject().transform).ToArray();
        foreach (Transform c in h)
        {
            c.parent = heads.transform;
        }
        bar.value = 0.4f;
        Input.mouseHeld = true;
        Host.Step();
        Input.mouseHeld = false;
        Host.Step(60);
        // Released at 0.4, the bar settles at 0.5 within 60 frames, and the middle head's scale
        // reaches 2.25.
        Assert.Equal(0.5f, bar.value, 3);
        Assert.Equal(2.25f, h[1].localScale.x, 2);

        Transform cam = Add<CameraMovementComplete>("originalXPos", -105f).transform;
        cam.position = new Vector3(-105, 0);
        Input.mousePosition = new Vector3(960, 540);
        Input.mouseHeld = Input.mouseDown = true;
        Host.Step();
        // Holding the pointer at the left screen edge while Mouse X is -6 each frame drags the
        // camera.
        Input.mousePosition = new Vector3(0, 540);
        for (int i = 0; i < 5; i++)
        {
            Input.axes["Mouse X"] = -6;
            Host.Step();
        }
        // Five frames move the camera from -105 to -102 and no further, the bound the drag stops
        // at.
        Assert.Equal(-102f, cam.position.x, 3);
        Input.mouseHeld = false;
        Host.Step(30);
        // After release, 30 frames bring the camera back to originalXPos, -105.
        Assert.Equal(-105f, cam.position.x, 3);
    }
}
