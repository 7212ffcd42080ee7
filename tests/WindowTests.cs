/*
 * Covers the computer window and letter scenes: hover and click buttons that hide, show and
 * dissolve objects, a draggable window, and the two level-end buttons that save the level number
 * and load the next scene after a fade. The letter test chains opening the envelope, dragging it
 * onto the sketch, typing and the OK button. Mat builds a dissolve material on a new sprite and
 * Level reads its "_Level" value, where 1 is expected after the dissolve has run.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class WindowTests : SceneTest
{
    [Fact]
    public void ComputerWindowsSwapDissolveOpenTheNextWindowAndDrag()
    {
        GameObject plain = new GameObject(), lit = Inactive(), form = Inactive(), done = Inactive();
        PlayDissolveMat sprite = Mat(), piece = Mat();
        var button = Add<ComputerButton>("_objectsToHideOnHover", new[] { plain }, "_objectsToHideOnExit", new[] { lit },
            "_nextWindowObjects", new[] { form }, "_objectWindowThingsToDelete", new[] { plain }, "_dissolveSprites", new[] { sprite });
        // Hover hides the plain objects and shows the lit ones; exit restores them.
        button.OnPointerEnter(P);
        Assert.Equal((false, true), (plain.activeSelf, lit.activeSelf));
        button.OnPointerExit(P);
        Assert.Equal((true, false), (plain.activeSelf, lit.activeSelf));
        // Two releases a second apart, then half a second more, should replace the window with the
        // next one and bring the dissolve level to 1.
        button.OnPointerUp(P);
        Host.Wait(1f);
        button.OnPointerUp(P);
        Host.Wait(0.5f);
        Assert.Equal((false, true), (plain.activeSelf, form.activeSelf));
        Assert.Equal(1f, Level(sprite));

        var tiny = Add<TinyComputerClick>("_computerPieces", new[] { piece.gameObject }, "_objectsToDissolveIn", new[] { done });
        var box = Host.Add<BoxCollider2D>(tiny.gameObject);
        tiny.OnPointerUp(P);
        Host.Wait(1.1f);
        Assert.Equal((false, true), (box.enabled, done.activeSelf));
        Assert.Equal(1f, Level(piece));

        var fade = Add<Animator>();
        var apply = Add<ApplyButton>("_animator", fade, "_nextWindowToActivate", new[] { plain }, "_objectWindowThingsToDelete", new[] { form });
        // Two press and release pairs must fire "fadeOut" only once; 1.5 seconds later the next
        // window is shown and the old one hidden.
        foreach (string message in new[] { "OnMouseDown", "OnMouseUp", "OnMouseDown", "OnMouseUp" })
        {
            apply.SendMessage(message);
        }
        Assert.Equal(new[] { "fadeOut" }, fade.triggers);
        Host.Wait(1.5f);
        Assert.Equal((true, false), (plain.activeSelf, form.activeSelf));

        Add<SwapGameObjectsOnClick>("_objectsToActivate", new[] { form }, "_objectsToDeactivate", new[] { done }).OnPointerUp(P);
        Assert.Equal((true, false), (form.activeSelf, done.activeSelf));
        var sr = Add<SpriteRenderer>();
        Host.Add<SwapSpriteOnHover>(sr.gameObject, "_sr", sr, "_normalImg", new Sprite("dim"), "_highlightedImg", new Sprite("lit"),
            "_objectsToActivateOnClick", new[] { done });
        sr.SendMessage("OnMouseEnter");
        Assert.Equal("lit", sr.sprite.name);
        sr.SendMessage("OnMouseExit");
        sr.SendMessage("OnMouseUp");
        Assert.Equal(("dim", true), (sr.sprite.name, done.activeSelf));

        Add<DisableObjects>("objectsToDisable", new[] { form }, "objectsToEnable", new[] { lit }).OnPointerClick(P);
        // The second disabler waits before acting, so its target is still active right after the
        // click and off 0.2 seconds later.
        Add<DisableObjects>("objectsToDisable", new[] { done }, "_waitBeforeDisable", true).OnPointerClick(P);
        Assert.Equal((false, true, true), (form.activeSelf, lit.activeSelf, done.activeSelf));
        Host.Wait(0.2f);
        Assert.False(done.activeSelf);

        var rb = Add<Rigidbody2D>();
        Input.mousePosition = new Vector3(1014, 540);
        // From (1014, 540) to (1176, 648) is a move of 162 by 108 pixels, which lands the body at
        // (1.5, 1) from the origin: 108 pixels per world unit on both axes.
        Host.Add<ComputerWindowDrag>(rb.gameObject, "_rb", rb).OnPointerDown(P);
        Input.mousePosition = new Vector3(1176, 648);
        Host.Step();
        Assert.Equal(new Vector3(1.5f, 1), rb.transform.position);

        var black = Add<Animator>();
        // The level button is expected to store level 1, fire "FadeIn" on the black canvas and
        // load Level1 after two seconds.
        Add<ComputerButton>("_shouldLoadNextLevel", true, "_blackCanvasAnim", black).OnPointerUp(P);
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        Assert.Equal(new[] { "FadeIn" }, black.triggers);
        Host.Wait(2f);
        Assert.Equal("Assets/Scenes/Level1.unity", SceneManager.loadedScene);
    }

    [Fact]
    public void TheLetterOpensLandsOnTheSketchTypesAndLoadsLevelTwo()
    {
        GameObject big = Inactive(), closed = new GameObject(), open = Inactive(), outline = Inactive(), reply = Inactive(), ok = Inactive();
        var small = Add<LetterThings>("_bigEnv", big);
        Host.Add<BigLetter>(big, "_closedEnv", closed, "_openEnv", open);
        small.OnPointerUp(P);
        Assert.False(small.gameObject.activeSelf);
        big.GetComponent<BigLetter>().OnPointerUp(P);
        Assert.Equal((false, true), (closed.activeSelf, open.activeSelf));

        SpriteRenderer sr = Add<SpriteRenderer>(), tiny = Add<SpriteRenderer>();
        Collider2D sketch = Add<BoxCollider2D>();
        var letter = Host.Add<DragLetter>(sr.gameObject, "_rb", Host.Add<Rigidbody2D>(sr.gameObject), "_sketchCollider", sketch, "_sr", sr,
            "_env1Sprite", new Sprite("env1"), "_env2Sprite", new Sprite("env2"), "_tinyEnvSR", tiny, "_envOutlineObj", outline, "_clickCollider", reply);
        // Touching the sketch while held shows env2 and the outline; releasing copies env2 to the
        // small envelope and hides both the sketch collider and the letter.
        letter.OnPointerDown(P);
        letter.SendMessage("OnTriggerEnter2D", sketch);
        Assert.Equal(("env2", true), (sr.sprite.name, outline.activeSelf));
        letter.OnPointerUp(P);
        Assert.Equal("env2", tiny.sprite.name);
        Assert.Equal((false, false), (sketch.enabled, letter.gameObject.activeSelf));

        var text = Add<Text>();
        var typer = Host.Add<LetterTypeOnClick>(reply, "_text", text, "_string", "dear", "_nextObjectToActivate", ok);
        // The first release types only "d"; a second release 0.1 seconds later is expected to
        // finish "dear" within another 0.1 seconds.
        typer.OnPointerUp(P);
        Assert.Equal(("d", false), (text.text, ok.activeSelf));
        Host.Wait(0.1f);
        typer.OnPointerUp(P);
        Host.Wait(0.1f);
        Assert.Equal("dear", text.text);
        Animator window = Add<Animator>(), fade = Add<Animator>();
        Host.Add<OfferLetterOkButton>(ok, "_animator", window, "_fadeCanvasAnimator", fade);
        // OK stores level 2, fires "fadeOut" on the window and then "FadeIn" on the fade canvas,
        // and loads Level2 after 1.2 seconds.
        ok.SendMessage("OnMouseUp");
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.Equal(new[] { "fadeOut", "FadeIn" }, window.triggers.Concat(fade.triggers));
        Host.Wait(1.2f);
        Assert.Equal("Assets/Scenes/Level2.unity", SceneManager.loadedScene);
    }

    private static PlayDissolveMat Mat()
    {
        return Host.Add<PlayDissolveMat>(new GameObject("Mat", typeof(SpriteRenderer)));
    }

    private static float Level(PlayDissolveMat mat)
    {
        return mat.GetComponent<Renderer>().material.GetFloat("_Level");
    }
}
