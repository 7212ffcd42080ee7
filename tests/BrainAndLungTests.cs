/*
 * Scene tests for two organ puzzles. In the first, each of four scoop clicks is followed by
 * dragging one BrainChunks onto the BrainDetectorController. The brain sprite steps from b1 to b4,
 * the scoop's collider stays enabled until the fourth chunk lands, and only then does clicking the
 * detector raise the bowl item and destroy the brain. In the second, two BugWingDrag handles are
 * moved by feeding the Mouse Y axis, and the BugLungController gives its lung only after both
 * wings have gone far enough.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BrainAndLungTests : SceneTest
{
    [Fact]
    public void FourScoopsDraggedIntoTheBowlLetTheBowlGiveItsItem()
    {
        SpriteRenderer brain = Add<SpriteRenderer>();
        Collider2D scoopCollider = Add<BoxCollider2D>();
        InventoryWorldObject bowl = Item("bowl");
        bowl.gameObject.SetActive(false);
        Transform click = new GameObject("click").transform, table = new GameObject("table").transform;
        BrainScoop scoop = Add<BrainScoop>("_animator", Add<Animator>(), "_sr", brain, "_clickCollider", scoopCollider, "_waterSound", Add<AudioSource>(),
            "_brainImages", new[] { "b1", "b2", "b3", "b4" }.Select(n => new Sprite(n)), "_animationTriggers", new[] { "s1", "s2", "s3", "s4" });
        BrainDetectorController detector = Add<BrainDetectorController>("_bowlInvObj", bowl, "_scoop", scoop, "_clickCollider", click, "_objectsToDelete", new[] { brain.gameObject });
        detector.transform.position = new Vector3(2, -1);
        BrainChunks[] chunks = Enumerable.Range(0, 4).Select(i =>
        {
            GameObject go = new GameObject("chunk", typeof(Rigidbody2D));
            return Host.Add<BrainChunks>(go, "_rb", go.GetComponent<Rigidbody2D>(), "_collider", Host.Add<BoxCollider2D>(go, "enabled", false),
                "_controller", detector, "_scoop", scoop, "_parentTransform", table);
        }).ToArray();
        Host.Wire(scoop, "_controller", detector, "_brainChunks", chunks);

        // Clicking the detector before any chunk has arrived must leave the bowl hidden.
        detector.OnPointerDown(P);
        Assert.False(bowl.gameObject.activeSelf);
        for (int i = 0; i < 4; i++)
        {
            scoop.OnPointerDown(P);
            Host.Wait(0.5f);
            Assert.Equal("b" + (i + 1), brain.sprite.name);

            chunks[i].OnPointerDown(P);
            // The pointer is set after the press and before the step, so the chunk is carried to
            // the detector at (2, -1).
            Input.mousePosition = Camera.main.WorldToScreenPoint(detector.transform.position);
            Host.Step();
            chunks[i].OnPointerUp(P);
            Assert.Equal(detector.transform.position, chunks[i].transform.position);
            // i < 3 expects the collider on after the first three chunks and off after the fourth;
            // for example, i = 3 gives false.
            Assert.Equal(i < 3, scoopCollider.enabled);
        }

        detector.OnPointerDown(P);
        Host.Wait(0.6f);
        Assert.True(bowl._risenToCenter);
        Assert.False(brain);
    }

    [Fact]
    public void OnlyBothWingsOpenFarEnoughLetTheLungsGiveTheirItem()
    {
        InventoryWorldObject lung = Item("lung");
        lung.gameObject.SetActive(false);
        GameObject lungs = new GameObject("lungs");
        Collider2D intestine = Add<BoxCollider2D>("enabled", false);
        BugLungController bug = Add<BugLungController>("_lungInvObj", lung, "_intesitineCollider", intestine, "_originalLungs", lungs);
        BugWingDrag top = Add<BugWingDrag>("_wing", new GameObject("top"), "_controller", bug, "_topWing", true);
        BugWingDrag bottom = Add<BugWingDrag>("_wing", new GameObject("bottom"), "_controller", bug);
        Host.Step();

        Drag(top, 30);
        // The top wing at 30 with the bottom at -10 is not enough, so the click below must leave
        // the lung hidden.
        Drag(bottom, -10);
        bug.OnPointerDown(P);
        Assert.False(lung.gameObject.activeSelf);

        // A further bottom drag of -20 is enough: it enables the intestine collider, and the next
        // click gives the lung.
        Drag(bottom, -20);
        Assert.True(intestine.enabled);
        bug.OnPointerDown(P);
        Host.Wait(0.6f);
        Assert.True(lung._risenToCenter);
        Assert.False(lungs);
    }

    /// <summary>
    /// Presses the wing, sets the Mouse Y axis, runs exactly one frame step, then releases.
    /// </summary>
    private static void Drag(BugWingDrag wing, float mouseY)
    {
        wing.OnPointerDown(P);
        Input.axes["Mouse Y"] = mouseY;
        Host.Step();
        wing.OnPointerUp(P);
    }
}
