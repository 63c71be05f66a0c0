using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads scenes through the engine's own loading, so Awake sees the inspector values, and finds
/// what the player would see.
/// </summary>
static class Play
{
    /// <summary>Loads a scene of the example, after prepare has set saved data, and runs its first frame.</summary>
    public static void Load(string scene, Action prepare = null)
    {
        Host.Reset();
        prepare?.Invoke();
        Program.Register();
        SceneManager.LoadScene(scene);
        Host.Frames(1);
    }

    /// <summary>Loads a scene built by build, and runs its first frame.</summary>
    public static void Scene(Action build)
    {
        Host.Reset();
        Host.Register("Test", build);
        SceneManager.LoadScene("Test");
        Host.Frames(1);
    }

    public static GameObject Named(string name) => Host.Objects.First(o => o.name == name);

    public static T Find<T>() => Host.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).First();

    public static string Label(string name) => Named(name).GetComponent<Text>().text;

    public static bool Locked(string name) => !Named(name).GetComponent<Button>().interactable;

    public static string Output(Action act)
    {
        var old = Console.Out;
        var writer = new StringWriter();
        Console.SetOut(writer);
        try { act(); }
        finally { Console.SetOut(old); }
        return writer.ToString();
    }
}
