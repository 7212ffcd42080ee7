/*
 * Tests the two stomach puzzles with generated ball bodies: feeding breakfast to the mouth so that
 * food balls drop and are caught for the bone, and pushing watch balls into a bucket to open the
 * watch. Balls builds each body at (3, 0), active or not as asked, and Press simulates a held
 * mouse at screen point (960, 540) for one step.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StomachTests : SceneTest
{
    [Fact]
    public void FoodInTheMouthDropsFoodballsAndThirteenThenTenCaughtGiveTheBone()
    {
        InventoryWorldObject egg = PickUp(Item("egg")), toast = PickUp(Item("toast")), bone = Item("bone");
        bone.gameObject.SetActive(false);
        // Twenty-three balls are split 13 and 10 between the click's two body groups, all starting
        // inactive.
        Rigidbody2D[] balls = Balls(23, false);
        GameObject stomach = new GameObject("stomach", typeof(BoxCollider2D)), check = Inactive();
        StomachClick click = Host.Add<StomachClick>(stomach, "rigidbodies1", balls.Take(13), "rigidbodies2", balls.Skip(13), "stomach", stomach);
        Animator jaw = Add<Animator>();
        AudioSource win = Add<AudioSource>();
        MouthEatController mouth = Add<MouthEatController>("_inventoryManager", Manager, "_animator", jaw, "_openTrigger", "open", "_expectedObjects", new[] { egg, toast },
            "_stomachClick", click, "_prizeBone", bone, "_consumeBreakfastCheck", check, "_cronchAudio", Add<AudioSource>(), "_winAudio", win);
        FoodballCatcher catcher = Add<FoodballCatcher>("_stomachClick", click, "_mouthController", mouth);

        Use(egg, mouth.gameObject);
        Use(toast, mouth.gameObject);
        // Using egg and toast on the mouth should, within seven seconds, activate all 23 balls; a
        // press is then expected to push them toward positive x.
        Host.Wait(7f);
        Assert.All(balls, b => Assert.True(b.gameObject.activeSelf));
        Press();
        Assert.True(balls[22].velocity.x > 0);
        // Each catch must destroy the ball, and the breakfast check stays off until all 23 are
        // caught; 0.2 seconds after the last, the bone, the check and the win sound show, and the
        // jaw has received only "open".
        foreach (Rigidbody2D ball in balls)
        {
            Assert.False(check.activeSelf);
            catcher.SendMessage("OnTriggerEnter2D", ball.GetComponent<Collider2D>());
            Assert.True(ball == null);
        }
        Host.Wait(0.2f);
        Assert.True(bone.gameObject.activeSelf && check.activeSelf && win.isPlaying);
        Assert.Equal("open", jaw.triggers.Single());
    }

    [Fact]
    public void ClicksPushTheWatchBallsAndFiveInTheBucketOpenTheWatch()
    {
        Rigidbody2D[] balls = Balls(5, true);
        SpriteRenderer watch = Add<SpriteRenderer>();
        BoxCollider2D body = Host.Add<BoxCollider2D>(watch.gameObject);
        GameObject button = Inactive(), bowl = new GameObject();
        AudioSource win = Add<AudioSource>();
        WristWatchClick click = Host.Add<WristWatchClick>(watch.gameObject, "rigidbodies", balls, "miniBowlObject", bowl, "_watchBodyCollider", body,
            "_spriteRenderer", watch, "_openWatch", new Sprite("open"), "_button", button, "_winAudio", win);
        WristWatchWin bucket = Add<WristWatchWin>("_wristWatchClick", click);
        Press();
        Assert.True(balls[0].velocity.x > 0);

        // The bucket counts by event, not by ball: four enters, an exit and an enter leave a net
        // of four, so no button after a second; enter, exit, enter adds one more for five, which
        // should destroy all balls and open the watch within 0.5 seconds.
        foreach (string move in new[] { "Enter", "Enter", "Enter", "Enter", "Exit", "Enter" })
        {
            bucket.SendMessage("OnTrigger" + move + "2D", balls[0].GetComponent<Collider2D>());
        }
        Host.Wait(1f);
        Assert.False(button.activeSelf);
        foreach (string move in new[] { "Enter", "Exit", "Enter" })
        {
            bucket.SendMessage("OnTrigger" + move + "2D", balls[0].GetComponent<Collider2D>());
        }
        Host.Wait(0.5f);
        Assert.True(balls.All(b => b == null) && button.activeSelf && win.isPlaying);
        Assert.Equal("open", watch.sprite.name);
        Assert.False(body.enabled || bowl.activeSelf);
    }

    private static Rigidbody2D[] Balls(int count, bool active)
    {
        return Enumerable.Range(0, count).Select(i =>
        {
            GameObject ball = new GameObject("ball", typeof(Rigidbody2D), typeof(BoxCollider2D));
            ball.transform.position = new Vector3(3, 0);
            ball.SetActive(active);
            return ball.GetComponent<Rigidbody2D>();
        }).ToArray();
    }

    private static void Press()
    {
        Input.mousePosition = new Vector3(960, 540);
        Input.mouseDown = true;
        Host.Step();
    }
}
