/*
 * Two tests of the mouse tenant's room and rent roster. The first clicks through the deer table,
 * fish can, mushroom pocket, catcher and a wave animation, then opens the roster with nothing
 * handed in. The second drops a roster coin where it can't be placed and then onto its active
 * place, then types the final letter and closes the roster.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RosterTests : SceneTest
{
    private static object Sprites(int n)
    {
        // A lazy sequence of n sprites named s0, s1 and so on.
        return Enumerable.Range(0, n).Select(i => new Sprite("s" + i));
    }

    [Fact]
    public void MouseTenantPuzzlesGiveTheHeartThenTheRosterOpensWithTheRentCollected()
    {
        InventoryWorldObject heart = Item("heart");
        heart.gameObject.SetActive(false);
        SpriteRenderer sr = Add<SpriteRenderer>();
        DeerTable deer = Host.Add<DeerTable>(new GameObject("deer", typeof(BoxCollider2D)), "_deerSprites", Sprites(8), "_spriteRenderer", sr,
            "_heartInventoryObj", heart);
        for (int i = 0; i < 9; i++) { deer.OnPointerUp(P); }
        // Nine clicks against eight sprites end on the last one, s7, with the deer's collider off.
        Assert.Equal("s7", sr.sprite.name);
        Assert.False(deer.GetComponent<Collider2D>().enabled);
        PickUp(heart);

        Collider2D finger = Add<BoxCollider2D>("enabled", false), fish = Add<BoxCollider2D>("enabled", false);
        FishCan can = Host.Add<FishCan>(new GameObject("can", typeof(BoxCollider2D)), "_tinSprites", Sprites(2), "_spriteRenderer", sr,
            "_fingerInventoryCollider", finger, "_fishInventoryCollider", fish);
        can.OnPointerUp(P);
        Assert.False(finger.enabled);
        can.OnPointerUp(P);
        can.OnPointerUp(P);
        // The first click leaves the finger collider off. After the third, both inventory
        // colliders are on and the can's own collider is off.
        Assert.True(finger.enabled && fish.enabled && !can.GetComponent<Collider2D>().enabled);

        GameObject mush = new GameObject("mush", typeof(Rigidbody2D), typeof(BoxCollider2D)), tiny = new GameObject();
        // The mushroom's collider starts disabled. Host.Wire returns the collider it set, so it
        // serves directly as the field value.
        MushroomPocket pocket = Host.Add<MushroomPocket>(mush, "_rb", mush.GetComponent<Rigidbody2D>(),
            "_coll", Host.Wire(mush.GetComponent<BoxCollider2D>(), "enabled", false), "_tinyMushroomToDelete", tiny);
        pocket.OnPointerDown(P);
        Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(1, 2));
        Host.Step();
        pocket.OnPointerUp(P);
        // The release at the mouse position (1, 2) sets z to 0.35, turns the collider on and
        // destroys the tiny mushroom.
        Assert.Equal(new Vector3(1, 2, 0.35f), mush.transform.position);
        Assert.True(mush.GetComponent<Collider2D>().enabled && tiny == null);

        Animator pocketAnim = Add<Animator>(), mainAnim = Add<Animator>();
        GameObject bowl = new GameObject();
        FirstScreenCatcher catcher = Add<FirstScreenCatcher>("_pocketAnimator", pocketAnim, "_mainAnimator", mainAnim, "_bowlCollider", bowl);
        BoxCollider2D[] pieces = Enumerable.Range(0, 11).Select(i => Add<BoxCollider2D>()).ToArray();
        foreach (BoxCollider2D p in pieces) { catcher.SendMessage("OnTriggerEnter2D", p); }
        // After eleven pieces the main animator has had move1 then move2, and the pocket has been
        // hidden once.
        Assert.Equal(new[] { "move1", "move2" }, mainAnim.triggers);
        Assert.False(bowl.activeSelf);
        Assert.Equal(new[] { "HidePocket" }, pocketAnim.triggers);
        // A destroyed UnityEngine.Object converts to false, so this checks that every piece was
        // destroyed.
        Assert.DoesNotContain(pieces, p => p);

        PlayAnimation wave = Add<PlayAnimation>("_animator", mainAnim, "_trigger", "wave");
        wave.OnPointerClick(P);
        wave.OnPointerClick(P);
        // The two clicks add a single trigger to the two already there.
        Assert.Equal(3, mainAnim.triggers.Count);

        GameObject roster = Inactive(), remaining = Inactive(), next = Inactive();
        Text text = Add<Text>();
        Host.Add<RemainingInventory>(remaining, "_manager", Manager, "_rosterPage", Add<RosterPage>("_rosterItems", new[] { Add<RosterItemConsumer>() }),
            "_text", text, "_nextSceneButton", next);
        Add<NextTenantClicked>("_camera", Add<CameraNavigation>("_animator", Add<Animator>()),
            "_rosterController", Add<RosterOpenClose>("_rosterCanvas", roster), "_remainingInv", remaining).OnPointerClick(P);
        // At 0.95 s the roster is still closed; 0.1 s later it and the remaining-inventory panel
        // are open.
        Host.Wait(0.95f);
        Assert.False(roster.activeSelf);
        Host.Wait(0.1f);
        Assert.True(roster.activeSelf && remaining.activeSelf);
        // The page holds one roster item and none was collected, hence 0/1, and the next-scene
        // button stays hidden.
        Assert.Equal("You collected 0/1 of their rent payment.", text.text);
        Assert.False(next.activeSelf);
    }

    [Fact]
    public void ARosterItemReleasedOverItsPlaceJoinsTheRosterElsewhereGoesBack()
    {
        GameObject onRoster = Inactive(), next = Inactive();
        RosterItemConsumer place = Add<RosterItemConsumer>("_itemOnRoster", onRoster);
        RectTransform spot = (RectTransform)new GameObject("spot", typeof(RectTransform)).transform;
        InventoryWorldObject coin = PickUp(Item("coin", "_isRosterItem", true, "_rosterConsumer", spot, "_rosterItemConsumer", place));
        Text text = Add<Text>();
        // The manager gets the remaining inventory, so a coin drop updates the rent text. The page
        // has two places, so counts are out of 2.
        Host.Wire(Manager, "_remainingInv", Add<RemainingInventory>("_manager", Manager, "_text", text, "_nextSceneButton", next,
            "_rosterPage", Add<RosterPage>("_rosterItems", new[] { place, Add<RosterItemConsumer>() })));
        // The first drop is at (900, 500) while the spot is at the origin. The second is over the
        // spot, but the spot is inactive. Neither is taken.
        Use(coin, null);
        spot.position = new Vector3(900, 500);
        spot.gameObject.SetActive(false);
        Use(coin, null);
        Host.Wait(3f);
        Assert.Same(coin, Slots[0]._heldObject);
        // After 3 s the coin is still in slot 0, and the slot is back near its start at (50, 50).
        Assert.True(Vector3.Distance(new Vector3(50, 50), Slots[0].transform.position) < 0.1f);
        Assert.False(onRoster.activeSelf);

        spot.gameObject.SetActive(true);
        Use(coin, null);
        // With the spot active at the drop point, the coin is taken: the roster item shows, the
        // text reads 1/2 and the next-scene button appears.
        Assert.True(onRoster.activeSelf);
        Assert.Equal("You collected 1/2 of their rent payment.", text.text);
        Assert.True(next.activeSelf);

        GameObject canvas = new GameObject(), ok = Inactive();
        Animator cam = Add<Animator>();
        OkGotItClicked okButton = Host.Add<OkGotItClicked>(ok, "_camera", Add<CameraNavigation>("_animator", cam), "_trigger", "away",
            "_openCloseController", Add<RosterOpenClose>(), "_actualRosterCanvas", canvas);
        SpriteRenderer art = Add<SpriteRenderer>();
        LetterTypeOnClick letter = Add<LetterTypeOnClick>("_text", text, "_string", "ok", "_isFinalRosterClick", true,
            "_rosterDissolves", new[] { Host.Add<PlayDissolveMat>(art.gameObject) }, "_okGotItClicked", okButton);
        letter.OnPointerUp(P);
        Host.Wait(0.1f);
        // The letter appends its string to the rent text, shows the OK button and hides itself,
        // and the dissolve _Level is above 0 after 0.1 s.
        Assert.EndsWith("payment.ok", text.text);
        Assert.True(ok.activeSelf && !letter.gameObject.activeSelf);
        Assert.True(art.material.GetFloat("_Level") > 0);
        okButton.OnPointerUp(P);
        Assert.False(canvas.activeSelf);
        Assert.Equal(new[] { "away" }, cam.triggers);
    }
}
