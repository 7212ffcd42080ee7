/*
 * Tests saving on leaving a level and the end screen that reads the saved values. Exit builds a
 * roster page whose first `added` of `total` items are marked added. It pairs that page with a
 * save controller for the next level and a navigation collider set to load a scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelExitTests : SceneTest
{
    private NavigationColliders Exit(int added, int total, int nextLevel, string scene)
    {
        RosterPage page = Add<RosterPage>("_rosterItems", Enumerable.Range(0, total).Select(i => Add<RosterItemConsumer>("_addedToRoster", i < added)));
        return Add<NavigationColliders>("_dialogueController", Dialog, "_camera", Add<CameraNavigation>("_animator", Add<Animator>()), "_shouldLoadNextScene", true, "_sceneToLoad", scene, "_saveController", Add<SaveController>("_rosterPage", page, "_nextLevel", nextLevel));
    }

    [Fact]
    public void LeavingALevelSavesOnceThenLoadsTheNextScene()
    {
        NavigationColliders exit = Exit(2, 3, 2, "Level2");
        // The second click is ignored, so totalItems is 2 rather than 4.
        exit.OnPointerClick(P);
        exit.OnPointerClick(P);
        Assert.Equal(2, PlayerPrefs.GetInt("totalItems"));
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        // The scene loads between 0.65 s and 0.7 s after the click.
        Host.Wait(0.65f);
        Assert.Null(SceneManager.loadedScene);
        Host.Wait(0.05f);
        Assert.Equal("Level2", SceneManager.loadedScene);
    }

    [Fact]
    public void EndScreenShowsTheRentItemsOfAllLevelsAndTheChosenCharacter()
    {
        // Two levels save 2 and then 1 item, so the end text reads 3/20.
        Exit(2, 3, 2, "Level2").OnPointerClick(P);
        Exit(1, 4, 3, "End").OnPointerClick(P);
        // cloak 1 picks s1 for the front and s2 from s.Skip(1) for the back. beak 2 picks s2, and
        // crown 1 shows crowns[1] only.
        PlayerPrefs.SetInt("cloak", 1);
        PlayerPrefs.SetInt("beak", 2);
        PlayerPrefs.SetInt("crown", 1);
        Sprite[] s = Enumerable.Range(0, 3).Select(i => new Sprite("s" + i)).ToArray();
        GameObject[] crowns = { Inactive(), Inactive() };
        SpriteRenderer front = Add<SpriteRenderer>(), back = Add<SpriteRenderer>(), beak = Add<SpriteRenderer>();
        Text text = Add<Text>();
        Add<GetPlayerData>("_collectedText", text, "_cloakFrontRenderer", front, "_cloakBackRenderer", back, "_beakRenderer", beak,
            "_cloakFront", s, "_cloakBack", s.Skip(1), "_beaks", s, "_crowns", crowns);
        Host.Step();
        Assert.Equal("3/20", text.text);
        Assert.Equal("s1", front.sprite.name);
        Assert.Equal("s2", back.sprite.name);
        Assert.Equal("s2", beak.sprite.name);
        Assert.True(crowns[1].activeSelf && !crowns[0].activeSelf);
    }
}
