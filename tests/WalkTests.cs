/*
 * Runs the walking scene: dragging the ball moves four parallax layers and the path, then trigger
 * messages from the ball's collider fade the character, raise the thought bubble and swap to the
 * next ball.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WalkTests : SceneTest
{
    [Fact]
    public void DraggingTheBallScrollsTheLayersAndTriggersSwapFadeAndThinkOnce()
    {
        Rigidbody2D rb = Add<Rigidbody2D>(), path = Add<Rigidbody2D>();
        GameObject front = new GameObject(), words = new GameObject(), big = new GameObject(), back = new GameObject();
        MoveBoiForward ball = Host.Add<MoveBoiForward>(rb.gameObject, "_rb", rb, "_pathRB", path, "_frontLayer", front,
            "_textLayer", words, "_bigLayer", big, "_backgroundLayer", back), next = Host.Add<MoveBoiForward>(Inactive());
        Input.mousePosition = new Vector3(1068, 540);
        Host.Step();
        ball.OnPointerDown(P);
        Host.Step();
        ball.OnPointerUp(P);
        Input.mousePosition = Vector3.zero;
        Host.Step();
        GameObject[] layers = { big, path.gameObject, words, back, front };
        // Each layer moves at its own rate: -81 divided by its x must round to 40 for the big
        // layer, path and text, 35 for the background and 30 for the front, so the front ends near
        // -2.7 and the big layer near -2.0.
        Assert.Equal(new[] { 40, 40, 40, 35, 30 }, layers.Select(g => (int)System.Math.Round(-81 / g.transform.position.x)));

        Collider2D me = Host.Add<BoxCollider2D>(rb.gameObject);
        GameObject body = new GameObject(), ghost = Inactive(), old = new GameObject(), dinner = Inactive();
        var fade = Add<FadeCharOnHover>("_charSprites", new[] { body }, "_alphaBoi", ghost);
        fade.SendMessage("OnTriggerEnter2D", me);
        Assert.Equal((false, true), (body.activeSelf, ghost.activeSelf));
        fade.SendMessage("OnTriggerExit2D", me);
        Assert.False(ghost.activeSelf);

        var bubble = Host.Add<PlayDissolveMat>(new GameObject("Bubble", typeof(SpriteRenderer)), "_dissolveAway", false);
        var wait = Add<Text>();
        var thought = Add<TriggerThoughtBubble>("_thoughtBubble", bubble, "_oldTextObject", old, "_haveDinnerText", dinner,
            "_1to2Nav", dinner, "_waitText", Host.Add<PlayDissolveMatText>(wait.gameObject, "_text", wait, "_dissolveAway", false));
        // Two enters 1.1 seconds apart; the bubble and wait text levels must sum to 0 at one
        // decimal place, with the old text hidden and the dinner text shown.
        for (int i = 0; i < 2; i++)
        {
            thought.SendMessage("OnTriggerEnter2D", me);
            Host.Wait(1.1f);
        }
        Assert.Equal(0f, bubble.GetComponent<Renderer>().material.GetFloat("_Level") + wait.material.GetFloat("_Level"), 1);
        Assert.Equal((false, true), (old.activeSelf, dinner.activeSelf));

        // Hitting the swap trigger hides the first ball and shows the second.
        Add<SwapBalls>("_firstBall", ball, "_secondBall", next).SendMessage("OnTriggerEnter2D", me);
        Assert.Equal((false, true), (ball.gameObject.activeSelf, next.gameObject.activeSelf));
    }
}
