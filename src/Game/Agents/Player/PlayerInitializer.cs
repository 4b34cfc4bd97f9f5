/*
 * Builds the player's visuals from the current tier. Awake instantiates the tier prefab as a
 * child. Start, which runs after every Awake, then sets the gun sprite animation and the muzzle
 * flash positions on that instance.
 */
using Core.Application;
using Game.Animations;
using Game.Core;
using UnityEngine;

namespace Game.Agents.Player {
    public class PlayerInitializer : MonoBehaviour {
        private GameObject playerView;

        private void Awake() {
            InitPlayerView();
        }

        private void Start() {
            PrepareGuns();
        }

        private void InitPlayerView() {
            playerView = Instantiate<GameObject>(App.TierUpgrade.CurrentLevelItem.prefab, transform);
        }

        private void PrepareGuns() {
            // Prepare Gun Animators
            AnimationData animationData = App.TierUpgrade.CurrentLevelItem.gunAnimation;
            // A missing tier animation, or a view without a ManualSpriteAnimation, skips this
            // step; the muzzle flash setup below still runs.
            if (animationData != null) {
                ManualSpriteAnimation spriteAnimation = playerView.GetComponentInChildren<ManualSpriteAnimation>();
                if (spriteAnimation != null) {
                    spriteAnimation.animationData = animationData;
                    spriteAnimation.Refresh();
                }
            }
            
            playerView.GetComponent<PlayerViewInitializer>().SetMuzzleFlashPosition(App.TierUpgrade.CurrentLevelItem.muzzleFlashPositions);
        }
    }
}
