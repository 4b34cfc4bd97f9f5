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
            // Runs in edit mode too. If Awake has not run yet, trackBehaviour is null.
            trackBehaviour = GetComponent<TrackBehaviour>();
        }

        private void OnDrawGizmos()
        {
            var transformPos = transform.position;
            Boundary boundary = trackBehaviour.GetBoundary();
            var start = new Vector2(boundary.left, transformPos.y);
            // Each boundary line is drawn 1000 units upward from the track.
            var end = new Vector2(boundary.left, transformPos.y + 1000);
            var start1 = new Vector2(boundary.right, transformPos.y);
            var end1 = new Vector2(boundary.right, transformPos.y + 1000);

            Gizmos.DrawLine(start, end);
            Gizmos.DrawLine(start1, end1);
            var laneXPosition = trackBehaviour.GetLanePosition(laneNumber);
            Gizmos.DrawSphere(new Vector3(laneXPosition, transformPos.y, 0), objRadius);
        }
    }
}
