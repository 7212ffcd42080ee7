/*
 * Runs three stages of the parallax scene in one test, so state carries forward: rocks dropped on
 * spots until the parallax object turns on, a gem and its rope restored by two parallax clicks,
 * and a leaf pulled against its spring. The mouse is left at (3, -2) by the gem drag, and that is
 * where the leaf jumps to.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ParallaxTests : SceneTest
{
    /// <summary>
    /// Converts a world point through the main camera, so drag code that reads Input.mousePosition
    /// sees the mouse over that point.
    /// </summary>
    private static void Mouse(float x, float y)
    {
        Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(x, y));
    }

    [Fact]
    public void RocksInTheirSpotsStartTheParallaxThatShowsTeethAndResetsTheGemRopes()
    {
        GameObject parallax = Inactive();
        ParallaxPuzzController puzz = Add<ParallaxPuzzController>("_parallaxControllerToEnable", parallax, "_expectedNum", 2, "_sound", Add<AudioSource>());
        Collider2D[] spots = { Add<BoxCollider2D>(), Add<BoxCollider2D>() };
        SpriteRenderer[] shown = { Add<SpriteRenderer>("enabled", false), Add<SpriteRenderer>("enabled", false) };
        // Each rock has its own Rigidbody2D object and is paired by index with spots[i] and
        // shown[i]. All of them report to one controller that expects two.
        RockPuzzDrag[] rocks = spots.Select(s => Add<Rigidbody2D>()).Select((rb, i) =>
            Host.Add<RockPuzzDrag>(rb.gameObject, "_rb", rb, "_expectedCollider", spots[i], "_spriteToEnable", shown[i], "_puzzController", puzz)).ToArray();
        Mouse(0, 0);
        rocks[0].OnPointerDown(P);
        Mouse(2, 1);
        Host.Step();
        // The rock starts at the origin and the press was at (0, 0), so with no grab offset it
        // lands exactly on the mouse at (2, 1).
        Assert.Equal(new Vector3(2, 1), rocks[0].transform.position);
        // Rock 0 dropped on rock 1's spot is the wrong match: the rock stays active and the other
        // sprite stays hidden.
        rocks[0].SendMessage("OnTriggerEnter2D", spots[1]);
        rocks[0].OnPointerUp(P);
        Assert.True(rocks[0].gameObject.activeSelf && !shown[1].enabled);
        foreach (int i in new[] { 0, 1 })
        {
            rocks[i].SendMessage("OnTriggerEnter2D", spots[i]);
            rocks[i].OnPointerUp(P);
            Assert.True(shown[i].enabled && !rocks[i].gameObject.activeSelf);
            // The parallax object turns on only with the second correct rock, matching
            // _expectedNum of 2.
            Assert.Equal(i == 1, parallax.activeSelf);
        }

        GemController gem = Add<GemController>("_zValue", 1.6f);
        LineRenderer line = Add<LineRenderer>();
        line.positionCount = 2;
        Transform top = new GameObject().transform;
        RopeController rope = Host.Add<RopeController>(line.gameObject, "_lineRenderer", line, "_gemToFollow", gem.gameObject, "_topHolder", top);
        Host.Step();
        gem.OnPointerDown(P);
        Mouse(3, -2);
        Host.Step();
        gem.OnPointerUp(P);
        // The press was with the mouse still at (2, 1) and the release at (3, -2), so the gem
        // moves by (1, -3) from the origin, and its z is set to _zValue 1.6.
        Assert.Equal(new Vector3(1, -3, 1.6f), gem.transform.position);
        Assert.Equal(gem.transform.position, line.GetPosition(1));

        line.gameObject.SetActive(false);
        top.position = new Vector3(0, 5);
        Animator anim = Add<Animator>();
        GameObject[] teeth = { Inactive(), Inactive() };
        Host.Add<ParallaxController>(parallax, "_animator", anim, "_trigger", "gems", "_id", 2, "_ropes", new[] { rope }).OnPointerUp(P);
        Host.Add<ParallaxController>(parallax, "_animator", anim, "_trigger", "teeth", "_id", 1, "_teeth", teeth).OnPointerUp(P);
        Assert.Equal(new[] { "gems", "teeth" }, anim.triggers);
        // After 0.8 s the rope is already back on with its first vertex on the moved holder; the
        // teeth need the further 3.4 s.
        Host.Wait(0.8f);
        Assert.True(line.gameObject.activeSelf);
        Assert.Equal(top.position, line.GetPosition(0));
        Host.Wait(3.4f);
        Assert.True(teeth.All(t => t.activeSelf));

        GameObject leaf = new GameObject("leaf", typeof(Rigidbody2D), typeof(SpringJoint2D));
        Rigidbody2D rb = leaf.GetComponent<Rigidbody2D>();
        PullingLeaf pull = Host.Add<PullingLeaf>(leaf, "_rb", rb, "_sj", leaf.GetComponent<SpringJoint2D>());
        pull.OnPointerDown(P);
        Host.Step();
        // The mouse is still at (3, -2) from the gem drag, and one Step puts the leaf there at z
        // 10.
        Assert.Equal(new Vector3(3, -2, 10), leaf.transform.position);
        Assert.False(leaf.GetComponent<SpringJoint2D>().enabled || rb.gravityScale > 0);
        pull.OnPointerUp(P);
        Assert.True(rb.gravityScale == 1 && rb.mass == 0.2f);
    }
}
