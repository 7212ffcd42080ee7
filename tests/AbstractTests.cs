/*
 * Scene tests for the puzzle built from AbstractPiece, AbstractController, AbstractChanger and
 * AbstractJarController, and for the organ outlines built from OutlineConsumer and BoyDialogue.
 * The first test sends each of five pieces through the changer's trigger and expects the cube
 * sprite on each, then a single MoveJar trigger once the fifth is done. It then drags each piece
 * onto the jar, expecting the tiny sprite and a snap to the jar's position, and finally clicks the
 * jar to raise its item and destroy the shelf. The second checks that an outline refuses the wrong
 * organ, and that filling both outlines reveals the arrow and changes the boy's line.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AbstractTests : SceneTest
{
    [Fact]
    public void ChangedPiecesTurnToCubesThenFiveTinyCubesInTheJarGiveTheJarItem()
    {
        Animator jarAnim = Add<Animator>();
        AbstractController controller = Add<AbstractController>("_animator", jarAnim);
        // Arguments are evaluated left to right, so the abstract collider is fetched while the
        // constructor's BoxCollider2D is the only one. Off then adds three more, disabled.
        AbstractPiece[] pieces = Enumerable.Range(0, 5).Select(i => new GameObject("piece", typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(BoxCollider2D)))
            .Select(g => Host.Add<AbstractPiece>(g, "_rb", g.GetComponent<Rigidbody2D>(), "_sr", g.GetComponent<SpriteRenderer>(), "_abstractCollider", g.GetComponent<Collider2D>(),
                "_cubeCollider", Off(g), "_tinyCubeCollider", Off(g), "_boxEdgeCollider", Off(g), "_cubeSprite", new Sprite("cube"), "_tinyCubeSprite", new Sprite("tiny"), "_controller", controller)).ToArray();
        Host.Wire(controller, "_pieces", pieces);
        InventoryWorldObject jarItem = Item("jar");
        // The item starts inactive so the test can show that five drops alone leave it hidden, and
        // that only the final jar click reveals it.
        jarItem.gameObject.SetActive(false);
        GameObject shelf = new GameObject("shelf");
        AbstractJarController jar = Add<AbstractJarController>("_jarInvObj", jarItem, "_objectsToDelete", new[] { shelf });
        // The jar is placed at (3, 0) and the pointer is later set to its screen point, so each
        // held piece is dragged onto it.
        jar.transform.position = new Vector3(3, 0);
        GameObject changer = Add<AbstractChanger>().gameObject;

        foreach (AbstractPiece p in pieces)
        {
            // Checked before every change, this proves MoveJar is not set until all five pieces
            // have passed the changer.
            Assert.Empty(jarAnim.triggers);
            changer.SendMessage("OnTriggerEnter2D", p.GetComponent<Collider2D>());
            Assert.Equal("cube", p.GetComponent<SpriteRenderer>().sprite.name);
        }
        Assert.Equal(new[] { "MoveJar" }, jarAnim.triggers);

        Input.mousePosition = Camera.main.WorldToScreenPoint(jar.transform.position);
        foreach (AbstractPiece p in pieces)
        {
            jar.OnPointerDown(P);
            p.OnPointerDown(P);
            Assert.Equal("tiny", p.GetComponent<SpriteRenderer>().sprite.name);
            // One frame step lets the held piece follow the pointer, which the position check
            // after release relies on.
            Host.Step();
            p.OnPointerUp(P);
            Assert.Equal(jar.transform.position, p.transform.position);
            jar.SendMessage("OnTriggerEnter2D", p.GetComponent<Collider2D>());
        }
        Assert.False(jarItem.gameObject.activeSelf);
        jar.OnPointerDown(P);
        // By 0.6 s the item has risen and the shelf is destroyed. A destroyed object converts to
        // false, so Assert.False passes.
        Host.Wait(0.6f);
        Assert.True(jarItem._risenToCenter);
        Assert.False(shelf);
    }

    [Fact]
    public void EachOutlineTakesOnlyItsOrganAndAllDoneShowTheArrowAndTheBoyThanks()
    {
        InventoryWorldObject heart = PickUp(Item("heart")), liver = PickUp(Item("liver"));
        GameObject arrow = Inactive(), alive = Inactive();
        BoyDialogue boy = Add<BoyDialogue>("_dialogueController", Dialog, "_statements", new[] { "ow" });
        // Zip pairs the heart with an unnamed inactive object and the liver with alive, so only
        // the second outline's living object is checked.
        OutlineConsumer[] outlines = new[] { heart, liver }.Zip(new[] { Inactive(), alive }, (organ, living) => Add<OutlineConsumer>("_inventoryManager", Manager,
            "_dialogueController", Dialog, "_expectedObjects", new[] { organ }, "_outlineObj", new GameObject(), "_livingObj", living, "_tinyDottedObj", new GameObject(),
            "_tinyFinalObj", Inactive(), "_endNavArrow", arrow, "_dialogueboi", boy)).ToArray();
        foreach (OutlineConsumer o in outlines)
        {
            // Every outline gets the same array of both outlines, itself included.
            Host.Wire(o, "_listOfConsumers", outlines);
        }

        Use(liver, outlines[0].gameObject);
        Host.Wait(0.1f);
        // The liver, refused by the heart outline, is back in the second slot.
        Assert.Same(liver, Slots[1]._heldObject);
        Use(heart, outlines[0].gameObject);
        // With one of two outlines filled, the arrow stays hidden.
        Assert.False(arrow.activeSelf);
        Use(liver, outlines[1].gameObject);
        Assert.True(alive.activeSelf);
        Assert.True(arrow.activeSelf);
        Assert.Empty(Manager._currentInventoryObjects);

        boy.OnPointerClick(P);
        Host.Wait(0.3f);
        Assert.StartsWith("thank you!", DialogText.text);
    }

    /// <summary>
    /// Each call adds another disabled BoxCollider2D to the same object, so every piece ends with
    /// four colliders.
    /// </summary>
    private static Collider2D Off(GameObject go)
    {
        return Host.Add<BoxCollider2D>(go, "enabled", false);
    }
}
