/*
 * Two science puzzles. Balls enter the cup through collision messages, a reset clears a wrong
 * order, and the order green, red, yellow, blue reveals the needle. A dragged flask tilts and
 * swings back to its start when released.
 */
using UnityEngine;
using Xunit;

public class ScienceTests : SceneTest
{
    [Fact]
    public void BallsInTheRightColourOrderRevealTheNeedleAfterAWrongOrderIsReset()
    {
        GameObject resetButton = new GameObject(), needle = Inactive(), sparkles = Inactive();
        AudioSource win = Add<AudioSource>();
        ScienceCupController cup = Add<ScienceCupController>("_resetButton", resetButton, "_needleConsumer", needle, "_sparkles", sparkles, "_win", win);
        GameObject green = new GameObject("green ball"), red = new GameObject("red ball"), yellow = new GameObject("yellow ball"), blue = new GameObject("blue ball");
        Transform spot = new GameObject().transform;
        spot.position = new Vector3(3, 4);
        ResetScience reset = Add<ResetScience>("_controller", cup, "_greenBalls", new[] { green, red }, "_greenDropSpot", spot);

        // Red before green is a wrong order, so the needle stays hidden.
        foreach (GameObject ball in new[] { red, green, green, yellow, blue })
        {
            cup.SendMessage("OnCollisionEnter2D", new Collision2D(ball));
        }
        Assert.False(needle.activeSelf);
        // The reset moves the balls to the spot one at a time: green at once, red 0.3 s later.
        reset.OnPointerClick(P);
        Assert.Equal(spot.position, green.transform.position);
        Host.Wait(0.3f);
        Assert.Equal(spot.position, red.transform.position);
        Host.Wait(0.3f);
        green.transform.position = Vector3.zero;
        // A second click 0.6 s after the first leaves green where it was put.
        reset.OnPointerClick(P);
        Assert.Equal(Vector3.zero, green.transform.position);
        Host.Wait(1.7f);

        foreach (GameObject ball in new[] { green, red, yellow, blue })
        {
            cup.SendMessage("OnCollisionEnter2D", new Collision2D(ball));
        }
        Assert.True(needle.activeSelf && sparkles.activeSelf && win.isPlaying && !resetButton.activeSelf);
    }

    [Fact]
    public void ADraggedFlaskTiltsAcrossThePourAndSwingsBackWhenReleased()
    {
        GameObject flask = new GameObject("flask", typeof(Rigidbody2D));
        flask.transform.position = new Vector3(-81, 0);
        ScienceDrag drag = Host.Add<ScienceDrag>(flask, "_rb", flask.GetComponent<Rigidbody2D>());
        Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(-81, 1));
        drag.OnPointerDown(P);
        Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(-77.5f, 2));
        Host.Step();
        // The press at (-81, 1) was one unit above the flask, so that offset is kept and the mouse
        // at (-77.5, 2) puts it at (-77.5, 1).
        Assert.Equal(new Vector3(-77.5f, 1), flask.transform.position);
        Assert.Equal(265f, flask.transform.eulerAngles.z, 2);

        drag.OnPointerUp(P);
        Host.Wait(2f);
        Assert.True(Vector3.Distance(new Vector3(-81, 0), flask.transform.position) < 0.1f);
        // Euler angles run from 0 to 360, so above 359 means within one degree of upright.
        Assert.True(flask.transform.eulerAngles.z > 359f);
    }
}
