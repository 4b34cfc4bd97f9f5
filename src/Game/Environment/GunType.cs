/*
 * A serializable enum of two gun kinds, with Projectile as the zero default.
 */
using System;

namespace Game.Environment
{
    [Serializable]
    public enum GunType
    {
        Projectile,
        Laser
    }
}
