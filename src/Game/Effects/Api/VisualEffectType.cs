/*
 * Effect kinds numbered from None at zero through ShootingEnemy at seven.
 */
namespace Game.Effects.Api
{
    public enum VisualEffectType
    {
        None,
        MediumExplosion,
        BigExplosion,
        BulletImpact,
        Custom,
        HealthPickup,
        HealthEnemy,
        ShootingEnemy
    }
}
