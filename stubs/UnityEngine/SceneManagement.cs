// Stand-in for UnityEngine.SceneManagement: loading a scene runs what the host registered under its name.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
        public bool isLoaded { get { return true; } }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName, null); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { Engine.LoadScene(sceneName, null); }
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            Engine.LoadScene(sceneName, op);
            return op;
        }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return LoadSceneAsync(sceneName); }
        public static Scene GetActiveScene() { return new Scene { name = Engine.ActiveScene }; }
    }
}
