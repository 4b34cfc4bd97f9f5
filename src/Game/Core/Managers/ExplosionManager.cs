/*
 * Area effects for explosions and screen clears. HitAgentsInRangeInTime starts a coroutine that
 * waits the minimum explosion time. It then grows a radius from zero to the full range over the
 * rest of the time window and damages each captured agent as the radius passes it. WipeScreen
 * kills every listed non-boss agent, every obstacle and the portal at once. It loops over ToList
 * copies, so the source lists can change during the kills without breaking enumeration.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Game.Agents;
using Game.Configs;
using Game.Obstacles;
using Game.Utils;
using Game.Utils.MinMaxRange;
using SELNOMEX.Utils;
using UnityEngine;

namespace Game.Core.Managers
{
	public static class ExplosionManager
	{
		public static void HitAgentsInRangeInTime(List<AiAgent> aiAgents, Vector3 center, ExplosionData explosionData)

		{
			CoroutineManager.StartCoroutine(EnumerateTrackObjectsToDoAction(
				aiAgents, center, explosionData.range,
				explosionData.explosionTime,
				(a) => { a.Health?.Hit(explosionData.damage, ""); }));
		}

		public static void WipeScreen(List<AiAgent> aiAgents, List<ObstacleBase> obstacles, Portal portal)
		{
			foreach (var agent in aiAgents.ToList())
			{
				if(agent == null)
					continue;
				
				if(agent.GetComponent<BossAgent>() != null)
					continue;
				
				agent.Kill();
			}

			foreach (var obstacle in obstacles.ToList())
			{
				if(obstacle == null)
					continue;
				
				obstacle.Kill();
			}
			
			if(portal != null)
				portal.Kill();
		}

		public static IEnumerator EnumerateTrackObjectsToDoAction<T>(List<T> trackObjs, Vector3 center, float range, MinMaxFloat time, Action<T> actionToDo)
			where T : TrackObject
		{
			// Targets are chosen only after this delay, so which objects are in range is judged at
			// its end.
			yield return new WaitForSeconds(time.min);
			var currentTime = time.min;
			Dictionary<float, List<TrackObject>> trackObjDistanceDict = new Dictionary<float, List<TrackObject>>();
			List<float> trackObjDistanceList = new List<float>();
			// Only objects that are alive and in range at this moment are captured. Their distance
			// keys do not change if they move later.
			foreach (var trackObjT in trackObjs.Where(el => el.transform.position.IsInRange(center, range) && el.IsAlive).ToList())
			{
				var distance = Vector3.Distance(trackObjT.transform.position, center);
				if (!trackObjDistanceDict.ContainsKey(distance))
				{
					// Agents at exactly the same distance share one dictionary entry, and the
					// sorted list holds that distance once, so the group is hit once.
					trackObjDistanceDict.Add(distance, new List<TrackObject> {trackObjT});
					trackObjDistanceList.Add(distance);
				}
				else
				{
					trackObjDistanceDict.TryGetValue(distance, out var trackObjsByDistance);
					trackObjsByDistance?.Add(trackObjT);
				}
			}

			// Sorting ascending means the loop only needs to test the nearest remaining distance
			// each frame.
			trackObjDistanceList.Sort();

			while (trackObjDistanceList.Any())
			{
				var distanceToDo = trackObjDistanceList.FirstOrDefault();

				// At most one distance group fires per frame. Example: with range 10 and time
				// 1..2, half a second after the delay the radius is 5, so only groups nearer than
				// 5 can fire. Mathf.Lerp clamps its factor, so the radius stops growing at the
				// full range.
				if (distanceToDo < Mathf.Lerp(0, range, (currentTime - time.min) / (time.max - time.min)))
				{
					trackObjDistanceDict.TryGetValue(distanceToDo, out var trackObjsByDistance);
					trackObjDistanceList.Remove(distanceToDo);
					if (trackObjsByDistance != null)
						foreach (var trackObject in trackObjsByDistance)
						{
							actionToDo?.Invoke((T) trackObject);
						}
				}

				currentTime += Time.deltaTime;

				yield return new WaitForEndOfFrame();
			}
		}
	}
}
