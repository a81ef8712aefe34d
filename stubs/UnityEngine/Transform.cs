// Stand-in for the Unity engine: Transform and RectTransform (the scene hierarchy, positions,
// rotations and scales). A position is the parent's position plus the local position: parent
// rotation and scale do not move children.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        Vector3 localPositionValue = Vector3.zero;
        Quaternion localRotationValue = Quaternion.identity;
        Vector3 localScaleValue = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        /// <summary>
        /// Moves this transform under parent (null: to the root); with worldPositionStays the
        /// world position and rotation are kept.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, parentTransform))
            {
                return;
            }
            for (Transform t = parent; !ReferenceEquals(t, null); t = t.parentTransform)
            {
                if (ReferenceEquals(t, this))
                {
                    Debug.LogError("Can't parent " + name + " under itself or one of its children");
                    return;
                }
            }
            bool wasActive = gameObject.activeInHierarchy;
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            if (!ReferenceEquals(parentTransform, null))
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = parent;
            if (!ReferenceEquals(parent, null))
            {
                parent.children.Add(this);
            }
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
            }
            bool isActive = gameObject.activeInHierarchy;
            if (!wasActive && isActive)
            {
                Host.Activated(gameObject);
            }
            else if (wasActive && !isActive)
            {
                Host.Deactivated(gameObject);
            }
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (!ReferenceEquals(t.parentTransform, null))
                {
                    t = t.parentTransform;
                }
                return t;
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Follows a path of child names separated by '/'; ".." goes to the parent. Inactive
        /// children are found too; null when a step is missing.
        /// </summary>
        public Transform Find(string n)
        {
            Transform current = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                if (part == "..")
                {
                    current = current.parentTransform;
                }
                else
                {
                    Transform next = null;
                    foreach (Transform child in current.children)
                    {
                        if (child.name == part)
                        {
                            next = child;
                            break;
                        }
                    }
                    current = next;
                }
                if (ReferenceEquals(current, null))
                {
                    return null;
                }
            }
            return current;
        }

        public IEnumerator GetEnumerator()
        {
            return new List<Transform>(children).GetEnumerator();
        }

        public Vector3 localPosition
        {
            get { return localPositionValue; }
            set { localPositionValue = value; }
        }

        public Vector3 position
        {
            get
            {
                return ReferenceEquals(parentTransform, null) ? localPositionValue : parentTransform.position + localPositionValue;
            }
            set
            {
                localPositionValue = ReferenceEquals(parentTransform, null) ? value : value - parentTransform.position;
            }
        }

        public Quaternion localRotation
        {
            get { return localRotationValue; }
            set { localRotationValue = value; }
        }

        public Quaternion rotation
        {
            get
            {
                return ReferenceEquals(parentTransform, null) ? localRotationValue : parentTransform.rotation * localRotationValue;
            }
            set
            {
                localRotationValue = ReferenceEquals(parentTransform, null) ? value : Quaternion.Inverse(parentTransform.rotation) * value;
            }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotationValue.eulerAngles; }
            set { localRotationValue = Quaternion.Euler(value); }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 localScale
        {
            get { return localScaleValue; }
            set { localScaleValue = value; }
        }

        /// <summary>
        /// Hands this transform's place in the hierarchy and its values to replacement.
        /// </summary>
        internal void ReplaceWith(Transform replacement)
        {
            replacement.parentTransform = parentTransform;
            replacement.children = children;
            replacement.localPositionValue = localPositionValue;
            replacement.localRotationValue = localRotationValue;
            replacement.localScaleValue = localScaleValue;
            if (!ReferenceEquals(parentTransform, null))
            {
                int index = parentTransform.children.IndexOf(this);
                parentTransform.children[index] = replacement;
            }
            foreach (Transform child in children)
            {
                child.parentTransform = replacement;
            }
            children = new List<Transform>();
            parentTransform = null;
            destroyed = true;
        }
    }

    /// <summary>
    /// A UI transform: a size around a pivot (default the centre).
    /// </summary>
    public sealed class RectTransform : Transform
    {
        public delegate void ReapplyDrivenProperties(RectTransform driven);

        Vector2 sizeDeltaValue = new Vector2(100f, 100f);
        Vector2 pivotValue = new Vector2(0.5f, 0.5f);

        public Vector2 sizeDelta
        {
            get { return sizeDeltaValue; }
            set { sizeDeltaValue = value; }
        }

        public Vector2 pivot
        {
            get { return pivotValue; }
            set { pivotValue = value; }
        }

        /// <summary>
        /// The rectangle in local space: e.g. size (200, 100) with the centre pivot gives
        /// (-100, -50, 200, 100).
        /// </summary>
        public Rect rect
        {
            get
            {
                return new Rect(-pivotValue.x * sizeDeltaValue.x, -pivotValue.y * sizeDeltaValue.y, sizeDeltaValue.x, sizeDeltaValue.y);
            }
        }
    }
}
