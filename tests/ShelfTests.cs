/*
 * Checks the living room shelf. Clicking the glasses removes the tiny glasses. The bottle and
 * petal follow the mouse while held and stay put after release. The catcher destroys what enters
 * it and takes the tiny bottle with the bottle.
 */
using UnityEngine;
using Xunit;

public class ShelfTests : SceneTest
{
    [Fact]
    public void BottlesAndPetalsFollowTheMouseAndTheCatcherClearsBottlesFromTheShelf()
    {
        Level1DragController drag = Add<Level1DragController>();
        GameObject tinyGlasses = new GameObject(), tinyBottle = new GameObject();
        Add<LivingRoomShelf>("_dragController", drag, "_tinyGlasses", tinyGlasses);
        Add<FlowerPull>("_dragController", drag);
        GameObject bottle = Thing("bottle", 0, "shelfBottle"), petal = Thing("petal", 2, "flowerPetal");
        Host.Add<ShelfItem>(bottle, "_objToDelete", tinyBottle);
        Click(Thing("glasses", 4, "Untagged"));
        Assert.True(tinyGlasses == null);

        foreach (GameObject thing in new[] { bottle, petal })
        {
            Click(thing);
            // Screen (1068, 756) is world (1, 2); the item keeps its z of 5.
            Input.mousePosition = new Vector3(1068, 756);
            Host.Step();
            Assert.Equal(new Vector3(1, 2, 5), thing.transform.position);
            Input.mouseUp = true;
            Host.Step();
            // Moving the mouse back to the centre after release leaves the item at (1, 2, 5).
            Input.mousePosition = new Vector3(960, 540);
            Host.Step();
            Assert.Equal(new Vector3(1, 2, 5), thing.transform.position);
        }

        LivingRoomShelfCatcher catcher = Add<LivingRoomShelfCatcher>();
        catcher.SendMessage("OnTriggerEnter2D", petal.GetComponent<Collider2D>());
        // Destroyed objects compare equal to null. Only the bottle has a ShelfItem pointing at the
        // tiny bottle, so it survives the petal.
        Assert.True(petal == null && tinyBottle != null);
        catcher.SendMessage("OnTriggerEnter2D", bottle.GetComponent<Collider2D>());
        Assert.True(bottle == null && tinyBottle == null);
    }

    private static GameObject Thing(string name, float x, string tag)
    {
        GameObject thing = new GameObject(name, typeof(BoxCollider2D)) { tag = tag };
        thing.transform.position = new Vector3(x, -3, 5);
        return thing;
    }

    private static void Click(GameObject thing)
    {
        // Presses at the screen point of the item's own position for one Step.
        Input.mousePosition = Camera.main.WorldToScreenPoint(thing.transform.position);
        Input.mouseDown = true;
        Host.Step();
    }
}
