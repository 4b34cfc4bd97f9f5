/*
 * Projectile that moves in a straight line, because it reports StraightMovement as its movement
 * type to the base class.
 */
using System;
using Game.Movement.Api;
using Game.Movement.Implementation;
using UnityEngine;
using Zenject;

namespace Game.Shooting.Projectile
{
    public class SimpleProjectile : ProjectileBase
    {
        protected override Type GetMovementType()
        {
            return typeof(StraightMovement);
        }
    }
}
