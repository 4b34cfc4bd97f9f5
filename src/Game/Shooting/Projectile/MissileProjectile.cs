/*
 * Projectile kind that adds nothing to SimpleProjectile, so it moves in a straight line.
 */
using Game.Configs;
using Game.Movement.Api;
using Game.Movement.Implementation;
using UnityEngine;
using Zenject;

namespace Game.Shooting.Projectile
{
    public class MissileProjectile : SimpleProjectile
    {
    }
}
