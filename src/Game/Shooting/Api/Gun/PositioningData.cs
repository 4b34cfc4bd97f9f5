/*
 * A mutable pair of a world position and an up direction, the same two values that BasicSpawner's
 * oriented spawn overloads take.
 */
using UnityEngine;

namespace Game.Shooting.Api.Gun
{
    public class PositioningData
    {
        #region Exposed

        public Vector3 position;
        public Vector3 upVector;
        #endregion

        #region Life Cycle
        
        public PositioningData(Vector3 position, Vector3 upVector)
        {
            this.position = position;
            this.upVector = upVector;
        }

        #endregion
    }
}
