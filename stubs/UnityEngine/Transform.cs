// Stand-in for the engine's Transform and RectTransform (no renderer): hierarchy, local and world pose.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Vector3 localPos = Vector3.zero;
        internal Quaternion localRot = Quaternion.identity;
        internal Vector3 localScl = Vector3.one;
        internal Transform parentTransform;
        internal readonly List<Transform> childList = new List<Transform>();

        // Moves the plain Transform's pose and place in the hierarchy onto this one (AddComponent<RectTransform>).
        internal void TakeOver(Transform old)
        {
            localPos = old.localPos;
            localRot = old.localRot;
            localScl = old.localScl;
            parentTransform = old.parentTransform;
            if (parentTransform != null)
            {
                parentTransform.childList[parentTransform.childList.IndexOf(old)] = this;
            }
            childList.AddRange(old.childList);
            foreach (Transform child in childList)
            {
                child.parentTransform = this;
            }
            old.childList.Clear();
            old.parentTransform = null;
            old.destroyed = true;
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public int childCount
        {
            get { return childList.Count; }
        }

        public Transform GetChild(int index)
        {
            // An index out of range throws ArgumentOutOfRangeException from the list here, whereas
            // Unity throws a UnityException about the child being out of bounds.
            return childList[index];
        }

        public IEnumerator GetEnumerator()
        {
            return new List<Transform>(childList).GetEnumerator();
        }

        public bool IsChildOf(Transform other)
        {
            for (Transform t = this; t != null; t = t.parentTransform)
            {
                if (t == other)
                {
                    return true;
                }
            }
            return false;
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (newParent == parentTransform)
            {
                return;
            }
            if (newParent != null && newParent.IsChildOf(this))
            {
                Debug.LogError("SetParent: a transform cannot be its own ancestor");
                return;
            }
            Vector3 worldPos = position;
            Quaternion worldRot = rotation;
            Vector3 worldScale = lossyScale;
            Engine.ChangeHierarchy(gameObject, () =>
            {
                if (parentTransform != null)
                {
                    parentTransform.childList.Remove(this);
                }
                parentTransform = newParent;
                if (newParent != null)
                {
                    newParent.childList.Add(this);
                }
            });
            if (worldPositionStays)
            {
                rotation = worldRot;
                Vector3 parentScale = newParent == null ? Vector3.one : newParent.lossyScale;
                localScl = new Vector3(Divide(worldScale.x, parentScale.x), Divide(worldScale.y, parentScale.y),
                    Divide(worldScale.z, parentScale.z));
                position = worldPos;
            }
        }

        // A direct child by name.
        public Transform Find(string name)
        {
            // Only direct children are matched here, unlike Unity, where a name containing '/' is
            // treated as a path that descends through the hierarchy.
            foreach (Transform child in childList)
            {
                if (child.name == name)
                {
                    return child;
                }
            }
            return null;
        }

        public Transform FindChild(string name)
        {
            return Find(name);
        }

        public Vector3 localPosition
        {
            get { return localPos; }
            set { localPos = value; }
        }

        public Vector3 localScale
        {
            get { return localScl; }
            set { localScl = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return localRot.eulerAngles; }
            set { localRot = Quaternion.Euler(value); }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
            set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
            set
            {
                localRot = parentTransform == null ? Quaternion.Fix(value)
                    : Quaternion.Inverse(parentTransform.rotation) * value;
            }
        }

        public Vector3 lossyScale
        {
            get { return parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl); }
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 p = localPos + localRot * Vector3.Scale(localScl, point);
            return parentTransform == null ? p : parentTransform.TransformPoint(p);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 p = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
            Vector3 q = Quaternion.Inverse(localRot) * (p - localPos);
            return new Vector3(Divide(q.x, localScl.x), Divide(q.y, localScl.y), Divide(q.z, localScl.z));
        }

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            // The relativeTo argument is ignored here, unlike Unity, where Space.World turns the
            // transform about the world axes.
            Turn(Quaternion.Euler(eulers));
        }

        public void Rotate(Vector3 axis, float angle, Space relativeTo = Space.Self)
        {
            Turn(Quaternion.AngleAxis(angle, axis));
        }

        // About the local axes (Space.Self, the only space the game passes).
        void Turn(Quaternion q)
        {
            localRot = localRot * q;
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position, Vector3.up);
        }

        public void LookAt(Vector3 worldPosition)
        {
            LookAt(worldPosition, Vector3.up);
        }

        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 direction = worldPosition - position;
            if (direction.sqrMagnitude > 1e-10f)
            {
                rotation = Quaternion.LookRotation(direction, worldUp);
            }
        }

        static float Divide(float a, float b)
        {
            return b == 0 ? 0 : a / b;
        }
    }

    // A UI transform; anchoredPosition is its local x/y (anchors at the pivot).
    public sealed class RectTransform : Transform
    {
        /// <summary>
        /// Anchors, pivot, sizeDelta and rect don't exist here, unlike Unity's RectTransform, where
        /// this value is the pivot's offset from the anchor reference point.
        /// </summary>
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPos.x, localPos.y); }
            set { localPos = new Vector3(value.x, value.y, localPos.z); }
        }
    }
}
