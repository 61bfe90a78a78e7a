// Stand-in of Unity's SceneManager: Unity can't run here and there are no scene files. Loading a
// scene removes, at the end of the frame, every object not kept by DontDestroyOnLoad; the host
// builds the new scene itself and reads the index from UnityHost.loadedScene.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            UnityHost.loadedScene = sceneBuildIndex;
            foreach (GameObject g in GameObject.all.ToArray())
            {
                if (g.transform.parent == null && !g.kept)
                {
                    Object.Destroy(g);
                }
            }
        }
    }
}
