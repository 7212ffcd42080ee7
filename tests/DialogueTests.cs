/*
 * Checks the dialogue controller's typing and the four talkers. After 0.02 s only "he" of "hello"
 * shows, a new line replaces one still typing, and clearing empties both text fields. Each talker
 * is clicked four times, and the line shown after each 0.6 s wait is recorded. BoyDialogue and
 * ClickToChangeDialogue start at the first statement, MovingBoiText and WinController at the
 * second. Once each talker's finishing condition is set, its next click gives its own closing
 * line.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class DialogueTests : SceneTest
{
    [Fact]
    public void DialogueTypesLetterByLetterAndTalkersCycleThenSayTheirFinalLine()
    {
        var other = Add<Text>();
        Host.Wire(Dialog, "_otherTextItems", new[] { other });
        Dialog.SetDialogue("hello");
        Host.Wait(0.02f);
        Assert.Equal("he", DialogText.text);
        Dialog.SetDialogue("yo");
        Host.Wait(0.1f);
        Dialog.SetOtherDialogue("hm");
        Host.Wait(0.1f);
        Assert.Equal(("yo", "hm"), (DialogText.text, other.text));
        Dialog.ClearDialogue();
        Assert.Equal("", DialogText.text + other.text);

        string[] lines = { "a", "b", "c" };
        var boy = Add<BoyDialogue>("_dialogueController", Dialog, "_statements", lines);
        var change = Add<ClickToChangeDialogue>("_dialogueController", Dialog, "_statements", lines);
        var mover = Add<MovingBoiText>("_dialogueController", Dialog, "_statements", lines);
        GameObject end = Inactive();
        var win = Add<WinController>("_dialogueController", Dialog, "_statements", lines, "_endNav", end);
        Assert.Equal("abca", Says(boy, 4));
        Assert.Equal("abca", Says(change, 4));
        Assert.Equal("bcab", Says(mover, 4));
        Assert.Equal("bcab", Says(win, 4));

        boy.itemsInCorrectOrder = change.itemsInCorrectOrder = true;
        mover.RoomFinished();
        win.SetRodent();
        // With only the rodent set, the win talker still gives a statement and the end stays
        // hidden. The bowl is needed too.
        Assert.Equal(("c", false), (Says(win, 1), end.activeSelf));
        win.SetBowl();
        Assert.True(end.activeSelf);
        Assert.StartsWith("thank you, see", Says(win, 1));
        Assert.StartsWith("yea, that", Says(mover, 1));
        Assert.StartsWith("genuinely", Says(change, 1));
        Assert.StartsWith("thank you! i'll", Says(boy, 1));
    }

    /// <summary>
    /// Joins the line shown after each click, so three one-letter statements clicked four times
    /// give four letters, such as abca.
    /// </summary>
    private string Says(IPointerClickHandler talker, int clicks)
    {
        return string.Concat(Enumerable.Range(0, clicks).Select(i =>
        {
            talker.OnPointerClick(P);
            Host.Wait(0.6f);
            return DialogText.text;
        }));
    }
}
