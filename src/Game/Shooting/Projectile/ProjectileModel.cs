/*
 * Plain data holder for a projectile's integer damage, zero by default.
 */
namespace Game.Shooting.Projectile
{
    public class ProjectileModel
    {
        public int Damage { get; set; } = 0;
    }
}
