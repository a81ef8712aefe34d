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
        }

        /// <summary>
        /// Moves this transform under parent (null: to the root), keeping its world position and
        /// rotation.
        /// </summary>
        public void SetParent(Transform parent)
        {
            if (ReferenceEquals(parent, parentTransform))
            {
                return;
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
            position = worldPosition;
            rotation = worldRotation;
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
    }

    /// <summary>
    /// A UI transform: a size around a pivot at its centre.
    /// </summary>
    public sealed class RectTransform : Transform
    {
        public delegate void ReapplyDrivenProperties(RectTransform driven);

        const float Pivot = 0.5f;

        Vector2 sizeDeltaValue = new Vector2(100f, 100f);

        public Vector2 sizeDelta
        {
            get { return sizeDeltaValue; }
            set { sizeDeltaValue = value; }
        }

        /// <summary>
        /// The rectangle in local space: e.g. size (200, 100) with the centre pivot gives
        /// (-100, -50, 200, 100).
        /// </summary>
        public Rect rect
        {
            get
            {
                return new Rect(-Pivot * sizeDeltaValue.x, -Pivot * sizeDeltaValue.y, sizeDeltaValue.x, sizeDeltaValue.y);
            }
        }
    }
}
