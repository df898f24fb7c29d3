// Stand-in for Unity's scene manager (UnityEngine.SceneManagement): the scenes are those the host
// registered with Engine.AddScene, in build order; a load swaps them at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }

        public string name { get; }

        public int buildIndex { get; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName);

        public static void LoadScene(int sceneBuildIndex) => Engine.Load(sceneBuildIndex);

        public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.Load(Engine.IndexOf(sceneName));

        public static Scene GetActiveScene() => Engine.active;
    }
}
