using System;
using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds a scene through the engine's own loading, so Awake sees the inspector values, and steps
/// its first frame.
/// </summary>
static class Play
{
    public static void Scene(Action build)
    {
        Host.Reset();
        Host.Register("Test", build);
        SceneManager.LoadScene("Test");
        Host.Frames(1);
    }

    public static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();
}
