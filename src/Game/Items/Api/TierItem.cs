/*
 * One tier level entry: its visuals (icon, prefab, gun animation, muzzle flash offsets), score and
 * soft currency multipliers, the player level that unlocks it, and links to the armor, main weapon
 * and side weapon upgrade configs, which TierListConfig searches to map an upgrade back to its
 * tier.
 */
using Game.Animations;
using Game.Environment;
using Game.Items.Upgrades;
using FenteRa.Api;
using UnityEngine;

namespace Game.Items.Api
{
    [System.Serializable]
    public class TierItem : Item
    {
        public TierIconPreset iconPreset;
        [Sirenix.OdinInspector.VerticalGroup("Main"), Sirenix.OdinInspector.TableColumnWidth(100, false)]
        public int levelToUpgrade = -1;
        [Sirenix.OdinInspector.TableColumnWidth(100, false)]
        public float scoreMultiplier = 1f;
        [Sirenix.OdinInspector.TableColumnWidth(100, false)]
        public float softCurrencyMultiplier = 1f;
        [Sirenix.OdinInspector.InlineEditor(Sirenix.OdinInspector.InlineEditorModes.LargePreview, Sirenix.OdinInspector.InlineEditorObjectFieldModes.Boxed, Expanded = true)]
        public GameObject prefab;
        public AnimationData gunAnimation;
        public MuzzleFlashPositioning muzzleFlashPositions;

        //upgrades
        public ArmorUpgradeConfig armorItem;
        public MainWeaponUpgradeConfig damageItem;
        public SideWeaponUpgradeConfig sideDamageItem;

        /// <summary>
        /// Allowed once the current player level is at least levelToUpgrade; the default -1 passes
        /// for every level of -1 or above.
        /// </summary>
        public override bool CanUpgrade()
        {
            return levelToUpgrade <= MApi.Leveling.GetCurrentLevel();
        }

        /// <summary>
        /// Reads the gun from whichever level damageItem currently reports, not from anything
        /// stored on this tier.
        /// </summary>
        public GunData GetMainGunData()
        {
            return damageItem.CurrentLevelItem.MainGunData;
        }
    }

    /// <summary>
    /// Left and right muzzle flash positions for the tier's gun model.
    /// </summary>
    [System.Serializable]
    public class MuzzleFlashPositioning
    {
        public Vector3 left;
        public Vector3 right;
    }
}
