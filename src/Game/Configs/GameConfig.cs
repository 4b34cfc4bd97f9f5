/*
 * Game-wide settings kept as serialized private fields with read-only properties: the player
 * position, damage and speed curves, and the ease and duration of the loading screen's progress.
 * Odin BoxGroup attributes only arrange the inspector. The properties expose each value unchanged,
 * so changes are made on the asset.
 */
using DG.Tweening;
using SELNOMEX.Utils.Configs.API;
using TypeReferences;
using UnityEngine;
using Sirenix.OdinInspector;

namespace Game.Configs
{
    [CreateAssetMenu (fileName = "GameConfig", menuName = "Game/Configs/Game Config")]
    public class GameConfig : AbstractConfig
    {
        #region INSPECTOR

        [SerializeField]
        private Vector3 playerPosition;

        [BoxGroup ("Damage Settings")]
        [SerializeField]
        private AnimationCurve damageScale;

        [BoxGroup ("Speed Settings")]
        [SerializeField]
        private AnimationCurve speedScale;

        [BoxGroup ("Loading Screen")]
        [SerializeField]
        private Ease progressEase;

        [BoxGroup ("Loading Screen")]
        [SerializeField]
        private float loadingTime;

        #endregion

        public Vector3 PlayerPosition => playerPosition;
        public AnimationCurve SpeedScale => speedScale;
        public AnimationCurve DamageScale => damageScale;
        public Ease ProgressEase => progressEase;
        public float LoadingTime => loadingTime;
    }
}
