// Stand-in for the Unity engine: scenes (SceneManager, Scene, LoadSceneMode). Scenes have no
// content: loading one records it by name.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }

    public struct Scene
    {
        internal int handle;
        internal string sceneName;

        public string name
        {
            get { return sceneName; }
        }

        public override bool Equals(object other) { return other is Scene && ((Scene)other).handle == handle; }
        public override int GetHashCode() { return handle; }
    }

    /// <summary>
    /// The loaded scenes, in load order. At start (and after Host.Reset()) one untitled scene,
    /// named "", is loaded and active.
    /// </summary>
    public static class SceneManager
    {
        static readonly List<Scene> scenes = new List<Scene>();
        static Scene active;
        static int lastHandle;

        static SceneManager()
        {
            ResetScenes();
        }

        public static int sceneCount
        {
            get { return scenes.Count; }
        }

        public static Scene GetSceneAt(int index)
        {
            return scenes[index];
        }

        public static Scene GetActiveScene()
        {
            return active;
        }

        /// <summary>
        /// Makes a loaded scene the active one.
        /// </summary>
        public static bool SetActiveScene(Scene scene)
        {
            active = scene;
            return true;
        }

        /// <summary>
        /// Completes on the next frame. Single closes the loaded scenes (destroying the root
        /// objects not kept by DontDestroyOnLoad) and makes the new one active; Additive adds it to
        /// the list.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            return new SceneLoadOperation(sceneName, mode);
        }

        internal static void FinishLoad(string sceneName, LoadSceneMode mode)
        {
            Scene scene = NewScene(sceneName);
            if (mode == LoadSceneMode.Single)
            {
                scenes.Clear();
                Host.DestroyRootObjects(true);
                active = scene;
            }
            scenes.Add(scene);
        }

        internal static void ResetScenes()
        {
            scenes.Clear();
            Scene scene = NewScene(string.Empty);
            scenes.Add(scene);
            active = scene;
        }

        static Scene NewScene(string sceneName)
        {
            Scene scene = new Scene();
            scene.handle = ++lastHandle;
            scene.sceneName = sceneName;
            return scene;
        }
    }

    sealed class SceneLoadOperation : AsyncOperation
    {
        readonly string sceneName;
        readonly LoadSceneMode mode;

        internal SceneLoadOperation(string sceneName, LoadSceneMode mode)
        {
            this.sceneName = sceneName;
            this.mode = mode;
        }

        internal override void Complete()
        {
            SceneManager.FinishLoad(sceneName, mode);
            base.Complete();
        }
    }
}
