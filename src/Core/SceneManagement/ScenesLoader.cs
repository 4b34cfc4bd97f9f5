using Game.Core;
using UnityEngine.SceneManagement;

namespace Core.SceneManagement
{
    /// <summary>
    /// The boot scenes stay loaded; the hub and the gameplay scene replace each other additively.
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
            Switch(HUB, Gameplay);
        }

        public static void TryLoadHub()
        {
            if (IsGameplayScene)
            {
                Switch(Gameplay, HUB);
            }
        }

        private static void Switch(string from, string to)
        {
            SceneManager.UnloadSceneAsync(from);
            SceneManager.LoadSceneAsync(to, LoadSceneMode.Additive);
        }
    }
}
