/*
 * Walks the intro in order. Dragging the ball dissolves the track. The two legs placed in their
 * slots show the meal plate and swap the bug and meal materials. Two bites on the plate show the
 * city and set the building wiggling. Solving the hex lowers the building, then shows the desk and
 * hides the building. Each stage's objects are PlayDissolveMat or PlayDissolveMatText components
 * whose _Level float and material name the test reads through Mat. Their
 * _objectsToActivateAfterDissolved colliders are how one stage enables the next.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class IntroTests : SceneTest
{
    [Fact]
    public void TheIntroGoesFromBallToLegsMealBuildingAndComputer()
    {
        var gate = Add<BoxCollider2D>();
        gate.enabled = false;
        PlayDissolveMat track = Shape(false, gate);
        var rb = Add<Rigidbody2D>();
        var label = Add<Text>();
        var ball = Host.Add<BallDragIntro>(rb.gameObject, "_rb", rb, "_initialOffset", 0f, "_dissolveRenderer", label,
            "_listOfNextTrackItems", new[] { track });
        PlayDissolveMat bug = Shape(true), meal = Shape(false), building = Shape(false), computer = Shape(false);
        var plate = Host.Add<BoxCollider2D>(Inactive());
        plate.enabled = false;
        PlayDissolveMatText bugText = Label(true), mealText = Label(false, plate);
        GameObject[] bites = { new GameObject(), new GameObject() };
        GameObject city = Inactive(), desk = Inactive();
        var lower = Add<Animator>();
        BugLegSlot[] slots = { Add<BugLegSlot>(), Add<BugLegSlot>() };
        var intro = Add<IntroController>("_listOfBugParts", new[] { bug }, "_bugText", new[] { bugText },
            "_listOfMealThings", new[] { meal }, "_mealText", new[] { mealText }, "_mealColliders", new[] { plate.gameObject },
            "_listOfBuildingParts", new[] { building }, "_objectsToActivate", new[] { city }, "_buildingAnim", lower,
            "_computerPieces", new[] { computer }, "_computerObjectsToActivate", new[] { desk });
        BugLegDrag[] legs = { Leg(intro, slots[0]), Leg(intro, slots[1]) };
        var bite = Host.Add<MealClick>(plate.gameObject, "_objectsToDelete", bites, "_clickCollider", plate, "_controller", intro);
        Host.Wire(intro, "_bugLegs", legs, "_mealClicks", new[] { bite });
        Host.Step();
        ball.OnPointerDown(P);
        // With the mouse at x 1068, the label's _Level reads 0.5 while the track still sits at 1.
        Input.mousePosition = new Vector3(1068, 540);
        Host.Step();
        Assert.Equal(0.5f, label.material.GetFloat("_Level"), 3);
        Assert.Equal(1f, Mat(track).GetFloat("_Level"));
        // Moving to x 1176 and waiting 1.1 s finishes the drag: the track's level drops to 0 or
        // below and its gate collider is enabled.
        Input.mousePosition = new Vector3(1176, 540);
        Host.Wait(1.1f);
        Assert.True(Mat(track).GetFloat("_Level") <= 0f && gate.enabled);

        // A leg dropped outside any slot is given gravityScale 0.5.
        Drop(legs[0], null);
        Assert.Equal(0.5f, legs[0].GetComponent<Rigidbody2D>().gravityScale);
        // A leg placed in its slot loses its collider. The plate stays hidden until the other leg
        // is placed too.
        Drop(legs[0], slots[0]);
        Assert.Equal((false, false), (legs[0].GetComponent<Collider2D>().enabled, plate.gameObject.activeSelf));
        Drop(legs[1], slots[1]);
        // After both legs and 1.1 s, the plate is shown and clickable. Bug and bug text both end
        // at level 1, so their product is 1. The meal and its text now carry the SlowWiggle and
        // MellowWiggle materials.
        Host.Wait(1.1f);
        Assert.Equal((true, true), (plate.gameObject.activeSelf, plate.enabled));
        Assert.Equal(1f, Mat(bug).GetFloat("_Level") * Mat(bugText).GetFloat("_Level"));
        Assert.Equal("SlowWiggle MellowWiggle", Mat(meal).name + " " + Mat(mealText).name);

        // Each click removes one bite. The first click hides bites[0] but not the city, and the
        // second, after 1.1 s, disables the plate and shows the city.
        bite.OnPointerUp(P);
        Assert.Equal((false, false), (bites[0].activeSelf, city.activeSelf));
        bite.OnPointerUp(P);
        Host.Wait(1.1f);
        Assert.Equal((false, true), (plate.enabled, city.activeSelf));
        Assert.Equal("SlowWiggle", Mat(building).name);

        // HexPuzzleSolved triggers Lower at once. The desk appears and the building hides only
        // after a further 4.4 s.
        intro.HexPuzzleSolved();
        Assert.Equal(new[] { "Lower" }, lower.triggers);
        Host.Wait(4.4f);
        Assert.Equal((true, false), (desk.activeSelf, building.gameObject.activeSelf));
        Assert.Equal("SlowWiggle", Mat(computer).name);
    }

    private static PlayDissolveMat Shape(bool shown, params Collider2D[] colliders)
    {
        return Host.Add<PlayDissolveMat>(new GameObject("Shape", typeof(SpriteRenderer)), "_dissolveAway", shown, "_objectsToActivateAfterDissolved", colliders);
    }

    private static PlayDissolveMatText Label(bool shown, params Collider2D[] colliders)
    {
        var text = Add<Text>();
        return Host.Add<PlayDissolveMatText>(text.gameObject, "_text", text, "_dissolveAway", shown, "_objectsToActivateAfterDissolved", colliders);
    }

    /// <summary>
    /// Reads a Text's material when the component has one, otherwise its Renderer's.
    /// </summary>
    private static Material Mat(Component c)
    {
        Text text = c.GetComponent<Text>();
        return text ? text.material : c.GetComponent<Renderer>().material;
    }

    private static BugLegDrag Leg(IntroController intro, BugLegSlot slot)
    {
        var leg = Add<BoxCollider2D>();
        Host.Wire(slot, "_expectedLegCollider", leg);
        return Host.Add<BugLegDrag>(leg.gameObject, "_rb", Host.Add<Rigidbody2D>(leg.gameObject), "_correctSpot", slot,
            "_introController", intro, "_detectionCollider", leg);
    }

    /// <summary>
    /// A null slot means the leg is released in open air. Otherwise the slot receives the leg's
    /// collider between press and release. The 1.6 s wait covers the leg's movement.
    /// </summary>
    private static void Drop(BugLegDrag leg, BugLegSlot slot)
    {
        leg.OnPointerDown(P);
        slot?.SendMessage("OnTriggerEnter2D", leg.GetComponent<Collider2D>());
        leg.OnPointerUp(P);
        Host.Wait(1.6f);
    }
}
