using Game.Core;
using UnityEngine;

namespace Game.Track
{
    public class MaterialTextureOffset : MonoBehaviour
    {
        [SerializeField]
        Transform content;
        [SerializeField]
        private Vector3 resetPosition;
        [SerializeField]
        private Vector3 startingPosition;
        
        private void Awake()
        {
            content.position = startingPosition;
        }

        private void Update()
        {
            // Move the object downward in world space at the current session speed
            content.position -= new Vector3(0f, GameplayCore.Session.Speed * Time.deltaTime, 0);

            // Below resetPosition.y the content jumps back to the start. Any leftover overshoot is
            // dropped.
            if (content.position.y < resetPosition.y)
            {
                // Reset the position if limit position achieved
                content.position = startingPosition;
            }
        }
    }
}
