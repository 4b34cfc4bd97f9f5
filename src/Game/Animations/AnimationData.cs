/*
 * Asset for one named sprite-frame animation: its frames, playback FPS, extra loop count and a
 * speed curve that defaults to a constant 1.
 */
using System.Collections.Generic;
using System.Linq;
using SELNOMEX.Utils.Configs.API;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Game.Animations
{
    [CreateAssetMenu(fileName = "animation_data", menuName = "Animations/New Animation")]
    public class AnimationData : AbstractConfig
    {
        public string id;
        public int loops;
        public float FPS;

        public AnimationCurve speedScale = AnimationCurve.Constant(0, 1, 1);
        public List<Sprite> sprites = new List<Sprite>();

        [Button("Sort", ButtonStyle.Box)]
        private void Sort()
        {
            // Orders frames by name as text, so f10 sorts before f2.
            sprites = sprites.OrderBy(x => x.name).ToList();
        }
    }
}
