using System;
using System.Linq;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

/// <summary>
/// Does the host's part that Unity plays: the build order, each scene's objects, typed input and a
/// line for each frame.
/// </summary>
public static class Host
{
    /// <summary>
    /// Fills the build order, wiring each scene's objects as the inspector would, and loads the
    /// scene.
    /// </summary>
    public static void Start(int scene)
    {
        SceneManager.buildOrder.Clear();
        SceneManager.buildOrder.Add(() =>
        {
            GameObject game = new GameObject("game");
            game.AddComponent<StartScreen>();
            game.AddComponent<startScreenReset>();
        });
        SceneManager.buildOrder.Add(() =>
        {
            Sawit sawit = new GameObject("game").AddComponent<Sawit>();
            sawit.sawGoal = 10;
            sawit.handsaw = new GameObject("handsaw");
            sawit.saw = sawit.handsaw.AddComponent<Animator>();
            sawit.log = new GameObject("log").AddComponent<Animator>();
            sawit.success = Hidden("success");
            sawit.rbON = new GameObject("rbON");
            sawit.lbON = new GameObject("lbON");
        });
        SceneManager.buildOrder.Add(() =>
        {
            ScrewIt screwIt = new GameObject("game").AddComponent<ScrewIt>();
            screwIt.moveable = new GameObject("moveable");
            screwIt.screw = new GameObject("screw").AddComponent<Animator>();
            screwIt.driver = new GameObject("driver").AddComponent<Animator>();
            screwIt.success = Hidden("success");
        });
        SceneManager.buildOrder.Add(() =>
        {
            pullOut pull = new GameObject("game").AddComponent<pullOut>();
            pull.flower = new GameObject("flower");
            pull.success = Hidden("success");
            pull.pressBtn = new GameObject("pressBtn");
        });
        SceneManager.buildOrder.Add(() =>
        {
            new GameObject("game").AddComponent<toStartMenu>().aButton = Hidden("aButton");
        });
        SceneManager.LoadScene(scene);
        SceneManager.Frame();
    }

    static GameObject Hidden(string name)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(false);
        return gameObject;
    }

    /// <summary>
    /// One line of input: an action's name performs it, -name cancels it, Axis=value sets a stick
    /// axis, and a number N runs N frames instead of one. Returns what the last frame shows.
    /// </summary>
    public static string Step(string line)
    {
        int frames = 1;
        string[] axis = line.Split('=');
        if (axis.Length == 2)
        {
            Input.axes[axis[0]] = float.Parse(axis[1]);
        }
        else if (!int.TryParse(line, out frames))
        {
            frames = 1;
            InputAction.Send(line.TrimStart('-'), !line.StartsWith("-"));
        }
        for (int i = 0; i < frames; i++)
        {
            SceneManager.Frame();
        }
        return Show();
    }

    /// <summary>
    /// The scene's build index, then each active object with its position and its true animator
    /// bools.
    /// </summary>
    static string Show()
    {
        return SceneManager.GetActiveScene().buildIndex + string.Concat(
            SceneManager.GetActiveScene().GetRootGameObjects().Where(o => o.activeSelf).Select(o =>
                $" | {o.name} ({o.transform.position.x:0.##}, {o.transform.position.y:0.##}, {o.transform.position.z:0.##})"
                + string.Concat(o.GetComponent<Animator>()?.bools.Where(b => b.Value).Select(b => " " + b.Key) ?? [])));
    }

    public static void Main()
    {
        Start(0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Step(line.Trim()));
        }
    }
}
