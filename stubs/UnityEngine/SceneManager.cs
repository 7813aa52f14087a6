// Stand-in for the Unity engine: scenes registered by name and loaded at the end of a frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pending, active;

        // Takes the place of a build's scene list: the start registers how each scene is made.
        public static void AddScene(string name, Action build) => scenes[name] = build;

        public static void LoadScene(string sceneName) => pending = sceneName;

        public static Scene GetActiveScene() => new Scene { name = active };
    }
}
