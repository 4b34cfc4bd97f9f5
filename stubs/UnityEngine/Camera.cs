// Stand-in for UnityEngine's Camera (Unity engine, not available here): an orthographic camera over the
// Screen, projecting around its transform; nothing is rendered.
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                foreach (Camera c in FindObjectsOfType<Camera>())
                {
                    if (c.enabledField && c.gameObject.tag == "MainCamera")
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        public float aspect => (float)Screen.width / Screen.height;

        public Vector3 ViewportToWorldPoint(Vector3 p)
        {
            Transform t = transform;
            return t.position + t.rotation * new Vector3((p.x * 2f - 1f) * orthographicSize * aspect,
                (p.y * 2f - 1f) * orthographicSize, p.z);
        }
    }
}
