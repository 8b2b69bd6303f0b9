// Stand-in for the game engine's scene manager (UnityEngine.SceneManagement): scenes by build index,
// built by the host.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { Engine.Load(sceneBuildIndex); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            Engine.LoadAtFrameEnd(sceneBuildIndex);
            return new AsyncOperation();
        }
    }
}

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction { }
}

// Only named in `using` by the scripts: one empty type each.
namespace UnityEngine.Advertisements { internal static class Advertisement { } }
namespace UnityEngine.SocialPlatforms { internal static class Social { } }
