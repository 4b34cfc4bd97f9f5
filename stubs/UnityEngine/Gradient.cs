// Stand-in for UnityEngine's Gradient, GradientColorKey and GradientAlphaKey (Unity engine, not available here).
using System;

namespace UnityEngine
{
    [Serializable]
    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color color, float time)
        {
            this.color = color;
            this.time = time;
        }
    }

    [Serializable]
    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;

        public GradientAlphaKey(float alpha, float time)
        {
            this.alpha = alpha;
            this.time = time;
        }
    }

    [Serializable]
    public class Gradient
    {
        public GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
        public GradientAlphaKey[] alphaKeys = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };

        // Linear blend between the keys around time, clamped at the ends.
        public Color Evaluate(float time)
        {
            // Always blends linearly between the surrounding keys, while Unity's Gradient can
            // instead step from key to key when its mode is set to fixed.
            Color c = Color.white;
            if (colorKeys.Length > 0)
            {
                int i = Upper(colorKeys.Length, k => colorKeys[k].time, time);
                GradientColorKey a = colorKeys[Math.Max(i - 1, 0)], b = colorKeys[Math.Min(i, colorKeys.Length - 1)];
                c = Color.Lerp(a.color, b.color, b.time > a.time ? (time - a.time) / (b.time - a.time) : 0f);
            }
            if (alphaKeys.Length > 0)
            {
                int i = Upper(alphaKeys.Length, k => alphaKeys[k].time, time);
                GradientAlphaKey a = alphaKeys[Math.Max(i - 1, 0)], b = alphaKeys[Math.Min(i, alphaKeys.Length - 1)];
                c.a = Mathf.Lerp(a.alpha, b.alpha, b.time > a.time ? (time - a.time) / (b.time - a.time) : 0f);
            }
            return c;
        }

        // Index of the first key later than time (count when none).
        private static int Upper(int count, Func<int, float> timeOf, float time)
        {
            int i = 0;
            while (i < count && timeOf(i) <= time)
            {
                i++;
            }
            return i;
        }
    }
}
