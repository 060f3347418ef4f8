using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    [Fact]
    public void StartAOnTheStartScreenLoadsSceneOneAtTheEndOfTheFrame()
    {
        Host.Start(0);
        InputAction.Send("StartA", true);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        SceneManager.Frame();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }
}
