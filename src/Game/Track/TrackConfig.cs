/*
 * Asset holding the track's world position, lane width and lane count used for lane placement.
 */
using UnityEngine;

namespace Game.Track
{
    [CreateAssetMenu(fileName = "TrackConfig.asset", menuName = "Gameplay/Config/Track/TrackConfig")]
    public class TrackConfig : ScriptableObject
    {
        public Vector2 spawnPosition;
        public float laneWidth = 1f;
        public int numberOfLanes = 5;
    }
}
