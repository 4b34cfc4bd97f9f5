// Stand-in for UnityEngine's Renderer and SpriteRenderer (Unity engine, not available here): their state
// only; nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Behaviour
    {
        public Material sharedMaterial;
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
}
