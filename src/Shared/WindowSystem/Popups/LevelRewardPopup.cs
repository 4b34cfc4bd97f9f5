using FenteRa.Leveling.Api;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Shared.WindowSystem.Popups
{
    /// <summary>
    /// Shows the icon and count of a level-up reward.
    /// </summary>
    public class LevelRewardPopup : PopUp
    {
        [SerializeField] private Image icon = default;
        [SerializeField] private TextMeshProUGUI countField = default;

        public void SetRewardData(LevelingRewardData rewardData)
        {
            icon.sprite = rewardData.GetIcon();
            countField.text = rewardData.count.ToString();
        }
    }
}
