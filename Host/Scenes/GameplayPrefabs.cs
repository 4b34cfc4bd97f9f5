/*
 * Builds the run's prefab objects in code and registers each under the path the config data uses,
 * such as Prefabs/Enemy. Small builders stack parts. Track sets the track layer, a sprite, a box
 * collider and the component. Agent adds a body and a hit blink on top, and Shooter adds a weapons
 * child with a gun. Projectile and Particle make bullets and timed effects. Lifetime fires a wired
 * call once, a number of scaled seconds after each enable, to stop effect particles and despawn
 * floating text.
 */
using Game.Agents;
using Game.Agents.Player;
using Game.Animations;
using Game.Core.Managers;
using Game.Effects;
using Game.Environment.GunManagement;
using Game.Environment.ShootingManagement;
using Game.Movement.Implementation;
using Game.Obstacles;
using Game.Obstacles.Indicators;
using Game.Pickups;
using Game.Shooting.Projectile;
using Game.Utils;
using StandIn;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using static Host.Wire;

namespace Host
{
    // The run's prefabs, registered by the paths the config data names. Layers: track objects 9, projectiles 8,
    // pickups 10, the player's magnet 11 (it meets only pickups).
    public static class GameplayPrefabs
    {
        /// <summary>
        /// GameplayScene uses these as bit positions in the collect area masks and in the magnet's
        /// collision setup.
        /// </summary>
        public const int TrackLayer = 9, ProjectileLayer = 8, PickupLayer = 10, MagnetLayer = 11;

        // Built before the configs load, since the data refers to the prefabs by path.
        public static void Register()
        {
            // Every object below is built while the scope is open, and the scope is disposed when
            // the block ends.
            using (Player.PrefabScope())
            {
                // The flash is not registered itself; the ship's MuzzleFlash takes it as
                // muzzlePrefab, and playOnAwake false stops it from playing when it is made.
                var muzzle = Obj("MuzzleFlash");
                Add<ParticleSystem>(muzzle, "playOnAwake", false);
                Assets.Register("Prefabs/PlayerShip", Ship(muzzle));
                var player = Obj("Player");
                Add<Rigidbody2D>(player);
                Add<BoxCollider2D>(player, "size", new Vector2(0.8f, 0.8f));
                Add<PlayerAgent>(player);
                Add<PlayerInitializer>(player);
                Add<PlayerWeaponsSystem>(player);
                var magnet = Obj("Magnet", player);
                magnet.layer = MagnetLayer;
                // Its own Rigidbody2D makes the magnet's circle a separate body rather than part
                // of the player's collider.
                Add<Rigidbody2D>(magnet);
                Add<CircleCollider2D>(magnet, "radius", 2.5f);
                Add<PickupMagnet>(magnet, "duration", 0.3f);
                Assets.Register("Prefabs/Player", player);
                Assets.Register("Prefabs/Enemy", Agent<AiAgent>("Enemy", new Vector2(0.8f, 0.8f)));
                Assets.Register("Prefabs/ShootingEnemy", Shooter<ShootingAgent>("ShootingEnemy", new Vector2(0.8f, 0.8f)));
                // Built exactly like ShootingEnemy; only the registered path differs.
                Assets.Register("Prefabs/MissileEnemy", Shooter<ShootingAgent>("MissileEnemy", new Vector2(0.8f, 0.8f)));
                var boss = Shooter<BossAgent>("Boss", new Vector2(2f, 1.2f));
                Add<BossMovement>(boss, "targetPositionY", 2.5f);
                Assets.Register("Prefabs/Boss", boss);
                var obstacle = Track<ObstacleBase>("Obstacle", new Vector2(0.8f, 0.8f));
                Add<ObstacleSetChanger>(obstacle);
                Assets.Register("Prefabs/Obstacle", obstacle);
                Assets.Register("Prefabs/Rocket", Track<RocketObstacle>("Rocket", new Vector2(0.4f, 0.8f)));
                Assets.Register("Prefabs/AimingRocket", Track<AimingRocketObstacle>("AimingRocket", new Vector2(0.4f, 0.8f)));
                var pickup = Track<Pickup>("Pickup", new Vector2(0.6f, 0.6f));
                // Track put it on layer 9, and it is moved to layer 10 afterwards so the magnet's
                // layer setup can single pickups out.
                pickup.layer = PickupLayer;
                Assets.Register("Prefabs/Pickup", pickup);
                // The portal's collider is 6 wide and 0.5 tall.
                Assets.Register("Prefabs/Portal", Track<Portal>("Portal", new Vector2(6f, 0.5f)));
                Assets.Register("Prefabs/PlayerBullet", Projectile<SimpleProjectile>("PlayerBullet"));
                Assets.Register("Prefabs/EnemyBullet", Projectile<SimpleProjectile>("EnemyBullet"));
                Assets.Register("Prefabs/HomingMissile", Projectile<HomingMissile>("HomingMissile"));
                var warning = Obj("WarningIndicator");
                Add<SpriteRenderer>(warning);
                Assets.Register("Prefabs/WarningIndicator", Add<WarningIndicator>(warning,
                    "config", Resources.Load<WarningIndicatorConfig>("Configs/Gameplay/WarningIndicatorConfig")));
                // Explosion particles stop after 1 s, and impacts after 0.3 s.
                Assets.Register("Prefabs/Effects/Explosion", Particle("Explosion", 1f));
                Assets.Register("Prefabs/Effects/Impact", Particle("Impact", 0.3f));
                var text = Obj("FloatingText");
                var floating = Add<FloatingText>(text, "textField", Add<TextMeshPro>(Obj("Points", text)));
                // The floating text despawns 1 s after each enable.
                Lifetime.After(text, 1f, floating, f => f.Despawn());
                Assets.Register("Prefabs/Effects/FloatingText", text);
            }
        }

        // The tier's view: sprite, gun mounts and the muzzle flashes on them.
        private static GameObject Ship(GameObject muzzle)
        {
            var ship = Obj("PlayerShip");
            Add<SpriteRenderer>(ship);
            Add<ManualSpriteAnimation>(ship);
            // All three mounts sit 0.5 above the ship's centre and carry muzzles, but only the two
            // side mounts go to PlayerViewInitializer.
            GunMount("MainGun", ship, GunPointType.Main, new Vector3(0f, 0.5f), true);
            var left = GunMount("LeftMuzzle", ship, GunPointType.SideLeft, new Vector3(-0.3f, 0.5f), true);
            var right = GunMount("RightMuzzle", ship, GunPointType.SideRight, new Vector3(0.3f, 0.5f), true);
            Add<PlayerViewInitializer>(ship, "leftMuzzleFlash", left, "rightMuzzleFlash", right);
            Add<MuzzleFlash>(ship, "muzzlePrefab", muzzle);
            return ship;
        }

        private static GameObject Track<T>(string name, Vector2 size) where T : TrackObject
        {
            var go = Obj(name);
            go.layer = TrackLayer;
            Add<SpriteRenderer>(go);
            Add<BoxCollider2D>(go, "size", size);
            Add<T>(go);
            return go;
        }

        private static GameObject Agent<T>(string name, Vector2 size) where T : Agent
        {
            var go = Track<T>(name, size);
            Add<Rigidbody2D>(go);
            Add<T>(go, "teamId", Team.Enemy);
            // Uses the SpriteRenderer that Track added, so Track must run first.
            Add<AgentHitBlink>(go, "renderersToBlink", new[] { go.GetComponent<SpriteRenderer>() });
            return go;
        }

        // The weapons sit on a child, which turns to aim while the body keeps flying down.
        private static GameObject Shooter<T>(string name, Vector2 size) where T : ShootingAgent
        {
            var go = Agent<T>(name, size);
            var weapons = Obj("Weapons", go);
            Add<BasicAIWeaponSystem>(weapons);
            // The gun sits 0.5 below the weapons child and has no muzzle flash.
            GunMount("Gun", weapons, GunPointType.Main, new Vector3(0f, -0.5f), false);
            return go;
        }

        // A gun point that fires from its own place; with a muzzle, the flash shows there too.
        private static Transform GunMount(string name, GameObject parent, GunPointType type, Vector3 position, bool muzzle)
        {
            var mount = Obj(name, parent).transform;
            mount.localPosition = position;
            // The mount is its own origin, and muzzleOrigins holds either the mount or an empty
            // array, never null.
            Add<GunPoint>(mount.gameObject, "type", type, "origin", mount, "muzzleOrigins", muzzle ? new[] { mount } : new Transform[0]);
            return mount;
        }

        private static GameObject Projectile<T>(string name) where T : ProjectileBase
        {
            var go = Obj(name);
            // Layer 8, which both collect areas in GameplayScene send back to the pool.
            go.layer = ProjectileLayer;
            Add<Rigidbody2D>(go);
            Add<CircleCollider2D>(go, "radius", 0.15f);
            Add<T>(go);
            return go;
        }

        private static GameObject Particle(string name, float duration)
        {
            var go = Obj(name);
            var particles = Add<ParticleSystem>(go);
            Add<DespawnParticles>(go);
            Lifetime.After(go, duration, particles, p => p.Stop());
            return go;
        }
    }

    // What a particle system's duration or an animation's end event does in Unity: after some scaled seconds
    // from each enable, the wired call runs.
    public class Lifetime : MonoBehaviour
    {
        /// <summary>
        /// Countdown length in scaled seconds.
        /// </summary>
        public float seconds;
        public UnityEvent done = new UnityEvent();
        /// <summary>
        /// Time remaining, reset on each enable so a reused object counts from the start again.
        /// </summary>
        private float left;

        public static void After<T>(GameObject go, float seconds, T target, System.Action<T> call) where T : Object
        {
            // Adds a Lifetime with the given seconds and wires call on target as a persistent
            // listener.
            Add<Lifetime>(go, "seconds", seconds).done.AddPersistentListener(target, call);
        }

        private void OnEnable() => left = seconds;

        private void Update()
        {
            // Fires only on the frame when left crosses zero, because left + Time.deltaTime is the
            // value before this frame. With seconds 1 and 0.4 s frames, left goes 0.6, 0.2, then
            // -0.2 and fires; the next frame's -0.6 follows -0.2, which is not above zero, so it
            // fires only once. A seconds of 0 never fires, and while deltaTime is 0, left stays
            // where it is.
            if ((left -= Time.deltaTime) <= 0f && left + Time.deltaTime > 0f)
            {
                done.Invoke();
            }
        }
    }
}
