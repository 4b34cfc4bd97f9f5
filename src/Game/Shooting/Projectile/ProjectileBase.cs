/*
 * Base for projectiles. It stores the damage and team given by the shooter and passes each 2D
 * collision to the central collision manager.
 */
using Game.Agents;
using Game.Core;
using Game.Movement.Api;
using UnityEngine;

namespace Game.Shooting.Projectile
{
    public abstract class ProjectileBase : TrackObject
    {
        public float Damage => damage;

        private float damage;

        public void Set(float damage, Team teamID)
        {
            this.damage = damage;
            TeamId = teamID;
        }

        protected override void OnCollisionEnter2D(Collision2D other)
        {
            GameplayCore.CollisionManager.OnProjectileCollision(this, other);
        }
    }
}
