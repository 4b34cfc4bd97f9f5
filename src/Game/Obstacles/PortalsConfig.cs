/*
 * Config for portals. A portal's score threshold is a percentage of the effective range of the
 * main gun at a chosen tier and level.
 */
using System.Collections.Generic;
using SELNOMEX.Utils.Configs.API;
using Core.Application;
using UnityEngine;
using Game.Utils;

namespace Game.Obstacles
{
    [CreateAssetMenu(fileName = "PortalsConfig", menuName = "Gameplay/Config/PortalsConfig")]
    public class PortalsConfig : AbstractConfig
    {
        #region Exposed
        [SerializeField] 
        private int targetTier;

        [SerializeField] 
        private int targetLevel;
        
        [SerializeField] 
        private Material portalMaterial;

        [SerializeField]
        private List<PortalData> portalsData;
        #endregion

        #region Properties
        public int PortalsCount => portalsData.Count;
        public Material PortalMaterial => portalMaterial;
        #endregion

        #region Private methods
        /// <summary>
        /// Clamps the tier to the list bounds and the level to 0 through that tier's MaxLevel
        /// before reading the range. A tier of 7 with three tiers uses tier 2.
        /// </summary>
        private int GetRange()
        {
            int tier = Mathf.Clamp(targetTier, 0, App.Tiers.tiers.Count - 1);
            int level = Mathf.Clamp(targetLevel, 0, App.Tiers.tiers[tier].MaxLevel);
            return App.Tiers.tiers[tier].GetItem(level).GetMainGunData().effectiveRange;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// An index outside the list returns int.MaxValue, so a caller comparing points against it
        /// never reaches it.
        /// </summary>
        public int PointsToShow(int idx)
        {
            if (idx < 0 || idx >= portalsData.Count)
            {
                return int.MaxValue;
            }
            
            // For example, a range of 200 with a percentage of 0.5 gives 100. The product goes
            // through MathfUtils.RoundToNearest with step 1.
            return MathfUtils.RoundToNearest(GetRange() * portalsData[idx].targetPercentageToShowPortal, 1);
        }
        
        /// <summary>
        /// An invalid index returns the type's default value rather than throwing.
        /// </summary>
        public PortalData GetPortalData(int idx)
        {
            if (idx < 0 || idx >= portalsData.Count)
            {
                return default(PortalData);
            }
            
            return portalsData[idx];
        }
       #endregion
    }
}
