// Stands in for the scene transition loader; it hands on to the scene manager.
using UnityEngine.SceneManagement;

namespace KetosGames.SceneTransition
{
    public static class SceneLoader
    {
        public static void LoadScene(string sceneName)
        {
            SceneManager.LoadScene(sceneName);
        }
    }
}
