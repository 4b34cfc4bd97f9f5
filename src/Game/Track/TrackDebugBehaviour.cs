/*
 * Draws editor gizmos for the track, also in edit mode: the two edges of the lane area as vertical
 * lines and a sphere at the chosen lane's position.
 */
using Game.Track.Api;
using UnityEngine;

namespace Game.Track
{
    [RequireComponent(typeof(TrackBehaviour))]
    [ExecuteInEditMode]
    public class TrackDebugBehaviour : MonoBehaviour
    {
        [SerializeField]
        private int laneNumber;
        [SerializeField]
        private float objRadius;

        private TrackBehaviour trackBehaviour;

        private void Awake()
        {
            // RequireComponent guarantees a TrackBehaviour on the same object.
            trackBehaviour = GetComponent<TrackBehaviour>();
        }

        private void OnDrawGizmos()
        {
            var transformPos = transform.position;
            Boundary boundary = trackBehaviour.GetBoundary();
            var leftStart = new Vector2(boundary.left, transformPos.y);
            // The edge lines run 1000 units up from the transform's Y.
            var leftEnd = new Vector2(boundary.left, transformPos.y + 1000);
            var rightStart = new Vector2(boundary.right, transformPos.y);
            var rightEnd = new Vector2(boundary.right, transformPos.y + 1000);

            Gizmos.DrawLine(leftStart, leftEnd);
            Gizmos.DrawLine(rightStart, rightEnd);
            // GetLanePosition clamps the lane, so 0 or a negative value draws lane 1.
            var laneXPosition = trackBehaviour.GetLanePosition(laneNumber);
            Gizmos.DrawSphere(new Vector3(laneXPosition, transformPos.y, 0), objRadius);
        }
    }
}
