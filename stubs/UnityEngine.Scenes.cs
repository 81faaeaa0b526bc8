// Stand-in for Unity's UI text and scene loading.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly Dictionary<string, Action> scenes = new();

        // Clears the objects and builds the named scene again; timeScale is left alone.
        public static void LoadScene(string sceneName)
        {
            Engine.all.Clear();
            scenes[sceneName]();
        }
    }
}
