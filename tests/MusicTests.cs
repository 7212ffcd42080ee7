/*
 * Tests the music volumes. A level noise source registered before the MusicSingleton keeps volume
 * 1, while one registered after takes the 0.5 noise level. Using scrap cross-fades the main music
 * into the spooky track over about a second. FinalFade fades back and loads its scene. The second
 * test checks the cursor swap on hovering.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MusicTests : SceneTest
{
    [Fact]
    public void ScrapFadesToSpookyMusicAndFinalFadeFadesBackThenLoads()
    {
        AudioSource quiet = Add<AudioSource>(), loud = Add<AudioSource>(), main = Add<AudioSource>(), spooky = Add<AudioSource>("volume", 0f);
        Add<IndividualLevelNoises>("_audioSources", new[] { quiet });
        Add<MusicSingleton>("_music", main, "_noiseLevel", 0.5f);
        Add<MusicFader>("_spookyMusic", spooky);
        Add<IndividualLevelNoises>("_audioSources", new[] { loud });
        Assert.Equal(1f, quiet.volume);
        Assert.Equal(0.5f, loud.volume);

        InventoryWorldObject scrap = PickUp(Item("scrap"));
        GameObject knife = Inactive();
        ScrapConsumer recipe = Add<ScrapConsumer>("_inventoryManager", Manager, "_dialogueController", Dialog, "_expectedObj", scrap,
            "_4toKnife", knife, "_4to2", new GameObject(), "_scrap", Inactive());
        // Halfway through the fade both volumes are in between. After one second main is at 0 and
        // spooky at 1.
        Use(scrap, recipe.gameObject);
        Assert.True(knife.activeSelf);
        Assert.True(spooky.isPlaying);
        Assert.InRange(main.volume, 0.5f, 0.99f);
        Assert.InRange(spooky.volume, 0.01f, 0.5f);
        Host.Wait(1f);
        Assert.Equal(0f, main.volume);
        Assert.Equal(1f, spooky.volume);

        Animator fader = Add<Animator>();
        FinalFade end = Add<FinalFade>("_endOfSceneFader", fader, "_sceneToLoad", "End");
        // The double click triggers FadeIn only once. The scene loads between 0.65 s and 0.7 s,
        // and 0.3 s later the volumes are back at main 1 and spooky 0.
        end.OnPointerClick(P);
        end.OnPointerClick(P);
        Host.Wait(0.65f);
        Assert.Null(SceneManager.loadedScene);
        Host.Wait(0.05f);
        Assert.Equal("End", SceneManager.loadedScene);
        Assert.Equal(new[] { "FadeIn" }, fader.triggers);
        Host.Wait(0.3f);
        Assert.Equal(1f, main.volume);
        Assert.Equal(0f, spooky.volume);
    }

    [Fact]
    public void HoveringClickableThingsShowsTheClickableCursorUntilLeft()
    {
        Texture2D hand = new Texture2D(1, 1), arrow = new Texture2D(2, 2);
        CameraNavigation cam = Add<CameraNavigation>("_cursor", Add<cursor>("_clickableCursor", hand, "_normalCursor", arrow));
        // Each of the four clickable kinds sets the hand texture on enter and the arrow texture on
        // exit, through the camera's cursor.
        foreach (Component c in new Component[] { Add<NavigationColliders>("_camera", cam), Add<FinalFade>("_camera", cam),
            Add<ResetSoup>("_camera", cam), Add<ResetScience>("_camera", cam) })
        {
            c.SendMessage("OnMouseEnter");
            Assert.Same(hand, Cursor.current);
            c.SendMessage("OnMouseExit");
            Assert.Same(arrow, Cursor.current);
        }
    }
}
