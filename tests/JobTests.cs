/*
 * Plays input lines into the example scene and checks the camera, mode, menu and objects after
 * them. The constructor's rebuild also empties held keys, so each test starts alike. At size 5, a
 * screen pixel is 1/60 unit from the centre 400,300.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the game, then the rules it rests on, through the example's scene. The scene is
/// shared, so they stay in this one class, which xunit runs one test at a time.
/// </summary>
public class JobTests
{
    public JobTests()
    {
        Program.BuildScene();
    }

    static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            // An unknown word makes Scene.Run skip the whole line, so this stops a typo from
            // silently running no frames.
            Assert.Null(Scene.Run(line));
        }
    }

    static Transform Find(string name) => Scene.Objects.Find(o => o.name == name)?.transform;

    static CORE Core => Camera.main.GetComponent<CORE>();

    [Fact]
    public void PansAndZooms()
    {
        // 50 frames of 0.02 s are one second, in which W is expected to lift the camera 3 units.
        Run("50 W", "scroll=-2", "");
        Assert.Equal(3, Find("Main Camera").position.y, 3);
        Assert.Equal(7, Camera.main.orthographicSize);
    }

    [Fact]
    public void ZoomStopsAtOneAndShiftPansFaster()
    {
        Run("scroll=10", "", "50 D LeftShift");
        Assert.Equal(1, Camera.main.orthographicSize);
        Assert.Equal(10, Find("Main Camera").position.x, 3);
    }

    [Fact]
    public void SwitchesModesAndFreezesCameraInPlay()
    {
        Run("Return", "50 W");
        Assert.Equal(1, Core.GetGamemode());
        Assert.Equal(0.42, Camera.main.backgroundColor.g, 2);
        Assert.Equal(0, Find("Main Camera").position.y);
        Run("Backspace", "");
        Assert.Equal(0, Core.GetGamemode());
        Assert.Equal(0.56, Camera.main.backgroundColor.b, 2);
    }

    [Fact]
    public void ButtonAddsBlockAtCamera()
    {
        // With the camera at y 3, pixel y 36 is 3 + (36 − 300) / 60 = −1.4, inside the button box
        // around y 3 − 4 = −1.
        Run("50 W", "400,36", "Mouse0");
        Assert.Equal(3, Find("Block").position.y, 3);
    }

    [Fact]
    public void ClickBesideButtonOrInPlayAddsNothing()
    {
        // The first click lands at y −2.5, outside the button box from −4.5 to −3.5; the second
        // hits −4, but in play mode.
        Run("400,150", "Mouse0", "Return 400,60", "Mouse0");
        Assert.Null(Find("Block"));
    }

    [Fact]
    public void DragMovesPieceKeepingGrab()
    {
        // The press at x 3.1 grabs the Spike 0.1 right of centre; dragging to 4.1 puts it at 4,
        // and the move to 700 after release changes nothing.
        Run("586,330", "Mouse0", "Mouse0 646,330", "", "700,330");
        Assert.Equal(4, Find("Spike").position.x, 3);
    }

    [Fact]
    public void RightClickDeletesUntaggedPieceOnly()
    {
        // The empty line releases Mouse1 so the next press is new; pixel 400,360 is the Player at
        // (0, 1).
        Run("580,330 Mouse1", "", "400,360 Mouse1");
        Assert.Null(Find("Spike"));
        Assert.NotNull(Find("Player"));
    }

    [Fact]
    public void PlayerWalksAndJumps()
    {
        Run("", "Return", "10 D");
        float x = Find("Player").position.x;
        Assert.True(x > 0);
        Run("10 A D");
        Assert.True(Find("Player").position.x < x);
        Run("10 Space");
        Assert.True(Find("Player").position.y > 1);
    }

    [Fact]
    public void PlayerHoldsStillInEditAndCannotJumpInAir()
    {
        Run("");
        Find("Player").position = new Vector3(0, 3, 0);
        Run("10 D");
        Assert.Equal(new Vector3(0, 3, 0), Find("Player").position);
        Run("Return", "Space", "5 Space");
        Assert.True(Find("Player").position.y < 3);
    }

    [Fact]
    public void SpikeEndsRunForPlayerOnly()
    {
        Run("", "Return", "97 D");
        Assert.Equal(0, Core.GetGamemode());
        Program.BuildScene();
        Scene.Objects.Find(o => o.name == "Player").tag = "Untagged";
        Run("", "Return", "97 D");
        Assert.Equal(1, Core.GetGamemode());
    }

    [Fact]
    public void PlayerReturnsToPlacedPosition()
    {
        Run("", "Return", "20 D", "Backspace", "10");
        Assert.Equal(new Vector3(0, 1, 0), Find("Player").position);
    }

    [Fact]
    public void MenuFollowsZoomAndLeavesViewInPlay()
    {
        Run("");
        Assert.Equal(18, Find("Menu").localScale.x, 3);
        Assert.Equal(2, Find("Menu").localScale.y, 3);
        Assert.Equal(-4, Find("Menu").localPosition.y, 3);
        Run("scroll=-1", "");
        // 21.6 is 18 × 6 / 5: the expected scale grows in step with the size.
        Assert.Equal(21.6, Find("Menu").localScale.x, 3);
        Run("Return");
        Assert.Equal(-10, Find("Menu").position.z);
        Run("Backspace");
        Assert.True(Find("Menu").position.z > Find("Main Camera").position.z);
    }
}
