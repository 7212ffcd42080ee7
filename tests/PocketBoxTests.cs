/*
 * Tests three parts of the pocket and box scene in one run: a pocket click that fires one trigger,
 * a body piece dragged into a bowl, and a seven-slot box puzzle whose solution reveals an
 * inventory item. Move plays a whole drag by hand: press, leave one slot's trigger, enter
 * another's, release.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PocketBoxTests : SceneTest
{
    /// <summary>
    /// Either slot may be null, so this covers taking a piece out, putting it in, or moving it
    /// straight from one slot to another.
    /// </summary>
    private static void Move(PuzzlePiece piece, SlotCollider from, SlotCollider to)
    {
        piece.OnPointerDown(P);
        if (from != null) { piece.SendMessage("OnTriggerExit2D", from.GetComponent<Collider2D>()); }
        if (to != null) { piece.SendMessage("OnTriggerEnter2D", to.GetComponent<Collider2D>()); }
        piece.OnPointerUp(P);
    }

    [Fact]
    public void BodyPiecesGoInTheBowlAndTheRightOrderOfPiecesOpensTheBox()
    {
        Animator anim = Add<Animator>();
        Add<PocketClick>("_animator", anim, "_triggerName", "pocket").OnPointerDown(P);
        Assert.Equal("pocket", anim.triggers.Single());

        Collider2D coll = Add<BoxCollider2D>();
        GameObject bowl = Inactive(), body = coll.gameObject;
        SpringJoint2D spring = Host.Add<SpringJoint2D>(body);
        BodyPiece piece = Host.Add<BodyPiece>(body, "_bowl", bowl, "_rb", Host.Add<Rigidbody2D>(body), "_coll", coll, "_sj", spring);
        piece.OnPointerDown(P);
        piece.OnPointerUp(P);
        Assert.True(spring.enabled && !coll.enabled && !bowl.activeSelf);
        piece.OnPointerDown(P);
        // In these tests screen (960, 540) is world (0, 0) and one world unit is 108 pixels, so
        // (1176, 756) is world (2, 2).
        Input.mousePosition = new Vector3(1176, 756);
        Host.Step();
        Assert.Equal(new Vector3(2, 2), body.transform.position);
        piece.SendMessage("OnTriggerEnter2D", Host.Add<BoxCollider2D>(bowl));
        piece.OnPointerUp(P);
        // Released over the bowl's collider, the piece has its collider back on and its spring
        // off, the reverse of the first click.
        Assert.True(coll.enabled && !spring.enabled && !bowl.activeSelf);

        SpriteRenderer box = Add<SpriteRenderer>();
        GameObject open = Inactive();
        BoxPuzzleController puzzle = Host.Add<BoxPuzzleController>(box.gameObject, "_boxRenderer", box, "_unlockedSprite", new Sprite("unlocked"), "_openBox", open);
        SlotCollider[] slots = Enumerable.Range(0, 7).Select(i =>
        {
            GameObject go = new GameObject("Slot" + i, typeof(BoxCollider2D));
            go.transform.position = new Vector3(i, 0);
            return Host.Add<SlotCollider>(go, "_coll", go.GetComponent<Collider2D>(), "_controller", puzzle);
        }).ToArray();
        // Piece 0 is immutable and is wired into slot 0 below, so only pieces 1 to 6 are moved.
        PuzzlePiece[] pieces = slots.Select(s => Add<Rigidbody2D>()).Select((rb, i) =>
            Host.Add<PuzzlePiece>(rb.gameObject, "_rb", rb, "_coll", Host.Add<BoxCollider2D>(rb.gameObject), "_popSound", Add<AudioSource>(), "immutable", i == 0)).ToArray();
        Host.Wire(slots[0], "pieceInSlot", pieces[0]);
        Host.Wire(puzzle, "_expectedOrderOfPieces", pieces, "_slots", slots);

        // Pieces 1 and 2 go into each other's slots, so every slot is full but the order is wrong
        // and a click on the box changes nothing.
        Move(pieces[2], null, slots[1]);
        Move(pieces[1], null, slots[2]);
        for (int i = 3; i < 7; i++) { Move(pieces[i], null, slots[i]); }
        Assert.Equal(slots[3].transform.position, pieces[3].transform.position);
        puzzle.OnPointerUp(P);
        Assert.True(box.sprite == null && !open.activeSelf);

        // Swapping them back shows the unlocked sprite right after the last move, before any
        // click.
        Move(pieces[2], slots[1], null);
        Move(pieces[1], slots[2], slots[1]);
        Move(pieces[2], null, slots[2]);
        Assert.Equal("unlocked", box.sprite.name);
        InventoryWorldObject item = Item("spool");
        item.gameObject.SetActive(false);
        Host.Add<AcitvateInventoryObj>(open, "_invObj", item);
        puzzle.OnPointerUp(P);
        // Opening hides the box and destroys piece 0, which Unity then reports as equal to null.
        Assert.True(open.activeSelf && !box.gameObject.activeSelf && pieces[0] == null);

        open.GetComponent<AcitvateInventoryObj>().OnPointerUp(P);
        Host.Wait(0.2f);
        Assert.True(item.gameObject.activeSelf && !open.activeSelf);
        Assert.Equal("spool", DialogText.text);
    }
}
