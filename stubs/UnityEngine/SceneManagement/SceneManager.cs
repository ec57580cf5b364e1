// Stand-in for Unity's scene manager: a scene is built in code by the builder the console host registered under its name.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();
        internal static string Pending;

        // Takes effect after the current frame
        public static void LoadScene(string sceneName)
        {
            Pending = sceneName;
        }
    }
}
