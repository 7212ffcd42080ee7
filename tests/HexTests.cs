/*
 * Tests the hex placement puzzle. Each piece's child collider knows its expected base and any
 * other bases where it may rest. Drop imitates grab, drag and release, sending the trigger
 * messages by hand in both directions. A piece released over no base goes back to its start, while
 * one released on an allowed base moves to that base at (x, 1). Once every base holds its expected
 * piece, the main controller triggers the stairs. With an intro controller wired in instead, it
 * triggers the building animator.
 */
using UnityEngine;
using Xunit;

public class HexTests : SceneTest
{
    [Fact]
    public void PiecesLockOnValidBasesReturnFromElsewhereAndAllCorrectLowerTheStairs()
    {
        Animator stairs = Add<Animator>();
        HexMainController main = Add<HexMainController>("_stairAnim", stairs);
        Collider2D b1 = Base(3), b2 = Base(-3);
        HexPuzzlePiece p1 = Piece(main, b1, b2), p2 = Piece(main, b2);
        Host.Wire(main, "_pieces", new[] { p1, p2 });
        Host.Step();

        // Released over (0,-4), away from both bases, so the piece returns to the origin.
        Drop(p1, null, null);
        Assert.Equal(Vector3.zero, p1.transform.position);
        // b2 is only an allowed base for p1, yet p1 still settles there at (-3, 1), and the stairs
        // stay untouched.
        Drop(p1, null, b2);
        Assert.Equal(new Vector3(-3, 1), p1.transform.position);
        Drop(p1, b2, b1);
        Assert.Equal(new Vector3(3, 1), p1.transform.position);
        Assert.Empty(stairs.triggers);

        // p2 fills its expected base while p1 sits on b1, so both detectors report correct and
        // LowerStairs fires exactly once.
        Drop(p2, null, b2);
        Assert.Equal(new[] { "LowerStairs" }, stairs.triggers);
        Assert.True(b1.GetComponent<HexBaseDetector>().CheckIfHoldingCorrectPiece() && b2.GetComponent<HexBaseDetector>().CheckIfHoldingCorrectPiece());
    }

    [Fact]
    public void SolvedHexInTheIntroLowersTheBuildingThenShowsTheComputer()
    {
        Animator building = Add<Animator>();
        GameObject computer = Inactive();
        HexMainController main = Add<HexMainController>("_introController", Add<IntroController>("_buildingAnim", building, "_computerObjectsToActivate", new[] { computer }));
        Collider2D b = Base(2);
        HexPuzzlePiece p = Piece(main, b);
        Host.Wire(main, "_pieces", new[] { p });
        Host.Step();

        Drop(p, null, b);
        Assert.Equal(new[] { "Lower" }, building.triggers);
        // The computer objects are shown 0.5 s after the building's Lower trigger.
        Host.Wait(0.5f);
        Assert.True(computer.activeSelf);
    }

    /// <summary>
    /// A base is a collider at (x, 1) with a child named spot and a detector. The asserted piece
    /// positions equal this base position.
    /// </summary>
    private static Collider2D Base(float x)
    {
        Collider2D c = Add<BoxCollider2D>();
        new GameObject("spot").transform.parent = c.transform;
        c.transform.position = new Vector3(x, 1);
        Host.Add<HexBaseDetector>(c.gameObject);
        return c;
    }

    /// <summary>
    /// Links piece and correct base both ways: the detector's _expectedHexPiece and the child's
    /// _expectedBase. The ok bases become _incorrectButOkBases.
    /// </summary>
    private static HexPuzzlePiece Piece(HexMainController main, Collider2D correct, params Collider2D[] ok)
    {
        GameObject go = new GameObject("piece", typeof(Rigidbody2D), typeof(BoxCollider2D));
        GameObject child = new GameObject("child", typeof(BoxCollider2D));
        child.transform.parent = go.transform;
        HexPuzzlePiece piece = Host.Add<HexPuzzlePiece>(go, "_rb", go.GetComponent<Rigidbody2D>(), "_collider", go.GetComponent<Collider2D>(), "_controller", main,
            "_hexChild", Host.Add<HexColliderChild>(child, "_expectedBase", correct.GetComponent<HexBaseDetector>(), "_incorrectButOkBases", System.Array.ConvertAll(ok, c => c.GetComponent<HexBaseDetector>())));
        Host.Wire(correct.GetComponent<HexBaseDetector>(), "_expectedHexPiece", piece);
        return piece;
    }

    /// <summary>
    /// The mouse is first placed on the piece for the press, then over the target, or (0,-4) when
    /// there is none, for one step of dragging. The trigger exits and enters go to both child and
    /// base before release, and the one-second wait lets the piece settle.
    /// </summary>
    private static void Drop(HexPuzzlePiece piece, Collider2D from, Collider2D to)
    {
        Input.mousePosition = Camera.main.WorldToScreenPoint(piece.transform.position);
        piece.OnPointerDown(P);
        Input.mousePosition = Camera.main.WorldToScreenPoint(to ? to.transform.position : new Vector3(0, -4));
        Host.Step();
        GameObject child = piece.transform.GetChild(0).gameObject;
        if (from) { child.SendMessage("OnTriggerExit2D", from); from.SendMessage("OnTriggerExit2D", child.GetComponent<Collider2D>()); }
        if (to) { child.SendMessage("OnTriggerEnter2D", to); to.SendMessage("OnTriggerEnter2D", child.GetComponent<Collider2D>()); }
        piece.OnPointerUp(P);
        Host.Wait(1f);
    }
}
