/*
 * Places the left and right muzzle-flash transforms at the local positions a
 * MuzzleFlashPositioning gives, relative to their parents.
 */
using Game.Items.Api;
using UnityEngine;

namespace Game.Agents.Player
{
    public class PlayerViewInitializer : MonoBehaviour
    {
        [SerializeField] private Transform leftMuzzleFlash;
        [SerializeField] private Transform rightMuzzleFlash;

        public void SetMuzzleFlashPosition(MuzzleFlashPositioning positioning)
        {
            leftMuzzleFlash.localPosition = positioning.left;
            rightMuzzleFlash.localPosition = positioning.right;
        }
    }
}
