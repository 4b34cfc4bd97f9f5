// Stand-in for Unity UI's canvas and layout parts (UnityEngine Canvas, CanvasGroup; UnityEngine.UI CanvasScaler,
// LayoutElement, HorizontalLayoutGroup, LayoutRebuilder): values only, nothing is laid out.
namespace UnityEngine
{
    public class Canvas : MonoBehaviour
    {
    }

    public class CanvasGroup : MonoBehaviour
    {
        public float alpha = 1f;
    }
}

namespace UnityEngine.UI
{
    public class CanvasScaler : MonoBehaviour
    {
        public Vector2 referenceResolution = new Vector2(800f, 600f);
    }

    public class LayoutElement : MonoBehaviour
    {
        public float preferredWidth = -1f;
        public float preferredHeight = -1f;
    }

    public class HorizontalLayoutGroup : MonoBehaviour
    {
    }

    public static class LayoutRebuilder
    {
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
        }
    }
}
