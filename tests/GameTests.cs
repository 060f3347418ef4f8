/*
 * Tests that play the game through Host: each one loads a scene with Host.Start, feeds it input
 * lines or raw actions, and checks the objects of the active scene by name. Scene lists, enabled
 * actions, axes, GlobalTime and InGameUI.win are static and carry over from one test to the next.
 * Each test sets up the state it depends on before starting its scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    static int Scene => SceneManager.GetActiveScene().buildIndex;

    /// <summary>
    /// Finds inactive objects too, since the scene's roots are all its objects; First throws if the
    /// name is missing.
    /// </summary>
    static GameObject Find(string name)
    {
        return SceneManager.GetActiveScene().GetRootGameObjects().First(o => o.name == name);
    }

    static void Steps(params string[] lines)
    {
        foreach (string line in lines)
        {
            Host.Step(line);
        }
    }

    /// <summary>
    /// The winning step ran one frame; 79 more keep the scene, and the 80th after it loads the next
    /// build index.
    /// </summary>
    static void AssertNextSceneEightyFramesLater(int scene)
    {
        Host.Step("79");
        Assert.Equal(scene, Scene);
        Host.Step("1");
        Assert.Equal(scene + 1, Scene);
    }

    [Fact]
    public void StartScreenKeepsTheTimeAtTwentyAndStartALoadsSceneOneAtTheEndOfTheFrame()
    {
        Host.Start(0);
        GlobalTime.globalTime = 5f;
        Host.Step("1");
        Assert.Equal(20f, GlobalTime.globalTime);
        // Send runs no frame, so the load asked for stays pending until Frame ends.
        InputAction.Send("StartA", true);
        Assert.Equal(0, Scene);
        SceneManager.Frame();
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void SawingCountsAlternateStrokesAndLoadsTheNextSceneEightyFramesAfterTheGoal()
    {
        // Set beforehand so the later false check shows that starting the game clears it.
        InGameUI.win = true;
        Host.Start(1);
        Animator saw = Find("handsaw").GetComponent<Animator>();
        // A repeated right stroke counts once: two presses move the saw only -0.05.
        Steps("Rbumper", "Rbumper");
        Assert.Equal(-0.05f, Find("handsaw").transform.position.y, 4);
        Assert.True(saw.bools["saw_R_anim"]);
        Host.Step("Lbumper");
        Assert.Equal(-0.1f, Find("handsaw").transform.position.y, 4);
        Assert.True(saw.bools["saw_L_anim"] && !saw.bools["saw_R_anim"]);
        // Seven more strokes make nine counted; the next left one reaches sawGoal 10.
        Steps("Rbumper", "Lbumper", "Rbumper", "Lbumper", "Rbumper", "Lbumper", "Rbumper");
        Assert.False(InGameUI.win || Find("success").activeSelf);
        Host.Step("Lbumper");
        Assert.True(InGameUI.win && Find("success").activeSelf && Find("log").GetComponent<Animator>().bools["Win_anim"]);
        AssertNextSceneEightyFramesLater(1);
    }

    [Fact]
    public void SawingCountsTheFirstLeftStrokeButNotItsRepeat()
    {
        Host.Start(1);
        Steps("Lbumper", "Lbumper");
        Assert.Equal(-0.05f, Find("handsaw").transform.position.y, 4);
    }

    /// <summary>
    /// Left, up, right, down; axes stay set between steps, so each test clears them first.
    /// </summary>
    static readonly string[] circle = { "Horizontal=-1", "Vertical=1", "Horizontal=1", "Vertical=-1" };

    [Fact]
    public void ScrewingMovesByTheGrowingSpinForEachCircleAndWinsAfterTwelve()
    {
        Input.axes.Clear();
        Host.Start(2);
        Steps(circle);
        Assert.Equal(-0.05f, Find("moveable").transform.position.y, 4);
        Steps(circle);
        // The second circle moves twice as far: -0.05 then -0.1, -0.15 in all.
        Assert.Equal(-0.15f, Find("moveable").transform.position.y, 4);
        Host.Step("Spin");
        Assert.True(Find("screw").GetComponent<Animator>().bools["screw"] && Find("driver").GetComponent<Animator>().bools["driver"]);
        Host.Step("-Spin");
        Assert.False(Find("screw").GetComponent<Animator>().bools["screw"] || Find("driver").GetComponent<Animator>().bools["driver"]);
        // Circles three to eleven; the twelfth wins.
        for (int i = 3; i < 12; i++)
        {
            Steps(circle);
        }
        Assert.False(InGameUI.win);
        Steps(circle);
        Assert.True(InGameUI.win && Find("success").activeSelf);
        AssertNextSceneEightyFramesLater(2);
    }

    [Fact]
    public void ScrewingIgnoresTheFourMovesOutOfOrder()
    {
        Input.axes.Clear();
        Host.Start(2);
        Steps(circle.Reverse().ToArray());
        Assert.Equal(0f, Find("moveable").transform.position.y);
    }

    [Fact]
    public void FlowerRisesForEachPressAndTheLastPressLoadsTheNextSceneThatFrame()
    {
        Host.Start(3);
        GameObject success = Find("success");
        // Nineteen presses at 0.1 each give 1.9; the twentieth wins and loads scene 4 in the same
        // frame.
        for (int i = 0; i < 19; i++)
        {
            Host.Step("StartA");
        }
        Assert.Equal(1.9f, Find("flower").transform.position.y, 4);
        Assert.False(success.activeSelf);
        Host.Step("StartA");
        Assert.True(success.activeSelf);
        Assert.Equal(4, Scene);
    }

    [Fact]
    public void ReturnScreenTakesStartAOnlyOnceTheButtonShows()
    {
        Host.Start(4);
        // The press is sent before that frame's Update, while the button is still hidden, so it is
        // ignored.
        Steps("180", "StartA");
        Assert.Equal(4, Scene);
        Assert.True(Find("aButton").activeSelf);
        GlobalTime.globalTime = 5f;
        Host.Step("StartA");
        Assert.Equal(20f, GlobalTime.globalTime);
        Assert.Equal(0, Scene);
    }

    [Fact]
    public void PromptsFlashInTurns()
    {
        Host.Start(3);
        Host.Step("61");
        Assert.True(Find("pressBtn").activeSelf);
        Host.Step("61");
        Assert.False(Find("pressBtn").activeSelf);
        Host.Step("1");
        Assert.True(Find("pressBtn").activeSelf);

        Host.Start(1);
        // The right prompt shows for frames 1 to 121 and the left one for 122 to 242, never both.
        for (int frame = 1; frame <= 242; frame++)
        {
            Host.Step("1");
            Assert.Equal(frame <= 121, Find("rbON").activeSelf);
            Assert.NotEqual(Find("rbON").activeSelf, Find("lbON").activeSelf);
        }
        Host.Step("1");
        Assert.True(Find("rbON").activeSelf && !Find("lbON").activeSelf);
    }
}
