/*
 * Editor asset holding the continue settings; MetaInstaller binds its ContinueData for
 * GameplayModel.
 */
using SELNOMEX.Utils.Configs.API;

namespace FenteRa.Gameplay
{
    [UnityEngine.CreateAssetMenu(fileName = "ContinueConfig", menuName = "Meta/Configs/ContinueConfig")]
    public class ContinueConfig : AbstractConfig
    {
        [UnityEngine.SerializeField] private ContinueData continueData = default;

        public ContinueData ContinueData => continueData;
    }
}
