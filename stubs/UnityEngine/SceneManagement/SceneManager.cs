// Stand-in for Unity's SceneManager.
namespace UnityEngine.SceneManagement;

/// <summary>
/// Loads scenes by name.
/// </summary>
public static class SceneManager
{
    public static void LoadScene(string sceneName)
    {
        // Destroys what was not kept, then the host builds the named scene
        Engine.LoadScene(sceneName);
    }
}
