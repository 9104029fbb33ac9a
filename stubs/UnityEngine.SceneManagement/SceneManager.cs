// Stand-in for Unity's engine (UnityEngine.SceneManagement). The scenes hook is the stand-in's
// own: Unity reads scene files, here the host program registers the code that builds each scene.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Hook: how each scene of the build is made, by name.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        /// <summary>The scene replaces the current one's objects before the next frame.</summary>
        public static void LoadScene(string sceneName) => EngineLoop.pendingScene = sceneName;

        public static Scene GetActiveScene() => new Scene();
    }

    public struct Scene
    {
        public GameObject[] GetRootGameObjects() => EngineLoop.roots.ToArray();
    }
}
