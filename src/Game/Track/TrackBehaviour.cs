/*
 * Places the track at its configured position and answers lane and boundary queries. Lanes are
 * centered on the transform's X. The top and bottom of the boundary come from the camera
 * controller each time the boundary is read.
 */
using Game.Core;
using Game.Track.Api;
using UnityEngine;

namespace Game.Track
{
    using Camera = UnityEngine.Camera;
    public class TrackBehaviour : MonoBehaviour
    {
        [SerializeField]
        private TrackConfig trackConfig;

        private Camera mainCamera;
        private Boundary boundary;

        public int NumberOfLanes => trackConfig.numberOfLanes;

        private Camera MainCamera
        {
            get
            {
                if (mainCamera == null)
                {
                    mainCamera = Camera.main;
                }
                return mainCamera;
            }
        }

        private void Awake()
        {
            // The Vector2 spawn position becomes a Vector3 with z set to 0.
            transform.position = trackConfig.spawnPosition;
        }

        /// <summary>
        /// Tries to find transform.position.x of lane by number
        /// </summary>
        /// <param name="laneNumber">lane number starting from 1</param>
        /// <returns>transform.position.x of lane</returns>
        public float GetLanePosition(int laneNumber)
        {
            // Lane numbers outside the range clamp to the nearest edge lane.
            laneNumber = Mathf.Clamp(laneNumber, 1, trackConfig.numberOfLanes);
            float offset = trackConfig.laneWidth * trackConfig.numberOfLanes / 2;
            // Example: 5 lanes of width 1 with x 0 give an offset of 2.5. Lane 1 maps to −2, lane
            // 3 to 0 and lane 5 to 2.
            return laneNumber * trackConfig.laneWidth - trackConfig.laneWidth / 2 - offset + transform.position.x;
        }

        public Boundary GetBoundary()
        {
            float lanesWidth = trackConfig.laneWidth * trackConfig.numberOfLanes;
            Vector3 pos = transform.position;
            // Left and right span all lanes around the transform's X. The same field is updated
            // and returned on every call.
            boundary.left = pos.x - lanesWidth / 2;
            boundary.right = pos.x + lanesWidth / 2;
            boundary.top = GameplayCore.CameraController.TopScreenWorldPosition.y;
            boundary.bottom = GameplayCore.CameraController.BottomScreenWorldPosition.y;

            return boundary;
        }

        public TrackConfig GetConfig() => trackConfig;

        public bool CheckTransformInBounds(Vector3 positionToCheck)
        {
            // Comparisons are strict, so points exactly on an edge count as out. The boundary is
            // recomputed for each comparison.
            return positionToCheck.y > GetBoundary().bottom
                && positionToCheck.y < GetBoundary().top
                && positionToCheck.x > GetBoundary().left
                && positionToCheck.x < GetBoundary().right;
        }
    }
}
