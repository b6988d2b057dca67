// Stand-in for UnityEngine.SceneManagement: loading a scene runs what the host registered under its name.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName, null); }
    }
}
