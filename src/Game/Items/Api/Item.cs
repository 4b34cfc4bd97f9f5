/*
 * Common serializable base for the game's upgrade level entries; it adds nothing to UpgradeItem.
 */
using FenteRa.Upgrades.Api;
using UnityEngine;

namespace Game.Items.Api
{
    [System.Serializable]
    public class Item : UpgradeItem
    {
    }
}
