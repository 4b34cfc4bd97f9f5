/*
 * Drives spawning on the track each frame while the game is playing, measuring progress as
 * distance traveled (session speed times frame time). Each time the distance passes the next spawn
 * mark, it picks a new mark. It then either places the portal sequence, when the level color set
 * can change, or tries a boss, a single agent and a random sequence. Lanes and sequences reserve
 * stretches of distance (laneDistances, sequenceEndDistance) that block later spawns until they
 * are passed. Player-type sequence entries are queued and spawned after a computed delay.
 */
using DG.Tweening;
using Game.Agents;
using Game.Boosts;
using Game.Configs;
using Game.Core;
using Game.Core.Managers;
using Game.SpawnManagement.Commands;
using Game.SpawnManagement.Data;
using Game.SpawnManagement.Sequences;
using Game.Track;
using Sirenix.OdinInspector;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Core.Extensions;
using Game.Utils.Commands;
using Sequence = Game.SpawnManagement.Sequences.Sequence;

namespace Game.SpawnManagement
{
    public class SpawnStrategy : MonoBehaviour
    {
        /// <summary>
        /// Seconds between checks while the boss waits for an empty field and a free middle lane.
        /// </summary>
        private const float BOSS_SPAWN_WAIT_DELAY = 1f;
        
        [SerializeField]
        SimpleSpawnSet spawnSet;
        [SerializeField]
        SpawnerConfig config;
        [SerializeField]
        TrackConfig trackConfig;
        [SerializeField]
        BossSpawnConfig bossSpawnConfig;

        /// <summary>
        /// Total distance moved. All spawn marks and lane reservations use this same unit.
        /// </summary>
        [ReadOnly, ShowInInspector]
        private float distanceTraveled;
        /// <summary>
        /// Distance at which the next spawn attempt happens. It starts at 0, so the first playing
        /// frame makes an attempt.
        /// </summary>
        [ReadOnly, ShowInInspector]
        private float nextSpawnDistance;
        [ReadOnly, ShowInInspector]
        private Sequence currentSequence;
        /// <summary>
        /// Distance until which the current sequence counts as present. Singles are held back until
        /// this plus a margin.
        /// </summary>
        [ReadOnly, ShowInInspector]
        private float sequenceEndDistance;

        /// <summary>
        /// Keys are lane numbers 1 to numberOfLanes. SpawnSingle reads only the keys, to enumerate
        /// the lanes.
        /// </summary>
        private Dictionary<int, int> laneCounts = new Dictionary<int, int>();
        /// <summary>
        /// Per lane, the distance before which no other agent may spawn there. A lane with no entry
        /// reads as 0.
        /// </summary>
        private Dictionary<int, float> laneDistances = new Dictionary<int, float>();
        /// <summary>
        /// Kill count that must be exceeded before the next random-sequence roll. 0 means it has
        /// not been set yet.
        /// </summary>
        private int requiredSequenceKillCount = 0;
        List<DelayedSpawnObject> delayedSpawnObjs = new List<DelayedSpawnObject>();

        public bool Enabled => true;

        public bool IsBossSpawn { get; set; }

        private bool IsNitroActive => GameplayCore.Boosts.IsActive(BoostType.Nitro);

        public bool IsSpawningEnabled { get; set; } = true;

        /// <summary>
        /// True while any AI agent exists. The boss waits until this is false.
        /// </summary>
        private bool IsGameFieldOccupied => GameplayCore.ObjectManager.GetAiAgents().Count > 0;

        public void Awake()
        {
            // Subscribed here and removed in OnDestroy, so the static event stops calling this
            // component once it is destroyed.
            BoostManager.OnBoostDeactivated += OnBoostDeactivated;

            // The iterator lives on a shared asset, so it is reset to make each run start at the
            // first score threshold.
            bossSpawnConfig.ResetIterator();

            var lanes = trackConfig.numberOfLanes;
            for (int i = 0; i < lanes; i++)
            {
                // Lanes are numbered from 1 to match GetLanePosition.
                laneCounts[i + 1] = 0;
            }

            Debug.Log($"[SpawnStrategy] Initialized...");
        }

        private void OnDestroy()
        {
            BoostManager.OnBoostDeactivated -= OnBoostDeactivated;
        }

        private void OnBoostDeactivated(BoostType type, BoostItem item)
        {
            if (type != BoostType.Nitro)
            {
                return;
            }

            // When nitro ends, spawning stops, the screen is wiped, and spawning resumes after
            // waitTimeToSpawnAfterNitro seconds.
            IsSpawningEnabled = false;
            GameplayCore.ObjectManager.WipeScreen();

            DOVirtual.DelayedCall(config.waitTimeToSpawnAfterNitro, () =>
            {
                IsSpawningEnabled = true;
            });
        }

        private void Update()
        {
            if (!Enabled)
            {
                return;
            }
            
            if (GameplayCore.GameStateController.State != GameState.Playing)
            {
                return;
            }

            // Queued entries tick on every playing frame, even between spawn marks.
            TrySpawnQueued();
            
            distanceTraveled += GameplayCore.Session.Speed * Time.deltaTime;
            if (distanceTraveled < nextSpawnDistance)
            {
                return;
            }

            // The gap is added to the current distance, not the previous mark. Example: min 1, max
            // 2, traveled 10.3 gives the next mark between 11.3 and 12.3.
            nextSpawnDistance = Random.Range(spawnSet.minSpawnDistance, spawnSet.maxSpawnDistance);
            nextSpawnDistance += distanceTraveled;

            // When a portal is due, the portal sequence replaces the regular spawn for this mark.
            if (GameplayCore.LevelColorSetController.CanChangeSet)
            {
                SpawnPortalSequence();
            }
            else
            {
                TrySpawnAny();
            }
        }

        private void TrySpawnSequence()
        {
            // The first call sets the threshold. After that, a roll happens only when kills exceed
            // it and no sequence is active. The threshold moves forward before the roll, so a
            // failed roll waits for another batch of kills. Example: required 5 at 3 kills gives a
            // threshold of 8; at 9 kills it moves to 14 and the chance is rolled.
            var killCount = GameplayCore.Session.killCount;

            if (requiredSequenceKillCount == 0)
            {
                IncreaseSequenceKillCount();
            }

            if (requiredSequenceKillCount < killCount && currentSequence == null)
            {
                IncreaseSequenceKillCount();

                // A chance of 1 always passes.
                if (Random.value <= spawnSet.sequences.sequenceSpawnChance)
                {
                    SpawnRandomSequence();
                }
            }
        }

        private void IncreaseSequenceKillCount()
        {
            var killCount = GameplayCore.Session.killCount;
            // The threshold is relative to the kill count at the moment of the call.
            requiredSequenceKillCount = killCount + spawnSet.sequences.GetRequiredKillCount();
        }

        private void TrySpawnAny()
        {
            if (!IsSpawningEnabled)
            {
                return;
            }

            // IsBossSpawn keeps the boss from starting twice, and no boss starts during nitro. The
            // rest of this call still runs in the same frame after the coroutine starts.
            if (!IsBossSpawn && bossSpawnConfig.GetBossSpawnCondition() && !IsNitroActive)
            {
                InitSpawnBossCoroutine();
            }

            // Singles wait until the end of the last sequence plus a gap. Example: sequence end 40
            // with a gap of 3 lets singles resume at 43.
            var minBarrierSpawnDistance = config.minDistanceBetweenAgentAndSequence + sequenceEndDistance;
            if (distanceTraveled >= minBarrierSpawnDistance)
            {
                SpawnSingle();
            }
            
            TrySpawnSequence();
            
            // Once the sequence end is passed it is cleared, which allows the next random-sequence
            // roll.
            if (currentSequence != null && sequenceEndDistance < distanceTraveled)
            {
                currentSequence = null;
            }
        }

        private bool TrySpawnAIAgent(TrackObjectConfig cfg, int lane, float spawnDistance)
        {
            var spawnPosition = GetSpawnPositionByLane(lane, spawnDistance);
            if (!IsLaneFree(lane, cfg))
            {
                return false;
            }

            if (IsSequencePresent(cfg))
            {
                return false;
            }

            var agent = GameplayCore.Spawner.SpawnTrackObject<TrackObject>(cfg, spawnPosition);
            agent.LaneId = lane;

            // Reserves this lane for minDistanceBetweenAgents of further travel.
            laneDistances[lane] = distanceTraveled + config.minDistanceBetweenAgents;

            // Example: agentFastShowTime 2, speed 4 and multiplier 3 pass 0.5 and 12 to
            // TweenSpeed.
            if (cfg.movementData.fastShow)
            {
                var currentSpeed = GameplayCore.Session.Speed;
                agent.TweenSpeed(config.agentFastShowTime / currentSpeed, currentSpeed * config.agentFastShowMultiplier);
            }

            return true;
        }

        private void InitSpawnBossCoroutine()
        {
            // Flags are set before the coroutine starts, so TrySpawnAny will not start a second
            // one while the boss is pending.
            IsSpawningEnabled = false;
            IsBossSpawn = true;

            StartCoroutine(SpawnBoss());
        }

        private bool IsLaneFree(int laneNumber, TrackObjectConfig cfg = null)
        {
            // A lane never used reads as 0, so it is free as soon as any distance has been
            // traveled.
            laneDistances.TryGetValue(laneNumber, out var laneDistance);
            return DistanceBySpeedCheck(laneDistance, cfg);
        }

        private bool DistanceBySpeedCheck(float laneDistance, TrackObjectConfig cfg = null)
        {
            // Strict less-than: a reserved distance must be fully passed, not just reached.
            return laneDistance < distanceTraveled;
        }

        private bool IsSequencePresent(TrackObjectConfig cfg)
        {
            return !DistanceBySpeedCheck(sequenceEndDistance, cfg);
        }

        private Vector3 GetSpawnPositionByLane(int lane, float spawnDistance)
        {
            // The spawn distance becomes the world Y coordinate.
            return new Vector3(GameplayCore.Track.GetLanePosition(lane), spawnDistance, 0);
        }

        private IEnumerator SpawnBoss()
        {
            // Middle lane by integer division: 5 lanes give 3, and 4 lanes give 2.
            var laneNumber = (trackConfig.numberOfLanes + 1) / 2;
            // Polls once per delay until there are no AI agents and the middle lane is free.
            while (IsGameFieldOccupied || !IsLaneFree(laneNumber))
            {
                yield return new WaitForSeconds(BOSS_SPAWN_WAIT_DELAY);
            }

            // On success the boss threshold advances, the command fires, and both flags stay as
            // set. On failure, such as a sequence still present, the flags are cleared so regular
            // spawning resumes and the condition can trigger again.
            if (TrySpawnAIAgent(bossSpawnConfig.bossObject, laneNumber, bossSpawnConfig.spawnDistance))
            {
                bossSpawnConfig.IncrementConditionIterator();
                CommandManager.Fire<OnBossSpawnedCommand>();
            }
            else
            {
                IsSpawningEnabled = true;
                IsBossSpawn = false;
            }
        }

        private void SpawnSingle()
        {
            // The integer Random.Range excludes its max, so this picks a lane from 1 to
            // numberOfLanes.
            int lane = Random.Range(1, trackConfig.numberOfLanes + 1);
            var agents = GameplayCore.ObjectManager.GetAiAgents();
            // With agents present, the lane with the fewest agents wins, and ties go to the first
            // lane enumerated. Example: counts 2, 0, 0 pick lane 2.
            if (agents.Count > 0)
            {
                float low = float.PositiveInfinity;
                foreach (var laneInfo in laneCounts)
                {
                    var count = agents.Count(x => x.LaneId == laneInfo.Key);
                    if (count < low)
                    {
                        low = count;
                        lane = laneInfo.Key;
                    }
                }
            }

            var objConfig = spawnSet.objects.PickWeighted(x => x.spawnWeight);
            // Fast-show objects spawn fastShowSpawnDistance above the top of the boundary; others
            // spawn at config.spawnDistance.
            var spawnDistance = objConfig.movementData.fastShow
                ? config.fastShowSpawnDistance + GameplayCore.Track.GetBoundary().top
                : config.spawnDistance;
            // The result is ignored. A blocked lane or a present sequence simply skips this mark.
            TrySpawnAIAgent(objConfig, lane, spawnDistance);
        }

        private void SpawnRandomSequence()
        {
            var sequence = spawnSet.sequences.GetRandomSequence(GameplayCore.ScoreManager.TotalScore);
            SpawnSequence(sequence);
        }

        private void SpawnPortalSequence()
        {
            if (!IsSpawningEnabled)
            {
                return;
            }

            // If no sequence has this id, nothing spawns, but spawning is still disabled.
            var portalSequenceId = GameplayCore.LevelColorSetController.NextPortalData.portalSequenceId;
            var sequence = spawnSet.sequences.sequences.FirstOrDefault(x => x.id == portalSequenceId);
            SpawnSequence(sequence);
            IsSpawningEnabled = false;
        }

        private void SpawnSequence(Sequence sequence)
        {
            if (sequence == null)
            {
                return;
            }

            currentSequence = sequence;
            // Example: length 6, gap 4, traveled 100 give an end of 110.
            sequenceEndDistance = sequence.GetLenght() + config.minDistnaceBetweenSequences + distanceTraveled;

            foreach (var trackObject in sequence.entries)
            {
                var position = GetSpawnPositionByLane(trackObject.lane, config.sequenceSpawnDistance);
                // The row is added to the base spawn height, so rows offset entries along the
                // track.
                position.y = trackObject.row + config.sequenceSpawnDistance;

                if (trackObject.spawnType == SpawnType.Player)
                {
                    var movementData = trackObject.objectConfig.movementData;
                    // The delay is y/speed minus y/(speed+startSpeed). Example: y 20, speed 5,
                    // startSpeed 5 give 4 − 2 = 2 seconds. A startSpeed of 0 gives no delay.
                    var timeToAccelerationSpawn = position.y / (GameplayCore.Session.Speed + movementData.startSpeed);
                    var playerSpawnDelay = (position.y / GameplayCore.Session.Speed) - timeToAccelerationSpawn;
                    SpawnDelayed(trackObject, position, playerSpawnDelay);
                }
                else
                {
                    SpawnEntry(trackObject, position);
                }
            }
        }

        private void SpawnDelayed(Entry entry, Vector3 position, float time)
        {
            delayedSpawnObjs.Add(new DelayedSpawnObject(entry, position, time));
        }

        private static void SpawnEntry(Entry entry, Vector3 position)
        {
            GameplayCore.Spawner.SpawnTrackObject<TrackObject>(entry.objectConfig, position).LaneId = entry.lane;
        }

        /// <summary>
        /// Drops all pending delayed entries without spawning them.
        /// </summary>
        public void ClearQueue()
        {
            delayedSpawnObjs.Clear();
        }

        /// <summary>
        /// Spawned items are nulled during the loop and removed afterwards, so indices stay valid
        /// while iterating.
        /// </summary>
        private void TrySpawnQueued()
        {
            for (int i = 0; i < delayedSpawnObjs.Count; i++)
            {
                var trackObjEntry = delayedSpawnObjs[i];
                var deltaTime = Time.deltaTime;
                var allowedToSpawn = trackObjEntry.Tick(deltaTime);
                if (allowedToSpawn)
                {
                    SpawnEntry(trackObjEntry.trackObj, trackObjEntry.position);
                    delayedSpawnObjs[i] = null;
                }
            }

            delayedSpawnObjs.RemoveAll(x => x == null);
        }

        private class DelayedSpawnObject
        {
            public DelayedSpawnObject(Entry trackObj, Vector3 position, float delayTime)
            {
                this.trackObj = trackObj;
                this.position = position;
                this.delayTime = delayTime;
            }

            private bool CanSpawn => delayTime <= 0;

            public Entry trackObj;

            public Vector3 position;

            private float delayTime;

            /// <summary>
            /// Subtracts the frame time and reports whether the delay has run out. A zero or
            /// negative delay spawns on the first tick.
            /// </summary>
            public bool Tick(float deltaTime)
            {
                delayTime -= deltaTime;
                return CanSpawn;
            }
        }
    }
}
