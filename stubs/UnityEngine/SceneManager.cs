// Stand-in for Unity's SceneManager: loading a scene runs the builder that the host registered under that name
// (EngineHost.RegisterScene), after the current root objects are destroyed at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadSceneAsync(string sceneName) { EngineHost.LoadScene(sceneName); }
    }
}
