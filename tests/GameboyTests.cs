/*
 * Checks the handheld bead puzzle over its four screens of two beads each. Only screen 0's beads
 * start active, and all beads have zero gravity, so button pushes are their only motion. Pressing
 * a button gives the current screen's beads a push along that button's direction on each step.
 * When every bead of a screen has entered the winning slot through the entry slot, the controller
 * hides that screen's slot. It then shows the next slot, that screen's bead parent and its beads.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameboyTests : SceneTest
{
    [Fact]
    public void ButtonsPushTheBeadsAndEachScreenEmptiedIntoTheWinningSlotOpensTheNext()
    {
        GameboyController gameboy = Add<GameboyController>();
        SpriteRenderer[] looks = { Add<SpriteRenderer>(), Add<SpriteRenderer>() };
        // direction (i, 1-i) gives button 0 the vector (0,1) and button 1 the vector (1,0).
        GameboyButtonPress[] buttons = Enumerable.Range(0, 2).Select(i => Host.Add<GameboyButtonPress>(looks[i].gameObject, "_sr", looks[i], "_normalSprite", new Sprite("up"),
            "_pressedInSprite", new Sprite("in"), "_index", i, "_controller", gameboy, "direction", new Vector3(i, 1 - i))).ToArray();
        Rigidbody2D[][] beads = Enumerable.Range(0, 4).Select(s => Enumerable.Range(0, 2).Select(b =>
        {
            GameObject bead = new GameObject("gameBoiBead", typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(GameboyBeads));
            bead.SetActive(s == 0);
            bead.GetComponent<Rigidbody2D>().gravityScale = 0;
            return bead.GetComponent<Rigidbody2D>();
        }).ToArray()).ToArray();
        GameObject[] slots = { new GameObject(), Inactive(), Inactive(), Inactive() };
        GameObject[] parents = { Inactive(), Inactive(), Inactive() };
        Host.Wire(gameboy, "_gameboys", buttons, "_beads0", beads[0], "_beads1", beads[1], "_beads2", beads[2], "_beads3", beads[3],
            "_slots0", slots[0], "_slots1", slots[1], "_slots2", slots[2], "_slots3", slots[3], "_bead1Parent", parents[0], "_bead2Parent", parents[1], "_bead3Parent", parents[2]);
        GameboySlot entry = Add<GameboySlot>();
        GameboySlot goal = Add<GameboySlot>("_otherSlot", entry, "_winningSlot", true, "_controller", gameboy);
        Host.Wire(entry, "_otherSlot", goal);

        buttons[0].OnPointerDown(P);
        Host.Step();
        buttons[1].OnPointerDown(P);
        Host.Step();
        // Pressing button 1 has raised button 0 back to its up sprite. By then bead 0 has had one
        // step of each push: 0.2 along y from button 0 and 0.2 along x from button 1.
        Assert.Equal("up", looks[0].sprite.name);
        Assert.Equal(new Vector3(0.2f, 0.2f), (Vector3)beads[0][0].velocity);
        buttons[1].OnPointerDown(P);
        Host.Step();
        Assert.Equal(new Vector3(0.2f, 0.2f), (Vector3)beads[0][1].velocity);

        // in through the goal, out at the plain slot: not taken
        goal.SendMessage("OnTriggerEnter2D", beads[3][0].GetComponent<Collider2D>());
        // Entering the goal first leaves gravityScale at 0, unlike a bead entering at the plain
        // entry slot below.
        Assert.Equal(0, beads[3][0].gravityScale);
        buttons[1].OnPointerDown(P);
        // Each of screens 0 to 2 is emptied by sending its beads into the entry slot. Each bead
        // there gets gravity 1, and 0.2 s later the next screen must be showing.
        for (int s = 0; s < 3; s++)
        {
            foreach (Rigidbody2D bead in beads[s])
            {
                Assert.True(slots[s].activeSelf);
                entry.SendMessage("OnTriggerEnter2D", bead.GetComponent<Collider2D>());
                Assert.Equal(1, bead.gravityScale);
            }
            Host.Wait(0.2f);
            Assert.False(slots[s].activeSelf);
            Assert.True(slots[s + 1].activeSelf && parents[s].activeSelf);
            Assert.All(beads[s + 1], b => Assert.True(b.gameObject.activeSelf));
            Assert.Equal("up", looks[1].sprite.name);
            // the raised button pushes no more, and the next screen empties with no button held
            Host.Step();
            Assert.Equal(new Vector3(0, 0), (Vector3)beads[s + 1][0].velocity);
        }
    }
}
