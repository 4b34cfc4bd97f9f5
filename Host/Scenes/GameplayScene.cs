/*
 * Registers the run's prefabs and the Gameplay scene. The scene's builder creates the managers,
 * camera rig, track, spawning, input, time control, colour sets, score display and game UI, then
 * hands them all to GameplayCore by field name. Configs come from Resources, most under
 * Configs/Gameplay through Cfg. Some configs are shared: the track config goes to both the track
 * and the spawn strategy, and the slow time config to both the time controller and the hold finger
 * window.
 */
using Game.Boosts;
using Game.Camera.Config;
using Game.Camera.Implementation;
using Game.Configs;
using Game.Core;
using Game.Core.Managers;
using Game.Distance;
using Game.Input.Implementation;
using Game.Leveling.Config;
using Game.ObjectManagement.Implementation.ObjectPooling;
using Game.ObjectManagement.Implementation.Spawning;
using Game.Score.Config;
using Game.Score.Implementation;
using Game.SlowTime;
using Game.SlowTime.Config;
using Game.SlowTime.Implementation;
using Game.SpawnManagement;
using Game.SpawnManagement.Data;
using Game.TimeCounting.Implementation;
using Game.Track;
using Game.Utils;
using Shared.WindowSystem;
using StandIn;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using static Host.Wire;

namespace Host
{
    // The run ("Gameplay", loaded from the hub's Play): GameplayCore and the managers it holds, camera, track,
    // spawning, input, time, boosts, colour sets, score and the game UI.
    public static class GameplayScene
    {
        public static void Register()
        {
            // Runs once, when the scene is registered, and not on every load.
            GameplayPrefabs.Register();
            Player.RegisterScene("Gameplay", Build);
        }

        /// <summary>
        /// Example: Cfg&lt;TrackConfig&gt;("TrackConfig") loads Configs/Gameplay/TrackConfig.
        /// </summary>
        private static T Cfg<T>(string name) where T : Object => Resources.Load<T>("Configs/Gameplay/" + name);

        private static void Build()
        {
            // The project's layer collision matrix.
            for (int layer = 0; layer < 32; layer++)
            {
                // The third argument is true to ignore a pair, so the magnet layer ignores every
                // layer except pickups (10), including its own.
                Physics2D.IgnoreLayerCollision(GameplayPrefabs.MagnetLayer, layer, layer != GameplayPrefabs.PickupLayer);
            }
            var boosts = Add<BoostManager>(Obj("BoostManager"));
            var managers = Obj("Managers");
            // ObjectManager, CollisionManager and TimeCounter share the one Managers object.
            var objects = Add<ObjectManager>(managers);
            var collisions = Add<CollisionManager>(managers);
            var timeCounter = Add<TimeCounter>(managers);
            var spawner = Add<BasicSpawner>(Obj("Spawner"), "objectPoolConfig", Cfg<ObjectPoolConfig>("ObjectPoolConfig"));
            var effects = Add<VisualEffectsSpawner>(Obj("VisualEffectsSpawner"), "assets", Cfg<VisualEffectsAsset>("VisualEffectsAsset"));
            var trackConfig = Cfg<TrackConfig>("TrackConfig");
            var track = Add<TrackBehaviour>(Obj("Track"), "trackConfig", trackConfig);
            var follower = Add<PlayerFollower>(Obj("PlayerFollower"));
            var shake = Add<CameraShake>(Obj("CameraShake"));
            var cameraObject = Obj("Main Camera", shake.transform);
            // The MainCamera tag makes this the camera that Camera.main returns.
            cameraObject.tag = "MainCamera";
            Add<Camera>(cameraObject);
            var camera = Add<CameraComponent>(cameraObject, "config", Cfg<CameraConfig>("CameraConfig"), "objToFollow", follower.transform,
                "animDuration", 0.5f);
            // The camera widens while nitro runs.
            var zoom = Add<BoostEventComponent>(cameraObject, "type", BoostType.Nitro);
            ((UnityEvent)Get(zoom, "onActivate")).AddPersistentListener(camera, c => c.UpdateZoom());
            ((UnityEvent)Get(zoom, "onDeactivate")).AddPersistentListener(camera, c => c.UpdateZoom());
            // Named Background with material Set0; the Ui command finds this renderer by that name
            // and prints its material.
            var background = Add<SpriteRenderer>(Obj("Background"), "sharedMaterial", Resources.Load<Material>("Materials/Set0"));
            var colours = Add<LevelColorSetController>(background.gameObject, "background", new Renderer[] { background });
            var input = Add<PlayerInputController>(Obj("PlayerInput"), "inputConfig", Cfg<PlayerInputConfig>("PlayerInputConfig"));
            var slowTime = Cfg<SlowTimeConfig>("SlowTimeConfig");
            var time = Add<TimeController>(Obj("TimeController"), "config", slowTime);
            var strategy = Add<SpawnStrategy>(Obj("SpawnStrategy"), "spawnSet", Cfg<SimpleSpawnSet>("SimpleSpawnSet"),
                "config", Cfg<SpawnerConfig>("SpawnerConfig"), "trackConfig", trackConfig, "bossSpawnConfig", Cfg<BossSpawnConfig>("BossSpawnConfig"));
            var distance = Add<DistanceCounter>(Obj("DistanceCounter"));
            // The top area at y 12 catches only projectiles, with mask 1 << 8 = 256.
            CollectArea("CollectAreaTop", 12f, 1 << GameplayPrefabs.ProjectileLayer);
            // The bottom area at y -7 also catches track objects and pickups: 256 | 512 | 1024 =
            // 1792.
            CollectArea("CollectAreaBottom", -7f, (1 << GameplayPrefabs.ProjectileLayer) | (1 << GameplayPrefabs.TrackLayer)
                | (1 << GameplayPrefabs.PickupLayer));

            var canvas = Obj("GameUI");
            Add<Canvas>(canvas);
            Add<RectTransform>(canvas, "sizeDelta", new Vector2(1080f, 1920f));
            var panels = Add<PanelManager>(canvas);
            var score = Obj("Score", canvas);
            Add<ScoreView>(score, "scoreField", Add<TextMeshProUGUI>(score));
            var highscore = Add<HighscoreWidget>(Obj("Highscore", canvas, false));
            Add<TextMeshProUGUI>(highscore.gameObject).text = "New highscore!";
            // The highscore widget hides 2 scaled seconds after each enable.
            Lifetime.After(highscore.gameObject, 2f, highscore, h => h.Hide());
            var hold = Obj("HoldFinger", canvas);
            // The hold finger window starts fully transparent, with alpha 0.
            Add<HoldFingerWindow>(hold, "config", slowTime, "canvasGroup", Add<CanvasGroup>(hold, "alpha", 0f));
            GameUiPanels.Build(canvas.transform);

            Add<GameMaster>(Obj("GameMaster"));
            // Made last, so it is destroyed last when the scene unloads: the others read it from OnDestroy.
            Add<GameplayCore>(Obj("GameplayCore"), "playerConfig", Resources.Load<AgentConfig>("Configs/Agents/Player"),
                "scoreConfig", Cfg<ScoreConfig>("ScoreConfig"), "gameConfig", Cfg<GameConfig>("GameConfig"),
                "expConfig", Cfg<ExperienceConfig>("ExperienceConfig"), "gameUIPanelManager", panels,
                "cameraController", camera, "cameraShake", shake, "trackBehaviour", track, "objectManager", objects,
                "collisionManager", collisions, "spawner", spawner, "visualEffectsSpawner", effects, "timeCounter", timeCounter,
                "playerInputController", input, "boostManager", boosts, "spawnStrategy", strategy, "distanceCounter", distance,
                "timeController", time, "highscoreWidget", highscore, "levelSetController", colours);
        }

        // Sends what reaches it on the masked layers back to the pool.
        private static void CollectArea(string name, float y, int mask)
        {
            // Each area is a 20 by 1 box with its own Rigidbody2D, centred at x 0 and the given y,
            // and it gets the mask as a LayerMask.
            var area = Obj(name);
            area.transform.position = new Vector3(0f, y);
            Add<Rigidbody2D>(area);
            Add<BoxCollider2D>(area, "size", new Vector2(20f, 1f));
            Add<CollectArea>(area, "relatedMask", (LayerMask)mask);
        }
    }
}
