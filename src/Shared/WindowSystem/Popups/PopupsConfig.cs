/*
 * Asset holding the default header and body texts for the can't-afford and level-up popups,
 * editable in the inspector.
 */
using UnityEngine;

namespace Shared.WindowSystem.Popups
{
    [CreateAssetMenu(fileName = "PopupsConfig", menuName = "Hub/Config/PopupsConfig")]
    public class PopupsConfig : ScriptableObject
    {
        public string cantAffordHeaderText = "Not enought funds";
        public string cantAffordText = "You cant afford this item.";
        public string levelUpHeaderText = "Experience Reward";
        public string levelUpText = "Congratulations! You've leveled up!";
    }
}
