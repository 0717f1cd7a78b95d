// Stand-in for Unity's scene manager.

namespace UnityEngine.SceneManagement;

public record struct Scene(string name, int buildIndex);

public static class SceneManager
{
    public static string[] scenesInBuild;
    internal static readonly List<GameObject> objects = new();
    private static Scene activeScene;

    public static Scene GetActiveScene() => activeScene;
    public static void LoadScene(string sceneName) => LoadScene(Array.IndexOf(scenesInBuild, sceneName));

    /// <summary>
    /// Switches at once; Unity finishes loading on the next frame.
    /// </summary>
    public static void LoadScene(int sceneBuildIndex)
    {
        objects.Clear();
        activeScene = new(scenesInBuild[sceneBuildIndex], sceneBuildIndex);
    }
}
