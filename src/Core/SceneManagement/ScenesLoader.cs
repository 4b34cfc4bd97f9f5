using Game.Core;
using UnityEngine.SceneManagement;

namespace Core.SceneManagement
{
    /// <summary>
    /// The hub and the gameplay scene replace every loaded scene; what lives on across them is kept
    /// by DontDestroyOnLoad, and objects made at run time go and unload with the scene.
    /// </summary>
    public static class ScenesLoader
    {
        public const string GAMELOADER = "GAMELOADER";
        public const string CONFIGS_INIT = "CONFIGS_INIT";
        public const string APP_INIT = "APP_INIT";
        public const string HUB = "HUB";

        private static readonly string Gameplay = ScenesEnum.Gameplay.ToString();

        public static bool IsGameplayScene => SceneManager.GetSceneByName(Gameplay).isLoaded;

        public static void LoadGameplay()
        {
            SceneManager.LoadSceneAsync(Gameplay);
        }

        public static void TryLoadHub()
        {
            if (IsGameplayScene)
            {
                SceneManager.LoadSceneAsync(HUB);
            }
        }
    }
}
