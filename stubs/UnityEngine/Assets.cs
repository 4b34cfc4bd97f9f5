// Stand-in for UnityEngine's asset types Sprite, Texture, Texture2D, Material and AudioClip (Unity engine,
// not available here): blank placeholders the game only holds and passes on.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Sprite : Object
    {
    }

    public class Texture : Object
    {
    }

    public sealed class Texture2D : Texture
    {
    }

    public sealed class AudioClip : Object
    {
    }

    public sealed class Material : Object
    {
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Vector2 mainTextureOffset;

        private Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            mainTextureOffset = source.mainTextureOffset;
            floats = new Dictionary<string, float>(source.floats);
        }

        public void SetFloat(string property, float value) => floats[property] = value;

        public float GetFloat(string property) => floats.TryGetValue(property, out float v) ? v : 0f;
    }
}
