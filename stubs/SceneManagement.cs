// Stand-in for the Unity engine's scene manager (UnityEngine.SceneManagement): a load takes place
// after the current frame (Engine.cs), by name or by index in the host's build list.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
        public static void LoadScene(int sceneBuildIndex) { Engine.LoadScene(Engine.Scenes[sceneBuildIndex]); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { LoadScene(sceneName); return new AsyncOperation(); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { LoadScene(sceneBuildIndex); return new AsyncOperation(); }
        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
    }
}
