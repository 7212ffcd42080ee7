/*
 * Runs the sewing puzzle end to end: the needle item is cleaned with the solution and handed to
 * the bird to become draggable. It then passes through four front and back holes in order while
 * the thread line records its path, and the cage it releases frees the bird. Four and Cover build
 * the per-hole arrays: front covers at y 1 and back covers at y -1, above and below holes at y 0.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SewingTests : SceneTest
{
    [Fact]
    public void TheCleanNeedleSewsFourHolesInOrderAndTheCageFreesTheBird()
    {
        InventoryWorldObject solution = PickUp(Item("solution")), needleItem = PickUp(Item("needle")), cage = Item("cage");
        cage.gameObject.SetActive(false);
        GameObject animated = Inactive(), cloth = new GameObject(), needle = new GameObject("needle", typeof(Rigidbody2D));
        needle.SetActive(false);
        Collider2D[] front = Four(i => Add<BoxCollider2D>()), back = Four(i => Add<BoxCollider2D>());
        // Cover i sits at x i, so hole i lies between coverF[i] and coverB[i].
        SpriteRenderer[] coverF = Four(i => Cover(i, 1)), coverB = Four(i => Cover(i, -1));
        GameObject[] border = Four(i => Inactive());
        Vector3[] holes = Four(i => new Vector3(i, 0));
        LineRenderer line = Add<LineRenderer>();
        line.positionCount = 1;
        NeedleThread thread = Add<NeedleThread>("_lineRenderer", line, "_needleToFollow", needle.transform);
        AudioSource wet = Add<AudioSource>(), win = Add<AudioSource>();
        NeedleMove move = Host.Add<NeedleMove>(needle, "_rb", needle.GetComponent<Rigidbody2D>(), "_needleTransform", needle.transform);
        Host.Add<NeedleEndCollider>(needle, "_detectionCollidersFront", front, "_detectionCollidersBack", back, "_needleCoversFront", coverF,
            "_needleCoversBack", coverB, "_borderColliders", border, "_desiredPositions", holes, "_needle", move, "_thread", thread,
            "_objectsToDeleteWhenSewn", new[] { cloth }, "_objectsToActivateWhenSewn", new[] { cage.gameObject }, "_wetNoise", wet, "_winNoise", win);
        ThreadFollower follower = Add<ThreadFollower>("_detectionCollidersFront", front, "_needleCoversFront", coverF, "_thread", thread);
        CleaningNeedleConsumer cleaning = Add<CleaningNeedleConsumer>("_inventoryManager", Manager, "_expectedObjects", new[] { solution }, "_animatedNeedle", animated);
        BirdNeedleConsumer bird = Add<BirdNeedleConsumer>("_inventoryManager", Manager, "_expectedObjects", new[] { needleItem }, "_draggableNeedle", needle);

        Use(solution, cleaning.gameObject);
        Assert.True(animated.activeSelf && !cleaning.gameObject.activeSelf);
        Use(needleItem, bird.gameObject);
        Assert.True(needle.activeSelf && !bird.gameObject.activeSelf);

        Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(0, 1));
        move.OnPointerDown(P);
        Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(0, 1.5f));
        Host.Step();
        // The press at (0, 1) was one unit above the needle at the origin, so the mouse at (0,
        // 1.5) puts it at (0, 0.5).
        Assert.Equal(new Vector3(0, 0.5f), needle.transform.position);
        // Hole 1 entered before hole 0 leaves its front cover hidden.
        needle.SendMessage("OnTriggerEnter2D", front[1]);
        Assert.False(coverF[1].enabled);
        // With front[1] disabled here, the final assert shows that the sewing turns it back on.
        front[1].enabled = false;
        // For each hole, the needle and follower enter the front collider and both covers show.
        // Within 1.2 s the needle sits on the hole with its border on, and then it goes through
        // the back.
        for (int i = 0; i < 4; i++)
        {
            needle.SendMessage("OnTriggerEnter2D", front[i]);
            follower.SendMessage("OnTriggerEnter2D", front[i]);
            Assert.True(coverF[i].enabled && coverB[i].enabled);
            Host.Wait(1.2f);
            Assert.True(border[i].activeSelf && Vector3.Distance(holes[i], needle.transform.position) < 0.1f);
            needle.SendMessage("OnTriggerEnter2D", back[i]);
            Host.Wait(1.6f);
        }
        Assert.True(front[1].enabled && !border[0].activeSelf && !coverF[0].enabled && wet.isPlaying && win.isPlaying && !cloth.activeSelf);
        // Eight points: covers alternate from coverF[0], so point 5 is coverB[2] and point 6 is
        // coverF[3], and the last point is the needle. coverB[3] is never among them.
        Assert.Equal(Enumerable.Range(0, 7).Select(i => (i % 2 == 0 ? coverF : coverB)[i / 2].transform.position).Append(needle.transform.position),
            Enumerable.Range(0, 8).Select(line.GetPosition));

        PickUp(cage);
        GameObject[] shown = Four(i => Inactive()).Append(Inactive()).ToArray(), hidden = { new GameObject(), new GameObject() };
        BirdCageConsumer cageSpot = Add<BirdCageConsumer>("_inventoryManager", Manager, "_expectedObjects", new[] { cage }, "_cageWithBird", shown[0],
            "_finalNavArrow", shown[1], "_smallBird", shown[2], "_musicNotes", shown[3], "_thankYouText", shown[4], "_normalText", hidden[0], "_oldTextCollider", hidden[1]);
        // Using the cage shows all five objects in shown and hides both old text objects and the
        // consumer.
        Use(cage, cageSpot.gameObject);
        Assert.All(shown, g => Assert.True(g.activeSelf));
        Assert.All(hidden.Append(cageSpot.gameObject), g => Assert.False(g.activeSelf));
    }

    private static T[] Four<T>(Func<int, T> make)
    {
        return Enumerable.Range(0, 4).Select(make).ToArray();
    }

    private static SpriteRenderer Cover(float x, float y)
    {
        SpriteRenderer cover = Add<SpriteRenderer>();
        cover.enabled = false;
        cover.transform.position = new Vector3(x, y);
        return cover;
    }
}
