/*
 * Moves this object onto the player agent's position every frame while an agent exists. Awake
 * places it at the world origin first, and it stays there until an agent appears.
 */
using Game.Core;
using UnityEngine;

namespace Game.Utils
{
    public class PlayerFollower : MonoBehaviour
    {
        private void Awake()
        {
            transform.position = Vector3.zero;
        }

        private void Update()
        {
            if (GameplayCore.ObjectManager.PlayerAgent != null)
            {
                transform.position = GameplayCore.ObjectManager.PlayerAgent.transform.position;
            }
        }
    }
}
