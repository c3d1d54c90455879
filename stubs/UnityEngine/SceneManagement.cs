// Stand-in for Unity's scene manager (UnityEngine.SceneManagement). LoadScene takes effect at the
// end of the frame; LoadSceneAsync takes about a second, while the asking scene runs on.
// sceneLoaded lets the host build the new scene's objects.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };

        public static void LoadScene(string sceneName) => Engine.RequestLoad(sceneName, 0);

        public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.RequestLoad(sceneName, 1);

        internal static void Raise(Scene scene) => sceneLoaded?.Invoke(scene, LoadSceneMode.Single);
    }
}
