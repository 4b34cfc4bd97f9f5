/*
 * Base asset for a level-up reward; subclasses implement Claim, which receives the entry's count.
 */
using System;
using UnityEngine;

namespace FenteRa.Leveling.Api
{
    [Serializable]
    public abstract class LevelUpReward : ScriptableObject
    {
        public Sprite icon;
        public abstract void Claim(int count);
    }
}
