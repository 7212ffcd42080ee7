/*
 * Drives the flute puzzle from start to reward. Three city characters are clicked in a sequence
 * that opens the route to the flutes. Two flutes of five buttons are then played, each naming the
 * other through _otherFlute and sharing the same reward objects. Solving the first flute only
 * plays its own win sound. Solving the second also plays the second sound, turns every character
 * to its pointing sprite, shows the shop, hides the back arrow, flicks the bug's wings and finally
 * raises the bug.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FluteTests : SceneTest
{
    [Fact]
    public void ThreeBoisLookingOpenTheFlutesAndBothPlayedRightRevealTheArmsAndTheBug()
    {
        GameObject shop = Inactive(), toFlutes = Inactive(), back = new GameObject("back");
        AudioSource one = Add<AudioSource>(), two = Add<AudioSource>();
        CityBoiController city = Add<CityBoiController>("_buttonToShopFront", shop, "_buttonToFluteBois", toFlutes, "_winSound", Add<AudioSource>());
        CityBoiLook[] bois = Enumerable.Range(0, 3).Select(i => Add<SpriteRenderer>()).Select(sr => Host.Add<CityBoiLook>(sr.gameObject, "_spriteRenderer", sr, "_pointingSprite", new Sprite("point"), "_controller", city, "_cronchSound", Add<AudioSource>())).ToArray();
        Host.Wire(city, "_cityBois", bois);
        InventoryWorldObject bug = Item("bug");
        BoxCollider2D bugCollider = Host.Add<BoxCollider2D>(bug.gameObject, "enabled", false);
        Animator flick = Add<Animator>();
        // The first flute's correct order is 2,0,4,1,3 and the second's is 0,1,2,3,4. Play
        // addresses buttons by their position in the flute's row, which is the _index set below.
        FluteController[] flutes = new[] { new[] { 2, 0, 4, 1, 3 }, new[] { 0, 1, 2, 3, 4 } }.Select(order => Add<FluteController>("_correctOrder", order,
            "_cityBoiController", city, "_rewardBugWingFlick", flick, "_bugInventory", bug, "_backArrow", back, "_oneWinSound", one, "_secondWinSound", two)).ToArray();
        FluteButtons[][] buttons = flutes.Select(f => Enumerable.Range(0, 5).Select(i => Add<SpriteRenderer>()).Select((sr, i) => Host.Add<FluteButtons>(sr.gameObject,
            "_spriteRenderer", sr, "_smokeAnimator", Host.Add<Animator>(sr.gameObject), "_fluteController", f, "_index", i)).ToArray()).ToArray();
        Host.Wire(flutes[0], "_otherFlute", flutes[1], "_fluteButtons", buttons[0]);
        Host.Wire(flutes[1], "_otherFlute", flutes[0], "_fluteButtons", buttons[1]);

        // Clicking characters 0,1,2,1 still leaves the flute route hidden. Only the further click
        // on character 1 below opens it.
        foreach (int i in new[] { 0, 1, 2, 1 })
        {
            bois[i].SendMessage("OnMouseDown");
        }
        Assert.False(toFlutes.activeSelf);
        bois[1].SendMessage("OnMouseDown");
        Assert.True(toFlutes.activeSelf);

        // A wrong attempt on the first flute, 0..4 against 2,0,4,1,3. Button 0 gets rise then
        // fall, the last button gets instantfall instead of fall, and no win sound plays.
        Play(buttons[0], 0, 1, 2, 3, 4);
        Assert.Equal(new[] { "rise", "fall" }, buttons[0][0].GetComponent<Animator>().triggers);
        Assert.Equal(new[] { "rise", "instantfall" }, buttons[0][4].GetComponent<Animator>().triggers);
        Assert.False(one.isPlaying);

        Play(buttons[0], 2, 0, 4, 1, 3);
        Assert.True(one.isPlaying);
        Assert.False(shop.activeSelf);
        Play(buttons[1], 0, 1, 2, 3, 4);
        Assert.True(two.isPlaying);
        Assert.All(bois, b => Assert.Equal("point", b.GetComponent<SpriteRenderer>().sprite.name));
        Assert.True(shop.activeSelf);
        Assert.False(back.activeSelf);
        Assert.Equal(new[] { "flip" }, flick.triggers);
        // The bug has risen and its collider is enabled only after a wait of just over one second.
        Host.Wait(1.1f);
        Assert.True(bug._risenToCenter);
        Assert.True(bugCollider.enabled);
    }

    /// <summary>
    /// Sends each listed button enter, down and exit in that order, one button at a time, as a
    /// pointer would.
    /// </summary>
    private static void Play(FluteButtons[] buttons, params int[] order)
    {
        foreach (int i in order)
        {
            buttons[i].SendMessage("OnMouseEnter");
            buttons[i].SendMessage("OnMouseDown");
            buttons[i].SendMessage("OnMouseExit");
        }
    }
}
