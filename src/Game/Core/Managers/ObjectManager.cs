/*
 * Keeps registries of live track objects by kind: lists of AI agents, projectiles, obstacles and
 * pickups, plus single slots for the player and the portal. Register adds each object and
 * Unregister removes it, and unknown kinds are logged as errors. The AI agent, obstacle and portal
 * records feed ExplosionManager for area hits and screen wipes.
 */
using Game.Agents;
using Game.Agents.Player;
using Game.Configs;
using Game.Obstacles;
using Game.Pickups;
using Game.Shooting.Projectile;
using UnityEngine;
using System.Collections.Generic;

namespace Game.Core.Managers
{
    public class ObjectManager : MonoBehaviour
    {
        #region PROPERTIES

        private List<AiAgent> aiAgents = new List<AiAgent>();
        private List<ProjectileBase> projectiles = new List<ProjectileBase>();
        private List<ObstacleBase> obstacles = new List<ObstacleBase>();
        private List<Pickup> pickups = new List<Pickup>();

        private PlayerAgent playerAgent;

        public PlayerAgent PlayerAgent => playerAgent;
        public Portal Portal { get; private set; }

        #endregion

        #region UNITY CALLBACKS

        public void Awake ()
        {
            Debug.Log ("[ObjectManager] Initialized...");
        }

        #endregion

        public void Register <T> (T component) where T: TrackObject
        {
            // Patterns are tested in order and the first match wins, so a type that matches
            // several cases lands only in the earliest one.
            if (component is PlayerAgent agent)
            {
                // The player and portal slots hold one object each, so a later registration
                // replaces the earlier one.
                playerAgent = agent;
            }
            else if (component is AiAgent aiAgent)
            {
                // Lists accept duplicates: registering an agent twice adds it twice, and a single
                // Unregister removes only one copy.
                aiAgents.Add (aiAgent);
            }
            else if (component is ProjectileBase projectile)
            {
                projectiles.Add (projectile);
            }
            else if (component is ObstacleBase obstacleBase)
            {
                obstacles.Add (obstacleBase);
            }
            else if (component is Pickup pickup)
            {
                pickups.Add (pickup);
            }
            else if (component is Portal portal)
            {
                Portal = portal;
            }
            else
            {
                PrintError (component);
            }
        }

        public void Unregister <T> (T component) where T: TrackObject
        {
            if (component is PlayerAgent)
            {
                // Clears the slot whatever player instance is passed.
                playerAgent = null;
            }
            else if (component is AiAgent aiAgent)
            {
                aiAgents.Remove (aiAgent);
            }
            else if (component is ProjectileBase projectile)
            {
                projectiles.Remove (projectile);
            }
            else if (component is ObstacleBase obstacleBase)
            {
                obstacles.Remove (obstacleBase);
            }
            else if (component is Pickup pickup)
            {
                pickups.Remove (pickup);
            }
            else if (component is Portal)
            {
                Portal = null;
            }
            else
            {
                PrintError (component);
            }
        }

        private void PrintError <T> (T component)
        {
            Debug.LogErrorFormat ("[ObjectManager] Missing type: {0}", component.GetType ());
        }

        public void HitAgentsInRange (Vector3 center, ExplosionData explosionData)
        {
            // Only AI agents are passed, so the player, obstacles and pickups are not handed to
            // this call.
            ExplosionManager.HitAgentsInRangeInTime (aiAgents, center, explosionData);
        }

        public void WipeScreen ()
        {
            ExplosionManager.WipeScreen (aiAgents, obstacles, Portal);
            GameplayCore.SpawnStrategy.ClearQueue ();
        }

        public List<AiAgent> GetAiAgents ()
        {
            // Returns the live list, not a copy, so callers see later registrations and removals.
            return aiAgents;
        }
    }
}
