/*
 * Two room tests. The first drags a chair freely, then onto an object named WallCollider, which
 * fades it and slides it back, and then presses confirm. The second checks that each to-do tick
 * shows only after its task is done, and that the third tick opens the last scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoomTests : SceneTest
{
    [Fact]
    public void FurnitureDroppedOnAWallFadesAndSlidesBackAndConfirmFinishesTheRoom()
    {
        SpriteRenderer chair = Add<SpriteRenderer>();
        GameObject detector = new GameObject();
        detector.transform.parent = chair.transform;
        Host.Add<FurnitureDrag>(chair.gameObject, "_detector", Host.Add<FurnitureDetector>(detector, "_fadedColor", new Color(1, 1, 1, 0.5f)));
        // At this Step the chair is still at the origin, and the wall drop below returns it there
        // rather than to (2, 2).
        Host.Step();
        Input.mousePosition = new Vector3(960, 540);
        chair.SendMessage("OnMouseDown");
        Input.mousePosition = new Vector3(1176, 756);
        Host.Step();
        chair.SendMessage("OnMouseUp");
        // With no wall involved, the chair stays where it was dropped.
        Host.Wait(1f);
        Assert.Equal(new Vector3(2, 2), chair.transform.position);

        chair.SendMessage("OnMouseDown");
        // No Step runs between press and release, so the chair doesn't move. The collider's object
        // is only named WallCollider and keeps the default tag.
        detector.SendMessage("OnTriggerEnter2D", new GameObject("WallCollider", typeof(BoxCollider2D)).GetComponent<Collider2D>());
        Assert.Equal(0.5f, chair.color.a);
        chair.SendMessage("OnMouseUp");
        Host.Wait(3f);
        // After 3 s the chair is back at the origin, not at (2, 2) where it was pressed, and its
        // alpha is 1 again.
        Assert.True(chair.transform.position.magnitude < 0.01f);
        Assert.Equal(1f, chair.color.a);

        Animator camera = Add<Animator>();
        GameObject nav = Inactive();
        Add<ConfirmButton>("_movingBoiText", Add<MovingBoiText>("_dialogueController", Dialog), "_camera", Host.Add<CameraNavigation>(camera.gameObject, "_animator", camera),
            "_nextSceneNav", nav).OnPointerDown(P);
        Host.Wait(2f);
        // After 2 s the camera has had the single trigger "4to2", the next navigation shows, and
        // the dialog line has started.
        Assert.Equal("4to2", camera.triggers.Single());
        Assert.True(nav.activeSelf);
        Assert.StartsWith("yea, that arrangement looks", DialogText.text);
    }

    [Fact]
    public void EachTaskDoneLowersTheListOnlyThenItTicksAndThreeTicksOpenTheLastScene()
    {
        GameObject holder = new GameObject(), arrow = new GameObject(), last = Inactive();
        holder.transform.position = new Vector3(0, 5);
        ToDoList list = Add<ToDoList>("_todoListHolder", holder, "_upPosition", new Vector3(0, 5), "_lastSceneCollider", last);
        InventoryWorldObject bug = PickUp(Item("bug"));
        SpriteRenderer slot = Add<SpriteRenderer>();
        AudioSource sound = Add<AudioSource>();
        BugSlotController bugSlot = Host.Add<BugSlotController>(slot.gameObject, "_inventoryManager", Manager, "_expectedObjects", new[] { bug }, "_todoList", list,
            "_rewardBugWingFlick", Add<Animator>(), "_visibleWiggleMaterial", new Material("wiggle"), "_spriteRenderer", slot, "_arrowToHide", arrow, "_winSound", sound);
        ScissorController scissors = Add<ScissorController>("_todoList", list, "_arrowToHide", arrow, "_winSound", sound);
        for (int i = 0; i < 6; i++)
        {
            Host.Add<ScissorDrag>(new GameObject("scissors", typeof(BoxCollider2D)), "_leftHandle", new GameObject(), "_rightHandle", new GameObject(), "_maxRotation", 90f,
                "_upperZWinningBoundary", 60f, "_lowerZWinningBoundary", 30f, "_scissorController", scissors, "_pickUp", sound, "_putDown", sound)
                .transform.position = new Vector3(i, -3);
        }
        GameObject lever = new GameObject("lever", typeof(Rigidbody2D), typeof(BoxCollider2D));
        lever.transform.position = new Vector3(3, 3);
        Animator lid = Add<Animator>();
        LeverWatch watch = Add<LeverWatch>("_leverRB", lever.GetComponent<Rigidbody2D>(), "_leverObject", lever, "_lidAnimator", lid, "_todoList", list,
            "_arrowToHide", arrow, "_winSound", sound);
        GameObject[] marks = { Inactive(), Inactive(), Inactive() };
        // The ticks get 2, 3 and 4 as _itemCheckedIndex, and each references all three task
        // controllers.
        ToDoListItem[] ticks = Enumerable.Range(0, 3).Select(i => Add<ToDoListItem>("_checkMark", marks[i], "_todoList", list, "_itemCheckedIndex", i + 2,
            "_bugSlotController", bugSlot, "_scissorController", scissors, "_leverWatch", watch)).ToArray();

        ticks[0].OnPointerUp(P);
        Assert.False(marks[0].activeSelf);
        Use(bug, slot.gameObject);
        Assert.Equal("wiggle", slot.material.name);
        Assert.False(arrow.activeSelf);
        Host.Wait(2f);
        // Placing the bug hides the arrow and lowers the holder from y 5 to near 0. Only after
        // that does the same tick click show the mark and the arrow.
        Assert.True(holder.transform.position.y < 0.1f);
        ticks[0].OnPointerUp(P);
        Assert.True(marks[0].activeSelf && arrow.activeSelf);

        // Each scissors is pressed at its own point, moved with Mouse X at -20 for one Step and
        // released. The arrow stays until the sixth is done.
        for (int i = 0; i < 6; i++)
        {
            Press(new Vector3(i, -3));
            Input.axes["Mouse X"] = -20f;
            Host.Step();
            Input.mouseUp = true;
            Host.Step();
            Assert.Equal(i < 5, arrow.activeSelf);
        }
        ticks[1].OnPointerUp(P);
        Assert.True(marks[1].activeSelf);
        Assert.False(last.activeSelf);

        Press(lever.transform.position);
        Input.axes["Mouse X"] = 1f;
        Host.Step(2);
        // Two Steps with Mouse X at 1 move the lever right from x 3 past 3.05.
        Assert.True(lever.transform.position.x > 3.05f);
        // The win trigger sees the lever while the mouse is still held. The release and the 1.1 s
        // wait then close the lid exactly once.
        Add<LeverWinTrigger>("_leverWatch", watch).SendMessage("OnTriggerEnter2D", lever.GetComponent<Collider2D>());
        Input.mouseUp = true;
        Host.Wait(1.1f);
        Assert.Equal("Close", lid.triggers.Single());
        Assert.False(arrow.activeSelf);
        ticks[2].OnPointerUp(P);
        Assert.True(marks[2].activeSelf && last.activeSelf);
    }

    /// <summary>
    /// Sets the mouse down flag at the screen point of a world position, and runs one Step so an
    /// update sees the press.
    /// </summary>
    private static void Press(Vector3 world)
    {
        Input.mousePosition = Camera.main.WorldToScreenPoint(world);
        Input.mouseDown = true;
        Host.Step();
    }
}
