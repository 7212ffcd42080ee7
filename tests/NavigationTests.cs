/*
 * Tests inventory paging, camera navigation and the in-game menu. The inventory holds eight items
 * in six slots. Forward and back move the visible window by one. A second press within the 0.3 s
 * wait is ignored, and the buttons show only when there is somewhere to go. Camera clicks trigger
 * the camera and an extra animator, then refuse further clicks for a while. Escape toggles the
 * menu canvas, and the quit button fades and then loads the main menu.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class NavigationTests : SceneTest
{
    [Fact]
    public void MoreThanSixItemsPageTheInventoryForwardAndBack()
    {
        var items = Enumerable.Range(0, 8).Select(i => PickUp(Item("i" + i))).ToList();
        Assert.Equal((true, false), (Forward.activeSelf, Back.activeSelf));
        var forward = Host.Add<InventoryShift>(Forward, "_isForwardButton", true, "_inventoryManager", Manager);
        var back = Host.Add<InventoryShift>(Back, "_inventoryManager", Manager);
        // The second press lands inside the wait, so the window moves only one place, to items
        // 1..6.
        forward.OnPointerUp(P);
        forward.OnPointerUp(P);
        Assert.Equal(items.Skip(1).Take(6), Slots.Select(s => s._heldObject));
        Host.Wait(0.3f);
        // Once the wait has passed, forward moves again. Items 2..7 are now the last page, so
        // forward hides and back shows.
        forward.OnPointerUp(P);
        Assert.Equal(items.Skip(2), Slots.Select(s => s._heldObject));
        Assert.Equal((false, true), (Forward.activeSelf, Back.activeSelf));
        back.OnPointerUp(P);
        Host.Wait(0.3f);
        back.OnPointerUp(P);
        Assert.Equal(items.Take(6), Slots.Select(s => s._heldObject));
        Assert.Equal((true, false), (Forward.activeSelf, Back.activeSelf));
        Host.Wait(0.3f);
        // Removing items while paged forward keeps forward hidden, and with six items left there
        // is no next page.
        forward.OnPointerUp(P);
        Manager.RemoveInventoryObject(items[7]);
        Assert.False(Forward.activeSelf);
        Manager.RemoveInventoryObject(items[6]);
        Host.Wait(0.3f);
        back.OnPointerUp(P);
        Assert.False(Forward.activeSelf);
    }

    [Fact]
    public void NavigationMovesTheIdleCameraThenCoolsDownForASecond()
    {
        Animator camera = Add<Animator>(), door = Add<Animator>();
        camera.clipLength = 0.5f;
        var nav = Add<CameraNavigation>("_animator", camera);
        var sound = Add<AudioSource>();
        var right = Add<NavigationColliders>("_dialogueController", Dialog, "_camera", nav, "_trigger", "Right",
            "_extraAnimationToPlay", door, "_extraTrigger", "Open", "_clickSound", sound);
        var left = Add<NavigationColliders>("_dialogueController", Dialog, "_camera", nav, "_trigger", "Left");
        Dialog.SetDialogue("hi");
        // A click plays the click sound and clears the dialogue text.
        right.OnPointerClick(P);
        Assert.Equal((true, ""), (sound.isPlaying, DialogText.text));
        // Left and right clicks at once after the first are ignored. A click 0.6 s after the first
        // is ignored too and one at 1.1 s is accepted, so the 0.5 s clip alone does not set the
        // wait.
        left.OnPointerClick(P);
        right.OnPointerClick(P);
        Host.Wait(0.6f);
        right.OnPointerClick(P);
        Host.Wait(0.5f);
        right.OnPointerClick(P);
        Assert.Equal(new[] { "Right", "Right" }, camera.triggers);
        Assert.Equal(new[] { "Open", "Open" }, door.triggers);
        // With a 2 s clip, waiting 2.1 s allows one more trigger.
        camera.clipLength = 2f;
        Host.Wait(2.1f);
        right.OnPointerClick(P);
        Assert.Equal(3, camera.triggers.Count);

        var arrow = Add<Arrows>();
        arrow.Activate(false);
        Assert.False(arrow.gameObject.activeSelf);
    }

    [Fact]
    public void EscapeTogglesTheMenuContinueClosesItQuitLoadsTheMainMenu()
    {
        GameObject canvas = Inactive(), underline = Inactive(), fade = Inactive();
        var menu = Add<InGameMenuController>("_inGameMenuCanvas", canvas);
        var resume = Add<InGameMenuButton>("_isContinueButton", true, "_inGameMenuCanvas", canvas, "_inGameMenuController", menu,
            "_underline", underline);
        Escape();
        Assert.True(canvas.activeSelf);
        Escape();
        Assert.False(canvas.activeSelf);
        Escape();
        // Hovering the continue button shows its underline. Clicking it closes the menu and hides
        // the underline.
        resume.SendMessage("OnMouseOver");
        Assert.True(underline.activeSelf);
        resume.SendMessage("OnMouseExit");
        resume.OnPointerClick(P);
        Assert.Equal((false, false), (canvas.activeSelf, underline.activeSelf));
        Escape();
        Assert.True(canvas.activeSelf);

        var animator = Host.Add<Animator>(fade);
        // Quit shows the fade canvas and triggers FadeIn. The main menu scene loads between 0.68 s
        // and 0.7 s.
        Add<InGameMenuButton>("_fadeCanvasAnimator", animator, "_fadeCanvas", fade).OnPointerClick(P);
        Assert.True(fade.activeSelf);
        Assert.Equal(new[] { "FadeIn" }, animator.triggers);
        Host.Wait(0.68f);
        Assert.Null(SceneManager.loadedScene);
        Host.Wait(0.02f);
        Assert.Equal("Assets/Scenes/MainMenu.unity", SceneManager.loadedScene);
    }

    /// <summary>
    /// Queues an Escape key-up for one step.
    /// </summary>
    private static void Escape()
    {
        Input.keysUp.Add(KeyCode.Escape);
        Host.Step();
    }
}
