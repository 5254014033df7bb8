// Stand-in for the Unity engine's scene management. Scene files are not here: the build's scene
// list is BuildScenes.txt, shipped beside the program, and a loaded scene is an empty one.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Additive }

    public struct Scene
    {
        public string name;

        public bool isLoaded { get { return SceneManager.s_loaded.Contains(name); } }
    }

    public static class SceneManager
    {
        internal static readonly List<string> s_loaded = new List<string>();
        internal static readonly List<AsyncOperation> s_pending = new List<AsyncOperation>();
        static string[] s_buildScenes;

        internal static string[] BuildScenes
        {
            get
            {
                if (s_buildScenes == null)
                {
                    s_buildScenes = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "BuildScenes.txt")).Where(l => l.Trim() != "").ToArray();
                }
                return s_buildScenes;
            }
        }

        internal static bool InBuild(string sceneName)
        {
            return BuildScenes.Any(p => p == sceneName || Path.GetFileNameWithoutExtension(p) == sceneName);
        }

        public static int sceneCountInBuildSettings { get { return BuildScenes.Length; } }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            if (!InBuild(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            return Begin(() => s_loaded.Add(sceneName));
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            return s_loaded.Contains(sceneName) ? Begin(() => s_loaded.Remove(sceneName)) : null;
        }

        static AsyncOperation Begin(Action apply)
        {
            AsyncOperation operation = new AsyncOperation(apply);
            s_pending.Add(operation);
            return operation;
        }

        internal static void Advance()
        {
            foreach (AsyncOperation operation in s_pending.ToArray()) operation.Advance();
            s_pending.RemoveAll(o => o.isDone);
        }

        /// <summary>
        /// Any name gives a Scene here, loaded or not; Unity's GetSceneByName searches only loaded
        /// scenes and gives an invalid Scene otherwise.
        /// </summary>
        public static Scene GetSceneByName(string name) { return new Scene { name = name }; }

        public static bool SetActiveScene(Scene scene) { return scene.isLoaded; }
    }

    public static class SceneUtility
    {
        public static string GetScenePathByBuildIndex(int buildIndex) { return SceneManager.BuildScenes[buildIndex]; }
    }
}
