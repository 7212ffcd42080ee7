/*
 * Checks that the magnifying glass click and the hanging button release each reveal an inventory
 * item, and that both items have risen to the centre within 0.6 s.
 */
using UnityEngine;
using Xunit;

public class RevealTests : SceneTest
{
    [Fact]
    public void TheMagnifyingGlassAndTheHangingButtonRevealItemsThatRise()
    {
        InventoryWorldObject lens = Item("lens"), button = Item("button");
        lens.gameObject.SetActive(false);
        button.gameObject.SetActive(false);
        MagnifyingGlass glass = Add<MagnifyingGlass>("_invObj", lens);
        SpriteRenderer hanging = Add<SpriteRenderer>();
        Collider2D coll = hanging.gameObject.AddComponent<BoxCollider2D>();
        HangingButtonInvHandler handler = Host.Add<HangingButtonInvHandler>(hanging.gameObject, "_sr", hanging, "_loneStringSprite", new Sprite("string"),
            "_collider", coll, "_buttonInvObj", button);

        glass.OnPointerClick(P);
        Assert.False(glass.gameObject.activeSelf);
        handler.OnPointerUp(P);
        Assert.Equal("string", hanging.sprite.name);
        Assert.False(coll.enabled);
        Host.Wait(0.6f);
        Assert.True(lens._risenToCenter && button._risenToCenter);
        // The dialog ends on the button's display name.
        Assert.Equal("button", DialogText.text);
    }
}
