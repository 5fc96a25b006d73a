// Stand-in for the Unity engine's scene loading, by the names the host registered, and for the UI
// state (Image, TextMeshProUGUI) that the scripts set and a host shows.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new();
        static string active, next;

        // The host's build settings: what makes a scene's objects, under the scene's name.
        public static void AddToBuild(string sceneName, Action builder) => builders[sceneName] = builder;

        public static Scene GetActiveScene() => new Scene { name = active };

        // Loads at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            if (builders.ContainsKey(sceneName)) next = sceneName;
            else Debug.LogError("Scene '" + sceneName + "' is not in the build settings; nothing loads");
        }

        internal static void EndFrame()
        {
            if (next == null) return;
            active = next;
            next = null;
            Engine.objects.Clear();
            builders[active]();
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public bool enabled = true;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text = "";
    }
}
