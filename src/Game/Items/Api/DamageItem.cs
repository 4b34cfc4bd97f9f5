/*
 * Upgrade level entry holding a base damage, exposed read-only as Damage.
 */
using FenteRa.Upgrades.Api;
using UnityEngine;

namespace Game.Items.Api
{
    [System.Serializable]
    public class DamageItem : Item
    {
        public int baseDamage;

        public int Damage => baseDamage;
    }
}
