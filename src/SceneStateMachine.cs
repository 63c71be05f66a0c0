using UnityEngine.SceneManagement;

/// <summary>
/// Switches between the MainMenu and GamePlay scenes.
/// </summary>
public static class SceneStateMachine
{
    public static void SwitchScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
