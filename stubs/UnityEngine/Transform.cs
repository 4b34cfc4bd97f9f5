// Stand-in for UnityEngine's Transform and RectTransform (Unity engine, not available here): the hierarchy
// and local position/rotation/scale, world values composed through the parents; no layout.
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentField;
        private Vector3 localPositionField;
        private Quaternion localRotationField = Quaternion.identity;
        private Vector3 localScaleField = Vector3.one;

        public Vector3 localPosition
        {
            get => localPositionField;
            set => localPositionField = value;
        }

        public Quaternion localRotation
        {
            get => localRotationField;
            set => localRotationField = value;
        }

        public Vector3 localScale
        {
            get => localScaleField;
            set => localScaleField = value;
        }

        public Vector3 position
        {
            get => parentField == null ? localPositionField : parentField.TransformPoint(localPositionField);
            set => localPositionField = parentField == null ? value : parentField.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentField == null ? localRotationField : parentField.rotation * localRotationField;
            set => localRotationField = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value;
        }

        public Vector3 lossyScale => parentField == null ? localScaleField : Vector3.Scale(parentField.lossyScale, localScaleField);

        public Vector3 up
        {
            get => rotation * Vector3.up;
            set => rotation = Quaternion.FromToRotation(Vector3.up, value);
        }

        public Vector3 right => rotation * Vector3.right;

        public Vector3 forward => rotation * Vector3.forward;

        /// <summary>
        /// Under a rotated parent with non-uniform scale, Unity's matrix gives a skew that this
        /// component-wise lossyScale product leaves out.
        /// </summary>
        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (p - position);
            Vector3 s = lossyScale;
            return new Vector3(Div(local.x, s.x), Div(local.y, s.y), Div(local.z, s.z));
        }

        private static float Div(float a, float b) => b == 0f ? 0f : a / b;

        public void Rotate(float x, float y, float z) => localRotationField = localRotationField * Quaternion.Euler(x, y, z);

        public Transform parent
        {
            get => parentField;
            set => SetParent(value);
        }

        public Transform root => parentField == null ? this : parentField.root;

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public int GetSiblingIndex() => parentField == null ? gameObject.sceneData?.Roots().IndexOf(gameObject) ?? 0 : parentField.children.IndexOf(this);

        /// <summary>
        /// A root does not move here, while Unity moves it to the end of its scene's roots.
        /// </summary>
        public void SetAsLastSibling()
        {
            if (parentField != null)
            {
                parentField.children.Remove(this);
                parentField.children.Add(this);
            }
        }

        private bool IsChildOf(Transform other)
        {
            for (Transform t = this; t != null; t = t.parentField)
            {
                if (t == other)
                {
                    return true;
                }
            }
            return false;
        }

        public void SetParent(Transform newParent) => SetParent(newParent, true);

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (newParent == parentField || (newParent != null && newParent.IsChildOf(this)))
            {
                return;
            }
            Vector3 p = position, s = lossyScale;
            Quaternion r = rotation;
            bool wasActive = gameObject.activeInHierarchy;
            SetParentRaw(newParent);
            if (worldPositionStays)
            {
                position = p;
                rotation = r;
                Vector3 ps = newParent == null ? Vector3.one : newParent.lossyScale;
                localScaleField = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
            }
            if (newParent != null && newParent.gameObject.sceneData != gameObject.sceneData)
            {
                SceneData.Move(gameObject, newParent.gameObject.sceneData);
            }
            if (wasActive != gameObject.activeInHierarchy && Engine.IsLive(gameObject))
            {
                if (wasActive)
                {
                    Engine.Deactivate(gameObject);
                }
                else
                {
                    Engine.Activate(gameObject);
                }
            }
        }

        internal void SetParentRaw(Transform newParent)
        {
            parentField?.children.Remove(this);
            parentField = newParent;
            newParent?.children.Add(this);
        }

        internal void CopyLocal(Transform from)
        {
            localPositionField = from.localPositionField;
            localRotationField = from.localRotationField;
            localScaleField = from.localScaleField;
        }

        // Takes the place of the object's former Transform (adding a RectTransform).
        internal void ReplaceOf(Transform old)
        {
            CopyLocal(old);
            if (old.parentField != null)
            {
                old.parentField.children[old.parentField.children.IndexOf(old)] = this;
                parentField = old.parentField;
            }
            foreach (Transform child in old.children)
            {
                child.parentField = this;
                children.Add(child);
            }
            old.destroyed = true;
        }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        /// <summary>
        /// No member reads the anchors, so anchors set apart change nothing here. In Unity,
        /// sizeDelta and the offsets are then measured against the span between the anchors.
        /// </summary>
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);

        // The anchor point is taken as the parent's origin, so this is the local position.
        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }

        // The pivot is the middle; nothing sets the anchors apart, so the size is sizeDelta.
        public Rect rect => new Rect(-0.5f * sizeDelta.x, -0.5f * sizeDelta.y, sizeDelta.x, sizeDelta.y);

        public Vector2 offsetMin
        {
            get => anchoredPosition - sizeDelta * 0.5f;
            set
            {
                Vector2 max = offsetMax;
                SetOffsets(value, max);
            }
        }

        public Vector2 offsetMax
        {
            get => anchoredPosition + sizeDelta * 0.5f;
            set
            {
                Vector2 min = offsetMin;
                SetOffsets(min, value);
            }
        }

        private void SetOffsets(Vector2 min, Vector2 max)
        {
            sizeDelta = max - min;
            anchoredPosition = min + sizeDelta * 0.5f;
        }
    }
}
