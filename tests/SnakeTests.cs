/*
 * Walks the snake puzzle end to end in one scene: dropping the snake, feeding birds to its
 * catcher, peeling its skin, then taking the mouse into the inventory. The snake collider and the
 * mouse spot are switched on by one stage and used by the next, so the stages depend on running in
 * this order.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SnakeTests : SceneTest
{
    [Fact]
    public void FourteenBirdsThenNineteenSkinClicksGiveTheMouse()
    {
        Animator anim = Add<Animator>();
        GameObject tinySnek = Inactive(), nav = Inactive();
        Add<DropSnek>("_snekAnim", anim, "_tinySnek", tinySnek, "_snekNavController", nav).OnPointerClick(P);
        Assert.Equal("drop", anim.triggers.Single());
        Assert.True(tinySnek.activeSelf && nav.activeSelf);

        Collider2D snek = Add<BoxCollider2D>("enabled", false), mouseSpot = Add<BoxCollider2D>("enabled", false);
        SnekBirdCatcher catcher = Add<SnekBirdCatcher>("_snekCollider", snek);
        Collider2D[] birds = Enumerable.Range(0, 15).Select(i => Add<BoxCollider2D>()).ToArray();
        // Birds 0 to 12 are thirteen catches, which must leave the snake collider off; the
        // fourteenth catch (index 13) enables it and destroys that bird, while the fifteenth bird
        // is left alive.
        birds.Take(13).ToList().ForEach(b => catcher.SendMessage("OnTriggerEnter2D", b));
        Assert.False(snek.enabled);
        catcher.SendMessage("OnTriggerEnter2D", birds[13]);
        catcher.SendMessage("OnTriggerEnter2D", birds[14]);
        Assert.True(snek.enabled && birds[13] == null && birds[14] != null);

        SpriteRenderer skin = Add<SpriteRenderer>();
        SnekSkin peel = Host.Add<SnekSkin>(snek.gameObject, "_skinSprites", Enumerable.Range(0, 20).Select(i => new Sprite("skin" + i)),
            "_skinRenderer", skin, "_mouseCollider", mouseSpot, "_snekCollider", snek);
        // Eighteen clicks through twenty sprites leave the mouse spot off; after two more the last
        // sprite, "skin19", shows, the mouse spot is on and the snake collider is off.
        for (int i = 0; i < 18; i++) { peel.OnPointerClick(P); }
        Assert.False(mouseSpot.enabled);
        peel.OnPointerClick(P);
        peel.OnPointerClick(P);
        Assert.Equal("skin19", skin.sprite.name);
        Assert.True(mouseSpot.enabled && !snek.enabled);

        InventoryWorldObject mouse = Item("mouse");
        mouse.gameObject.SetActive(false);
        GameObject tinyMouse = new GameObject();
        Host.Add<SnekMouse>(mouseSpot.gameObject, "_mouseInventoryObj", mouse, "_tinyMouse", tinyMouse).OnPointerClick(P);
        Host.Wait(0.6f);
        Assert.False(tinyMouse.activeSelf);
        Assert.Equal("mouse", DialogText.text);
        mouse.OnPointerClick(P);
        Assert.Same(mouse, Slots[0]._heldObject);
    }
}
