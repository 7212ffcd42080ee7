/*
 * Drives the soup scene through its components: stirring the spoon, the bowl swap, feeding
 * ingredients to the soup controller, the jar drag and reset, the scrap recipe and the knife
 * arrow. Food builds the five ingredient colliders, Mouse places the pointer over a world point,
 * and Feed sends each collider to the soup as a trigger enter. The order in Food is the one the
 * first test expects to win, and the second test feeds it out of order first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SoupTests : SceneTest
{
    /// <summary>
    /// Order matters: cherry, tinyTeeth, mushroom, tinyMoon, tinyDiamond is fed as-is for a win,
    /// and index 3 is the moon that the reset test moves.
    /// </summary>
    private static Collider2D[] Food()
    {
        return new[] { "cherry", "tinyTeeth", "mushroom", "tinyMoon", "tinyDiamond" }.Select(n => new GameObject(n, typeof(BoxCollider2D)).GetComponent<Collider2D>()).ToArray();
    }

    private static void Mouse(float x, float y)
    {
        // Converts the world point through the main camera so that components reading
        // Input.mousePosition see the pointer over that point.
        Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(x, y));
    }

    private static void Feed(Component soup, params Collider2D[] food)
    {
        food.ToList().ForEach(f => soup.SendMessage("OnTriggerEnter2D", f));
    }

    private static SoupController Soup(GameObject scrap, GameObject reset, AudioSource win)
    {
        return Host.Add<SoupController>(new GameObject("soup", typeof(BoxCollider2D)), "_scrapboi", scrap, "_resetButton", reset, "_add", Add<AudioSource>(), "_win", win);
    }

    [Fact]
    public void StirringThenTheRightOrderOfFiveGivesTheScrapThatTheRecipeTakes()
    {
        GameObject spoon = new GameObject("spoon", typeof(Rigidbody2D), typeof(BoxCollider2D)), opaque = new GameObject(), inner = Inactive();
        // Seven spoon frames with only frame 0 active; after pressing on the spoon at (-61, 0) and
        // moving through (-59.7, 2) to (-50, 0) over two steps, frame 2 is expected active and
        // frame 0 off.
        GameObject[] frames = Enumerable.Range(0, 7).Select(i => i == 0 ? new GameObject() : Inactive()).ToArray();
        SpoonSpin spin = Host.Add<SpoonSpin>(spoon, "_rb", spoon.GetComponent<Rigidbody2D>(), "_spoons", frames);
        spoon.transform.position = new Vector3(-61, 0);
        Mouse(-61, 0);
        spin.OnPointerDown(P);
        Mouse(-59.7f, 2);
        Host.Step();
        Mouse(-50, 0);
        Host.Step();
        Assert.True(frames[2].activeSelf && !frames[0].activeSelf);
        ShowInnerBowl bowl = Add<ShowInnerBowl>("_opaqueBowl", opaque, "_transparentBowl", inner);
        bowl.SendMessage("OnTriggerEnter2D", spoon.GetComponent<Collider2D>());
        Assert.True(inner.activeSelf && !opaque.activeSelf);
        bowl.SendMessage("OnTriggerExit2D", spoon.GetComponent<Collider2D>());
        Assert.True(opaque.activeSelf && !inner.activeSelf);

        Add<MusicSingleton>("_music", Add<AudioSource>());
        Add<MusicFader>("_spookyMusic", Add<AudioSource>());
        AudioSource win = Add<AudioSource>();
        InventoryWorldObject scrap = Item("scrap");
        scrap.gameObject.SetActive(false);
        GameObject reset = new GameObject(), toKnife = Inactive(), to2 = new GameObject(), paper = Inactive();
        SoupController soup = Soup(scrap.gameObject, reset, win);
        Feed(soup, Food());
        Assert.True(win.isPlaying && scrap.gameObject.activeSelf && !reset.activeSelf && !soup.GetComponent<Collider2D>().enabled);

        ScrapConsumer recipe = Add<ScrapConsumer>("_inventoryManager", Manager, "_dialogueController", Dialog, "_expectedObj", PickUp(scrap),
            "_4toKnife", toKnife, "_4to2", to2, "_scrap", paper);
        // Using the held scrap on the recipe should empty the first inventory slot, show the knife
        // route and the paper and hide the route to 2; a later click then shows "..." in the
        // dialogue.
        Use(scrap, recipe.gameObject);
        Assert.True(toKnife.activeSelf && paper.activeSelf && !to2.activeSelf && Slots[0]._heldObject == null);
        recipe.SendMessage("OnMouseDown");
        Host.Wait(0.1f);
        Assert.Equal("...", DialogText.text);
    }

    [Fact]
    public void AWrongOrderWinsNothingUntilResetSoupDropsTheIngredientsBack()
    {
        Collider2D[] food = Food();
        GameObject scrap = Inactive(), reset = new GameObject(), moon = food[3].gameObject;
        Rigidbody2D rb = Add<Rigidbody2D>();
        Collider2D lid = Host.Add<BoxCollider2D>(rb.gameObject);
        DragFinalJar jar = Host.Add<DragFinalJar>(rb.gameObject, "_rb", rb, "_collider", lid);
        GameObject h = new GameObject();
        Transform spot = h.transform;
        spot.position = new Vector3(4, 4);
        AudioSource win = Add<AudioSource>();
        SoupController soup = Soup(scrap, reset, win);
        ResetSoup resetSoup = Host.Add<ResetSoup>(reset, "_moonJar", jar, "_diamondJar", jar, "_toothJar", jar, "_controller", soup,
            "_moonHolder", h, "_toothHolder", h, "_diamondHolder", h, "_moons", new[] { moon }, "_misc", new[] { food[0].gameObject }, "_moonDropSpot", spot, "_miscDropSpot", spot);
        Host.Step();
        Mouse(0, 0);
        // Dragging from (0, 0) to (3, 1) should move the jar exactly there and tilt it more than 5
        // degrees.
        jar.OnPointerDown(P);
        Mouse(3, 1);
        Host.Step();
        Assert.True(rb.transform.position == new Vector3(3, 1) && rb.transform.eulerAngles.z > 5);
        jar.OnPointerUp(P);

        // Mushroom, cherry, tinyTeeth, moon, diamond is a wrong order; feeding the right order
        // straight after still wins nothing, and the reset button stays visible.
        Feed(soup, food[2], food[0], food[1], food[3], food[4]);
        Feed(soup, food);
        Assert.False(scrap.activeSelf || win.isPlaying || !reset.activeSelf);
        // After a reset click and a new drag, the lid is expected off, the moon hidden and the
        // cherry at the drop spot within 0.6 seconds; 1.45 seconds after a second click the moon
        // is at its spot, the lid back and the jar within 0.1 of the origin.
        resetSoup.OnPointerClick(P);
        jar.OnPointerDown(P);
        Mouse(5, 1);
        Host.Wait(0.6f);
        Assert.True(!lid.enabled && !moon.activeSelf);
        Assert.Equal(spot.position, food[0].transform.position);
        Host.Wait(0.1f);
        resetSoup.OnPointerClick(P);
        Assert.True(food[0].gameObject.activeSelf);
        Host.Wait(1.35f);
        Assert.True(moon.activeSelf && moon.transform.position == spot.position && lid.enabled && rb.transform.position.magnitude < 0.1f);
        Feed(soup, food);
        Assert.True(scrap.activeSelf && win.isPlaying);
    }

    [Fact]
    public void OnlyShowingEveryKnifeShowsTheUpArrow()
    {
        GameObject arrow = Inactive();
        KnifeController knives = Add<KnifeController>("_arrowUp", arrow);
        // Three knives, each a non-dissolving material with a ShowKnife on the same object; only
        // the third release shows the arrow, and 1.1 seconds after release a knife's material is
        // expected to be named "SlowWiggle".
        ShowKnife[] all = Enumerable.Range(0, 3).Select(i => Host.Add<PlayDissolveMat>(Add<SpriteRenderer>().gameObject, "_dissolveAway", false))
            .Select(m => Host.Add<ShowKnife>(m.gameObject, "_knifeToDissolve", m, "_controller", knives)).ToArray();
        Host.Wire(knives, "_knives", all);
        Host.Step();
        all[0].OnPointerUp(P);
        all[1].OnPointerUp(P);
        Host.Wait(1.1f);
        Assert.Equal("SlowWiggle", all[0].GetComponent<Renderer>().material.name);
        Assert.False(arrow.activeSelf);
        all[2].OnPointerUp(P);
        Assert.True(arrow.activeSelf);
    }
}
