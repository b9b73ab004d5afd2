using UnityEngine;
using Xunit;

// The scene and the frame loop are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job of the game, then the rules it rests on, through the example's scene.</summary>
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
            Assert.Null(Scene.Run(line));
        }
    }

    static Transform Find(string name) => Scene.Objects.Find(o => o.name == name)?.transform;

    [Fact]
    public void MenuFollowsZoomAndLeavesViewInPlay()
    {
        Run("");
        Assert.Equal(18, Find("Menu").localScale.x, 3);
        Assert.Equal(2, Find("Menu").localScale.y, 3);
        Assert.Equal(-4, Find("Menu").localPosition.y, 3);
        Run("scroll=-1", "");
        Assert.Equal(21.6, Find("Menu").localScale.x, 3);
        Run("Return");
        Assert.Equal(-10, Find("Menu").position.z);
        Run("Backspace");
        Assert.True(Find("Menu").position.z > Find("Main Camera").position.z);
    }
}
