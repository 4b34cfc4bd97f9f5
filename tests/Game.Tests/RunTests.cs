using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Core.Application;
using Core.Extensions;
using Core.Sound;
using Game.Agents;
using Game.Agents.Player;
using Game.Animations;
using Game.Boosts;
using Game.Camera.Config;
using Game.Camera.Implementation;
using Game.Core;
using Game.Core.Managers;
using Game.Environment;
using Game.Environment.GunManagement;
using Game.Environment.ShootingManagement;
using Game.Input.Api;
using Game.Input.Implementation;
using Game.ObjectManagement.Implementation.ObjectPooling;
using Game.Shooting.Projectile;
using Game.SlowTime;
using Game.SlowTime.Config;
using Game.SlowTime.Implementation;
using Game.SpawnManagement;
using Game.Track;
using StandIn;
using UnityEngine;
using Xunit;
using static Game.Tests.HostRun;
using static Host.Wire;

namespace Game.Tests
{
    // Through the start: the run from the hub's Play, steering, spawning, pickups, slow time, portal and boss.
    public class RunTests
    {
        /// <summary>
        /// Three seconds let the hub come up before Play is clicked.
        /// </summary>
        private const string Play = "wait 3\nclick PlayButton\n";

        /// <summary>
        /// Every score a ui command printed, in log order, so differences between entries measure
        /// distance over time.
        /// </summary>
        private static int[] Scores(string log) => Numbers(log, @"\[ui\] text Score: (\d+)");

        // Commands that look at the screen every second.
        private static string Watch(int seconds) => string.Concat(Enumerable.Repeat("wait 1\nui\n", seconds));

        // The finger held in the middle lane from 6 s on, watched for 54 s: one run, whose log the enemies, pickups,
        // portal and boss tests each read (runs repeat exactly, so a shorter watch would print the start of this log).
        private static readonly Lazy<string> Held = new Lazy<string>(() => HostRun.Run(Play + "wait 6\npress 540 900\n" + Watch(54)));

        /// <summary>
        /// The play costs one energy: fuel goes from 5 to 4 before the gameplay scene loads and the
        /// HUD shows.
        /// </summary>
        [Fact]
        public void PlaySpendsEnergyAndStartsARunWithTheNitroIntroThenPlaying()
        {
            string dir = NewDataDir();
            string log = HostRun.Run(Play + "wait 1.5\nui\nwait 6.5\nui\npause\n", dir);
            // Half way through the nitro intro its HUD timer is half full.
            InOrder(log, "play_game", "fuel=5", "[scene] unloaded HUB", "[scene] loaded Gameplay", "[Gameplay] StartGameplay",
                "game_started", "fuel=4", "[ui] panel GameHUD", "[ui] text Score: 0", "[ui] fill NitroTimerFill 0.50", "[ui] panel GameHUD");
            Assert.True(Scores(log).Last() > 0);
            // The spent energy is saved to the data folder, which is read back here as 4.
            Assert.Equal(4, Wallet(dir, "energy"));
        }

        [Fact]
        public void DraggingSteersTheShipAndItsGunsKillEnemies()
        {
            // Parked in the left lane, the guns kill what comes down it until a sequence's rocket arrives there.
            string log = HostRun.Run(Play + "wait 6\npress 540 900\ndrag 380 900\n" + Watch(20));
            // Expected in order: points for a kill, a death with 25 enemy score, and the rocket as
            // killer.
            InOrder(log, "[ui] text Points: +", "death_1", "enemies_score=25", "killer=rocket");
        }

        [Fact]
        public void EnemiesOfBothKindsComeDownTheLanes()
        {
            // The shared held run stays in the middle lane: points of both 5 and 10 appear, and
            // the ship never dies.
            string log = Held.Value;
            Assert.Contains("[ui] text Points: +5", log);
            Assert.Contains("[ui] text Points: +10", log);
            Assert.DoesNotContain("death_1", log);
        }

        [Fact]
        public void PickupsFillTheRunCurrency()
        {
            InOrder(Held.Value, "[ui] text RunSoftCurrency: 0", "[ui] text RunSoftCurrency: 5", "[ui] text RunSoftCurrency: 10");
        }

        [Fact]
        public void TimeSlowsWhileTheFingerIsLifted()
        {
            // Snapshots at 8 s and 12 s with the finger up, then 4 s more with it pressed. At half
            // speed, 4 s give about 1 × 4 = 4 units, hence the range 3 to 5; at full speed, 4 s
            // give 2 × 4 = 8 or more.
            int[] s = Scores(HostRun.Run(Play + "wait 8\nui\nwait 4\nui\npress 540 900\nwait 4\nui\n"));
            // Two units a second of distance at full speed, half of that while the finger is up.
            Assert.InRange(s[1] - s[0], 3, 5);
            Assert.True(s[2] - s[1] >= 8, $"{s[1]} -> {s[2]}");
        }

        [Fact]
        public void APortalStopsTheRunWhileTheColourSetChanges()
        {
            // The portal comes at 20 points; while it plays the distance stands still, then the run goes on.
            string log = Held.Value;
            InOrder(log, "[ui] background Set0", "[ui] background Portal", "[ui] background Set1");
            int[] s = Scores(log);
            // From the first snapshot at 20 points or more, the run must stand still over three
            // equal snapshots in a row. The range stops 3 short of the end so i + 2 stays inside
            // the array, and First fails the test if no such run of three exists. The last score
            // beyond it shows the run went on.
            int start = Array.FindIndex(s, x => x >= 20);
            int still = Enumerable.Range(start, s.Length - start - 3).First(i => s[i] == s[i + 1] && s[i + 1] == s[i + 2]);
            Assert.True(s.Last() > s[still]);
        }

        [Fact]
        public void ABossComesAfterItsScoreAndItsDeathResumesTheRun()
        {
            string log = Held.Value;
            // The boss iterator reaches 2, then the boss's death is worth 50 points.
            InOrder(log, "iterator incremented iterator: 2", "[ui] text Points: +50");
            // Before any next boss, ordinary spawning is back: an enemy is killed for its points.
            string after = log.Substring(log.IndexOf("[ui] text Points: +50", StringComparison.Ordinal));
            // The search is cut at the next boss's iterator line, if there is one, so a 5 or 10
            // point kill must fall between the two bosses.
            int nextBoss = after.IndexOf("iterator incremented", StringComparison.Ordinal);
            Assert.Matches(@"Points: \+(5|10)\n", nextBoss < 0 ? after : after.Substring(0, nextBoss));
            Assert.DoesNotContain("death_1", log);
        }
    }

    // The rules the run rests on, in-process on the stand-in.
    [Collection("Player")]
    public class RunRuleTests
    {
        /// <summary>
        /// One collider size for every body, so a projectile and an agent placed at the same x
        /// overlap.
        /// </summary>
        private static readonly Vector2 Size = new Vector2(0.5f, 0.5f);

        public RunRuleTests() => InProcess.Fresh();

        /// <summary>
        /// The body sits at (x, 0). Only rigid bodies get a Rigidbody2D, which Unity's 2D physics
        /// needs on at least one of two colliders for them to report contact; the collider is added
        /// before the TrackObject component.
        /// </summary>
        private static T Body<T>(float x, bool rigid) where T : TrackObject
        {
            var go = new GameObject(typeof(T).Name);
            go.transform.position = new Vector3(x, 0f);
            if (rigid) go.AddComponent<Rigidbody2D>();
            Add<BoxCollider2D>(go, "size", Size);
            return go.AddComponent<T>();
        }

        /// <summary>
        /// A minimal GameplayCore wired with a collision manager and a boost manager; the boost
        /// manager is returned so a test can set its boosts.
        /// </summary>
        private static BoostManager Core()
        {
            var boosts = new GameObject("Boosts").AddComponent<BoostManager>();
            Add<GameplayCore>(new GameObject("Core"), "collisionManager", new GameObject("C").AddComponent<CollisionManager>(), "boostManager", boosts);
            return boosts;
        }

        [Fact]
        public void ProjectilesHurtOnlyTheOtherTeamAndNitroShieldsThePlayer()
        {
            BoostManager boosts = Core();
            var bodies = new List<GameObject>();
            // Each agent gets its own x, 10 apart, so it meets only its own projectile and no body
            // from an earlier call. Health 20 and damage 5 give 15 when hit and 20 when spared;
            // 0.05 s is enough for the physics contact.
            float Hit<T>(float x, Team bulletTeam) where T : Agent
            {
                var agent = Body<T>(x, true);
                agent.TeamId = Team.Enemy;
                agent.Health.Setup(20f);
                bodies.Add(agent.gameObject);
                Body<SimpleProjectile>(x, false).Set(5f, bulletTeam);
                Player.Advance(0.05f);
                return agent.Health.CurrentHealth;
            }
            Assert.Equal(15f, Hit<AiAgent>(0f, Team.Friend));
            Assert.Equal(20f, Hit<AiAgent>(10f, Team.Enemy));
            Assert.Equal(15f, Hit<PlayerAgent>(20f, Team.Enemy));
            Assert.Equal(20f, Hit<PlayerAgent>(30f, Team.Friend));
            ((Dictionary<BoostType, BoostItem>)Get(boosts, "activeBoosts"))[BoostType.Nitro] = new BoostItem();
            ((Dictionary<BoostType, float>)Get(boosts, "boostTimers"))[BoostType.Nitro] = 9f;
            Assert.Equal(20f, Hit<PlayerAgent>(40f, Team.Enemy));
            // Players listen to a static boost event until disabled.
            bodies.ForEach(b => b.SetActive(false));
        }

        [Fact]
        public void HealthTakesArmourIntoAccountAndDiesOnce()
        {
            var health = new Game.Agents.Health.Health();
            int deaths = 0;
            health.OnDeath += () => deaths++;
            // Armour 0.5 halves the damage: a hit of 40 costs 20, leaving 80, and adding 50 stops
            // at the maximum of 100. After Kill, neither Hit nor Add changes the health, OnDeath
            // fires once, and the killer's id is kept.
            health.Setup(100f, 0.5f);
            Assert.Equal(80f, health.Hit(40f));
            Assert.Equal(100f, health.Add(50f));
            health.Kill("rocket");
            health.Hit(10f);
            Assert.Equal(0f, health.Add(10f));
            Assert.Equal((1, "rocket"), (deaths, health.LastDamageProviderId));
        }

        [Fact]
        public void WeightedPicksFollowTheWeightsAndSkipZero()
        {
            // Weights 3 : 1 : 0 expect "a" in 3 of 4 picks, 0.75, so 4000 picks should land
            // between 0.7 and 0.8. The zero weight is never drawn, and an empty list gives null.
            var items = new[] { ("a", 3f), ("b", 1f), ("none", 0f) };
            var picks = Enumerable.Range(0, 4000).Select(_ => items.PickWeighted(x => x.Item2).Item1).ToList();
            Assert.DoesNotContain("none", picks);
            Assert.InRange(picks.Count(p => p == "a") / 4000f, 0.7f, 0.8f);
            Assert.Null(new string[0].PickWeighted(x => 1f));
        }

        [Fact]
        public void ThePoolReusesDespawnedObjectsAndGrowsInAutomaticMode()
        {
            GameObject prefab;
            // The prefab is made inside PrefabScope, and the pool creates its clones from it.
            using (Player.PrefabScope()) prefab = new GameObject("Thing");
            var config = ScriptableObject.CreateInstance<ObjectPoolConfig>();
            var pool = new ObjectPool(config);
            GameObject first = pool.Spawn<GameObject>(prefab);
            pool.Despawn(first);
            Assert.False(first.activeSelf);
            // The despawned object is handed out again; with it taken, the next spawn has to
            // create a new one.
            Assert.Same(first, pool.Spawn<GameObject>(prefab));
            Assert.NotSame(first, pool.Spawn<GameObject>(prefab));
            // Clones take Unity's "(Clone)" suffix, and the config's single prewarm entry ends at
            // 3.
            Assert.Equal(("Thing(Clone)", 3), (first.name, config.prewarmObjects.Single().amount));
        }

        [Fact]
        public void AnAnimationPlaysItsLoopsThenGoes()
        {
            var data = ScriptableObject.CreateInstance<AnimationData>();
            Set(data, "loops", 1, "FPS", 10f, "sprites", new Sprite[2]);
            // The object is inactive while its fields are set, so the component starts up with the
            // data on activation. Because poolOnComplete is false, the finished animation destroys
            // its object instead of returning it to a pool.
            GameObject Play<T>() where T : Component
            {
                var go = new GameObject(typeof(T).Name);
                go.SetActive(false);
                Add<T>(go, "poolOnComplete", false, "currentAnimation", data);
                go.SetActive(true);
                return go;
            }
            GameObject[] shown = { Play<ImageAnimation>(), Play<SpriteAnimation>() };
            // Two frames played twice at ten a second.
            Player.Advance(0.3f);
            Assert.DoesNotContain(null, shown);
            Player.Advance(0.7f);
            // Unity's overloaded equality makes a destroyed object compare equal to null.
            Assert.All(shown, go => Assert.True(go == null));
        }

        [Fact]
        public void AnOddVolleyIsSpacedEvenly()
        {
            var gun = new GameObject("Gun").AddComponent<Gun>();
            gun.BurstCount = 5;
            gun.BurstOffset = 1f;
            // A private method called by reflection. With 5 shots and an offset of 1, index 0 is
            // the centre, then shots alternate right and left at growing distance: 0, 1, -1, 2,
            // -2.
            MethodInfo at = typeof(Gun).GetMethod("GetProjectilePosition", BindingFlags.Instance | BindingFlags.NonPublic);
            Assert.Equal(new[] { 0f, 1f, -1f, 2f, -2f }, Enumerable.Range(0, 5).Select(i => ((Vector3)at.Invoke(gun, new object[] { i })).x));
        }

        [Fact]
        public void AnEnemyShowsTheSideMountsOfItsSideGuns()
        {
            // Booting to the hub makes App.TierUpgrade available for the player's upgrade state.
            InProcess.BootToHub();
            // The player's side upgrade is locked.
            Set(App.TierUpgrade.CurrentLevelItem.sideDamageItem, "unlocked", false);
            var enemy = new GameObject("Enemy");
            var side = Add<GunPoint>(Obj("Side", enemy), "type", GunPointType.SideLeft);
            Set(side, "origin", side.transform);
            // The enemy's gun data asks for the left side mount, and that mount is shown although
            // the player's own side upgrade is locked.
            Add<BasicAIWeaponSystem>(enemy).PrepareGunsBasedOnData(new[] { new GunData { pointType = GunPointType.SideLeft } });
            Assert.True(side.gameObject.activeSelf);
        }

        [Fact]
        public void TheCameraStartsAtItsDepthAndTheShipAtItsOffset()
        {
            // The camera object stays inactive until the camera, track and core are linked, so
            // they are all in place when it starts.
            var view = new GameObject("Camera");
            view.SetActive(false);
            Add<UnityEngine.Camera>(view);
            var camera = Add<CameraComponent>(view, "config", Resources.Load<CameraConfig>("Configs/Gameplay/CameraConfig"), "objToFollow", new GameObject("Target").transform);
            var track = Add<TrackBehaviour>(Obj("Track", view), "trackConfig", Resources.Load<TrackConfig>("Configs/Gameplay/TrackConfig"));
            Core();
            Set(GameplayCore.Instance, "cameraController", camera, "trackBehaviour", track);
            view.SetActive(true);
            Assert.Equal(-10f, view.transform.position.z);
            // Nothing listens to the input's state yet when it starts.
            var input = Add<PlayerInputController>(new GameObject("Input"), "inputConfig", Resources.Load<PlayerInputConfig>("Configs/Gameplay/PlayerInputConfig"));
            // After one frame, the input's starting height is 1 above the track's bottom edge.
            Player.Frame();
            Assert.Equal(track.GetBoundary().bottom + 1f, input.Position.y);
        }

        [Fact]
        public void TimeControllersLetGoOfTheTimeScaleWhenDestroyed()
        {
            var input = Add<PlayerInputController>(Obj("Input", (Transform)null, false));
            var objects = Add<ObjectManager>(Obj("Objects"));
            var core = Add<GameplayCore>(Obj("Core"), "playerInputController", input, "objectManager", objects);
            var player = Body<PlayerAgent>(0f, true);
            player.Health.Setup(10f);
            objects.Register(player);
            var config = ScriptableObject.CreateInstance<SlowTimeConfig>();
            // A destroyed slow-time overlay no longer answers the finger.
            UnityEngine.Object.Destroy(Add<SlowTimeController>(Obj("Slow"), "config", config, "canvasGroup", Add<CanvasGroup>(Obj("Fade"))).gameObject);
            // Advancing lets the destroy take effect before the finger is lifted; a second later
            // the time scale is still 1.
            Player.Advance(0.1f);
            input.OnStateChanged?.Invoke(TouchState.Notpressed);
            Player.Advance(1f);
            Assert.Equal(1f, Time.timeScale);
            // The time controller resets the scale even when teardown destroyed the core first.
            var time = Add<TimeController>(Obj("Time"), "config", config);
            // Slowing starts, then the core and the time controller are destroyed in the same
            // frame, the core first; the scale is expected back at 1 afterwards.
            time.TweenTimeScale(true, true);
            UnityEngine.Object.Destroy(core.gameObject);
            UnityEngine.Object.Destroy(time.gameObject);
            Player.Advance(0.1f);
            Assert.Equal(1f, Time.timeScale);
            player.gameObject.SetActive(false);
        }

        [Fact]
        public void ABossThresholdTheScoreSkippedIsNotDueAgain()
        {
            Core();
            var boss = ScriptableObject.CreateInstance<BossSpawnConfig>();
            boss.bossSpawnScore = 100;
            // BonusScore is set by reflection to 250, past the threshold of 100, so a boss is due.
            // After the iterator moves on, the same score must not call for a boss again.
            typeof(Game.Score.Implementation.ScoreManager).GetProperty("BonusScore").SetValue(GameplayCore.ScoreManager, 250);
            Assert.True(boss.GetBossSpawnCondition());
            boss.IncrementConditionIterator();
            Assert.False(boss.GetBossSpawnCondition());
        }

        [Fact]
        public void ABoostRunsOutOnItsTimer()
        {
            new GameObject("App", typeof(App), typeof(SoundController));
            var nitro = Resources.Load<BoostUpgradeConfig>("Configs/Upgrades/Boosts/Nitro");
            // State is non-public; a new instance made through its non-public constructor gives
            // Nitro a blank upgrade state for this test.
            PropertyInfo state = typeof(FenteRa.Upgrades.Api.UpgradeConfig).GetProperty("State", BindingFlags.Instance | BindingFlags.NonPublic);
            state.SetValue(nitro, Activator.CreateInstance(state.PropertyType, true));
            var config = ScriptableObject.CreateInstance<BoostsConfig>();
            Set(config, "boosts", new List<BoostUpgradeConfig> { nitro });
            BoostManager boosts = Core();
            Set(boosts, "config", config);
            // Objects of earlier in-process runs were dropped without OnDestroy, so they may still listen.
            typeof(BoostManager).GetField(nameof(BoostManager.OnBoostDeactivated), BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            var ended = new List<BoostType>();
            Action<BoostType, BoostItem> onEnd = (t, _) => ended.Add(t);
            BoostManager.OnBoostDeactivated += onEnd;
            try
            {
                boosts.Activate(BoostType.Nitro);
                // Nitro lasts 3 s with value 2: it is still active at 2.9 s and over by 3.1 s,
                // with value 1 and one end event.
                Assert.Equal((true, 3f, 2f), (boosts.IsActive(BoostType.Nitro), boosts.GetTimeLeft(BoostType.Nitro), boosts.GetValue(BoostType.Nitro)));
                Player.Advance(2.9f);
                Assert.True(boosts.IsActive(BoostType.Nitro));
                Player.Advance(0.2f);
                Assert.Equal((false, 1f), (boosts.IsActive(BoostType.Nitro), boosts.GetValue(BoostType.Nitro)));
                Assert.Equal(new[] { BoostType.Nitro }, ended);
            }
            finally
            {
                // Unsubscribing in finally keeps the static event from holding this test's list,
                // even when an assertion fails.
                BoostManager.OnBoostDeactivated -= onEnd;
            }
        }
    }
}
