/*
 * Keeps an obstacle sprite in line with the current level color set. On enable it subscribes to
 * set changes and applies the current set at once, so an object enabled after a change still shows
 * the right sprite. It unsubscribes on disable only while GameplayCore.Instance exists.
 */
using Game.Core;
using Game.Obstacles;
using UnityEngine;

namespace Game.Core.Managers
{
    [RequireComponent (typeof (SpriteRenderer))]
    public class ObstacleSetChanger : MonoBehaviour
    {
        private SpriteRenderer targetRenderer;

        private void Awake ()
        {
            targetRenderer = GetComponent <SpriteRenderer> ();
        }

        private void OnEnable ()
        {
            GameplayCore.LevelColorSetController.OnSetChanged += ChangeGraphic;
            ChangeGraphic (GameplayCore.LevelColorSetController.CurrentPortalData);
        }

        private void ChangeGraphic (PortalData data)
        {
            SetGraphic (data.obstacleGraphic);
        }

        private void SetGraphic (Sprite sprite)
        {
            targetRenderer.sprite = sprite;
        }

        private void OnDisable ()
        {
            if (GameplayCore.Instance != null)
            {
                GameplayCore.LevelColorSetController.OnSetChanged -= ChangeGraphic;
            }
        }
    }
}
