// Stand-in for the Unity engine: scene loading through the builders that the host registers.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        // Takes effect at the end of the current frame.
        public static void LoadScene(string sceneName)
        {
            int index = Engine.SceneIndex(sceneName);
            if (index < 0) throw new ArgumentException("Scene '" + sceneName + "' is not in the build");
            Engine.RequestLoad(index);
        }

        public static void LoadScene(int sceneBuildIndex) => Engine.RequestLoad(sceneBuildIndex);

        public static Scene GetActiveScene() => new Scene { name = Engine.SceneName(Engine.ActiveSceneIndex), buildIndex = Engine.ActiveSceneIndex };
    }
}

namespace UnityEngine.Networking
{
    // The scripts name this namespace and call nothing in it.
    internal static class NetworkingNamespace
    {
    }
}
