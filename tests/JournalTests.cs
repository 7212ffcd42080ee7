/*
 * Tests the pen, door and journal chain. Dragging the shape behind the picture solves it, which
 * hangs the pen in the king's hand and swaps the picture. Clicking the king releases the inventory
 * pen. The journal accepts bone and glasses in any listed step but refuses the pen until the key
 * has opened the locked door. Only after the pen does it show the mood text, play the win sound,
 * hide the door and enable the doorway.
 */
using UnityEngine;
using Xunit;

public class JournalTests : SceneTest
{
    [Fact]
    public void TheKingGivesThePenTheJournalTakesItAfterTheGlassesAndThenTheDoorOpens()
    {
        InventoryWorldObject pen = Item("pen");
        pen.gameObject.SetActive(false);
        GameObject hanging = Inactive(), hand = new GameObject(), penInHand = Inactive();
        SpriteRenderer picture = Add<SpriteRenderer>();
        KingPenGiver king = Add<KingPenGiver>("_handHangingHolder", hanging, "_initialHandHolder", hand, "_penInHand", penInHand,
            "_hiddenInventoryPenObj", pen, "_smallPictureSpriteRenderer", picture, "_winningPictureSprite", new Sprite("solved"));
        ShapeBehindPuzzle shape = Add<ShapeBehindPuzzle>("_king", king, "_winAudio", Add<AudioSource>());
        // A drag from (960, 540) to (1360, 356) is the move this test expects the puzzle to
        // accept.
        Input.mousePosition = new Vector3(960, 540);
        shape.SendMessage("OnMouseDown");
        Input.mousePosition = new Vector3(1360, 356);
        shape.SendMessage("OnMouseDrag");
        shape.SendMessage("OnMouseUp");
        Host.Wait(1f);
        Assert.True(penInHand.activeSelf);
        Assert.Equal("solved", picture.sprite.name);
        king.SendMessage("OnMouseDown");
        PickUp(pen);

        InventoryWorldObject key = PickUp(Item("key")), bone = PickUp(Item("bone")), glasses = PickUp(Item("glasses"));
        GameObject blurry = new GameObject(), clear = Inactive(), mood = Inactive(), doorway = Inactive();
        SpriteRenderer door = Add<SpriteRenderer>(), bowl = Add<SpriteRenderer>();
        LockedDoorConsumer locked = Host.Add<LockedDoorConsumer>(door.gameObject, "_inventoryManager", Manager, "_dialogueController", Dialog, "_expectedObj", key,
            "_spriteRenderer", door, "_openDoor", new Sprite("open"), "_doorCollider", doorway, "_lockSound", Add<AudioSource>());
        AudioSource win = Add<AudioSource>();
        JournalConsumer journal = Add<JournalConsumer>("_inventoryManager", Manager, "_dialogueController", Dialog, "_expectedObjects", new[] { bone, glasses, pen },
            "_blurryTextHolder", blurry, "_clearTextHolder", clear, "_moodHolder", mood, "_boneSpriteRenderer", bowl, "_boneSprite", new Sprite("bone"),
            "_keyObj", key, "_lockedDoorConsumer", locked,
            "_tinyBookRenderer", Add<SpriteRenderer>(), "_paperSound", Add<AudioSource>(), "_winSound", win);

        // Used first, the pen is refused and stays in the inventory.
        Use(pen, journal.gameObject);
        Assert.Contains(pen, Manager._currentInventoryObjects);
        Use(bone, journal.gameObject);
        Assert.Equal("bone", bowl.sprite.name);
        Use(glasses, journal.gameObject);
        Assert.True(clear.activeSelf && !blurry.activeSelf);
        // The key changes the door sprite but leaves the doorway collider inactive. The journal's
        // completion is what enables it.
        Use(key, door.gameObject);
        Assert.Equal("open", door.sprite.name);
        Assert.False(doorway.activeSelf);
        Use(pen, journal.gameObject);
        Assert.True(mood.activeSelf && win.isPlaying);
        Assert.True(doorway.activeSelf && !door.gameObject.activeSelf);
    }
}
