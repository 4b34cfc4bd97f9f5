/*
 * Shows one bonus reward: its amount as text and its sprite chosen by currency id.
 */
using Shared.Helpers.IconManager;
using TMPro;
using UnityEngine;

namespace Game.UI.Panels
{
    public class BonusAdReward : MonoBehaviour
    {
        [SerializeField]
        private TextMeshProUGUI textMesh;
        [SerializeField]
        private SpriteSetter spriteSetter;
        
        public void SetText(string txt)
        {
            textMesh.text = txt;
        }
        
        public void SetImage(string spriteId)
        {
            // The sprite id gets a "_big" suffix, so an id X loads X_big.
            spriteSetter.Set(spriteId + "_big");
        }
    }
}
