/*
 * Upgrade level entry holding a base side damage, exposed read-only as Damage.
 */
using FenteRa.Upgrades.Api;
using UnityEngine;

namespace Game.Items.Api
{
    [System.Serializable]
    public class SideDamageItem : Item
    {
        public int baseDamage;

        public int Damage => baseDamage;
    }
}
