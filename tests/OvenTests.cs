/*
 * Tests the oven. The two knobs step through four push directions, wrapping at both ends, and
 * every atom takes the chosen push each step. All six atoms held in the win collider for a full
 * second opens the lid. Five distinct screw clicks then restore the arrow. The second test
 * consumes a knob and a pot, then boils the pot and hands out the boiled item.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OvenTests : SceneTest
{
    [Fact]
    public void KnobsWrapTheBlowAndSixAtomsHeldInASecondOpenTheLidForFiveScrews()
    {
        AudioSource sound = Add<AudioSource>();
        Collider2D[] atoms = Enumerable.Range(0, 6).Select(i => new GameObject("atom", typeof(Rigidbody2D), typeof(BoxCollider2D)).GetComponent<Collider2D>()).ToArray();
        Rigidbody2D rb = atoms[0].GetComponent<Rigidbody2D>();
        // Directions in order: up, right, down, left.
        OvenAtomPuzzle puzzle = Add<OvenAtomPuzzle>("_atoms", atoms.Select(a => a.GetComponent<Rigidbody2D>()),
            "_directions", new[] { new Vector2(0, 1), new Vector2(1, 0), new Vector2(0, -1), new Vector2(-1, 0) });
        Transform dial = new GameObject("dial").transform;
        OvenKnob back = Add<OvenKnob>("_controller", puzzle, "_knobTransform", dial, "_click", sound);
        OvenKnob forward = Add<OvenKnob>("_controller", puzzle, "_knobTransform", dial, "_click", sound, "_forwardCollider", true);

        // The back knob wraps from index 0 to 3, (-1, 0), and turns the dial to 270 degrees. One
        // step gives rb a velocity of (-0.2, 0).
        back.OnPointerClick(P);
        Host.Step();
        Assert.Equal<Vector3>(new Vector2(-0.2f, 0), rb.velocity);
        Assert.Equal(270f, dial.eulerAngles.z);
        // The forward knob wraps back to index 0, (0, 1), and that step adds 0.2 along y to give
        // (-0.2, 0.2).
        forward.OnPointerClick(P);
        Host.Step();
        Assert.Equal<Vector3>(new Vector2(-0.2f, 0.2f), rb.velocity);

        GameObject nav = new GameObject("nav"), knobs = Inactive(), lid = Inactive(), arrow = new GameObject("arrow");
        OvenWinCollider win = Add<OvenWinCollider>("_atoms", atoms.Select(a => a.gameObject), "_8to9navigation", nav, "_knobController", knobs,
            "_lid", lid, "_navigationArrow", arrow, "_arrow1", back, "_arrow2", forward, "_ceramic", Add<AudioSource>());
        foreach (Collider2D a in atoms)
        {
            win.SendMessage("OnTriggerEnter2D", a);
        }
        Host.Wait(0.5f);
        // One atom leaves after 0.5 s, and 0.6 s later the lid is still closed, so the hold time
        // restarts. After re-entering and one second, the lid and knobs show while the navigation
        // and arrow hide.
        win.SendMessage("OnTriggerExit2D", atoms[5]);
        Host.Wait(0.6f);
        Assert.False(lid.activeSelf);
        win.SendMessage("OnTriggerEnter2D", atoms[5]);
        Host.Wait(1f);
        Assert.True(lid.activeSelf && knobs.activeSelf);
        Assert.False(nav.activeSelf || arrow.activeSelf);

        OvenScrew[] screws = Enumerable.Range(0, 5).Select(i => Add<OvenScrew>("_sr", Add<SpriteRenderer>(), "_finalScrew", Inactive(), "_controller", win, "_noise", sound)).ToArray();
        // Screw 0 clicked twice counts once, so after these five clicks only four screws are done
        // and the arrow stays hidden.
        foreach (int i in new[] { 0, 0, 1, 2, 3 })
        {
            screws[i].OnPointerClick(P);
        }
        Assert.False(arrow.activeSelf);
        screws[4].OnPointerClick(P);
        Assert.True(arrow.activeSelf);
    }

    [Fact]
    public void TheFourthKnobBoilsThePotOnceItIsInThenTheOvenGivesTheBoiledItem()
    {
        InventoryWorldObject knob = PickUp(Item("knob")), pot = PickUp(Item("pot")), boiled = Item("boiled");
        boiled.gameObject.SetActive(false);
        SpriteRenderer sr = Add<SpriteRenderer>();
        GameObject arrow = Inactive(), potInOven = Inactive();
        KnobConsumer socket = Host.Add<KnobConsumer>(sr.gameObject, "_inventoryManager", Manager, "_dialogueController", Dialog, "_expectedObjects", new[] { knob },
            "_sr", sr, "_actualKnob", new Sprite("knob"), "_arrow1", arrow, "_arrow2", arrow, "_clickCollider", Add<BoxCollider2D>(), "_tinyKnobSpriteRenderer", Add<SpriteRenderer>());

        // Using the knob sets the socket sprite and shows the arrow. The pot moves up into the
        // first slot.
        Use(knob, socket.gameObject);
        Assert.True(arrow.activeSelf);
        Assert.Equal("knob", sr.sprite.name);
        Assert.Same(pot, Slots[0]._heldObject);

        Animator boil = Add<Animator>(), fire = Add<Animator>();
        OvenBrainConsumer oven = Add<OvenBrainConsumer>("_inventoryManager", Manager, "_dialogueController", Dialog, "_expectedObjects", new[] { pot },
            "_potToAdd", potInOven, "_boilingAnimator", boil, "_boiledInvObj", boiled);
        KnobFireOven fourth = Add<KnobFireOven>("_animator", fire, "_isFourthKnob", true, "_controller", oven);
        // Clicking the fourth knob before the pot is in starts no boiling.
        fourth.OnPointerClick(P);
        Assert.Empty(boil.triggers);

        // With the knob already clicked, putting the pot in triggers Boil immediately.
        Use(pot, oven.gameObject);
        Assert.True(potInOven.activeSelf);
        Assert.Equal(new[] { "Boil" }, boil.triggers);
        // Clicking the oven then raises the boiled item within 0.6 s, hides the pot and turns the
        // fire animator on.
        oven.OnPointerClick(P);
        Host.Wait(0.6f);
        Assert.True(boiled._risenToCenter);
        Assert.False(potInOven.activeSelf);
        Assert.Equal(new[] { "On" }, fire.triggers);
    }
}
