/*
 * Base asset for swappable objects that each return a transform to home in on.
 */
using UnityEngine;

namespace Game.Shooting.Config
{
    public abstract class TargetProvider : ScriptableObject
    {
        public abstract Transform GetTarget();
    }
}
