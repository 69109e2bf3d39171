// Stand-in for Unity's Transform and RectTransform: the hierarchy, local and world position,
// rotation and scale, Euler angles in Unity's convention, hasChanged, and the UI rect layout that
// ties anchors, pivot, sizeDelta and anchoredPosition to localPosition.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        internal Vector3 storedPosition;
        Quaternion storedRotation = Quaternion.identity;
        Vector3 storedScale = Vector3.one;

        public bool hasChanged { get; set; } = true;

        public virtual Vector3 localPosition
        {
            get { return storedPosition; }
            set { storedPosition = value; hasChanged = true; }
        }

        public Quaternion localRotation
        {
            get { return storedRotation; }
            set { storedRotation = value; hasChanged = true; }
        }

        public Vector3 localScale
        {
            get { return storedScale; }
            set { storedScale = value; hasChanged = true; }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
            set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public Transform root
        {
            get { return parent == null ? this : parent.root; }
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }

        /// <summary>
        /// Only the world position and rotation are restored when worldPositionStays is true, so
        /// localScale keeps its old value. Unity also changes the local scale so that the world
        /// scale stays the same.
        /// </summary>
        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
            }
            hasChanged = true;
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 inParent = localPosition + localRotation * Vector3.Scale(localScale, point);
            return parent == null ? inParent : parent.TransformPoint(inParent);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 inParent = parent == null ? point : parent.InverseTransformPoint(point);
            Vector3 local = Quaternion.Inverse(localRotation) * (inParent - localPosition);
            return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
        }

        internal void CopyFrom(Transform other)
        {
            Transform oldParent = other.parentTransform;
            if (oldParent != null)
                oldParent.children[oldParent.children.IndexOf(other)] = this;
            parentTransform = oldParent;
            foreach (Transform child in other.children)
            {
                child.parentTransform = this;
                children.Add(child);
            }
            other.children.Clear();
            storedPosition = other.storedPosition;
            storedRotation = other.storedRotation;
            storedScale = other.storedScale;
        }
    }

    public sealed class RectTransform : Transform
    {
        Vector2 min = new Vector2(0.5f, 0.5f);
        Vector2 max = new Vector2(0.5f, 0.5f);
        Vector2 pivotPoint = new Vector2(0.5f, 0.5f);
        Vector2 size = new Vector2(100f, 100f);
        Vector2 anchored;

        public Vector2 anchorMin
        {
            get { return min; }
            set { min = value; hasChanged = true; }
        }

        public Vector2 anchorMax
        {
            get { return max; }
            set { max = value; hasChanged = true; }
        }

        public Vector2 pivot
        {
            get { return pivotPoint; }
            set { pivotPoint = value; hasChanged = true; }
        }

        public Vector2 sizeDelta
        {
            get { return size; }
            set { size = value; hasChanged = true; }
        }

        public Vector2 anchoredPosition
        {
            get { return anchored; }
            set { anchored = value; hasChanged = true; }
        }

        public Vector3 anchoredPosition3D
        {
            get { return new Vector3(anchored.x, anchored.y, storedPosition.z); }
            set { anchored = value; storedPosition.z = value.z; hasChanged = true; }
        }

        /// The pivot sits at the anchor reference point plus anchoredPosition, in the parent's space.
        public override Vector3 localPosition
        {
            get { Vector2 reference = AnchorReference(); return new Vector3(reference.x + anchored.x, reference.y + anchored.y, storedPosition.z); }
            set { Vector2 reference = AnchorReference(); anchored = new Vector2(value.x - reference.x, value.y - reference.y); storedPosition.z = value.z; hasChanged = true; }
        }

        public Rect rect
        {
            get
            {
                Vector2 parentSize = ParentRect().size;
                float width = parentSize.x * (max.x - min.x) + size.x;
                float height = parentSize.y * (max.y - min.y) + size.y;
                return new Rect(-width * pivotPoint.x, -height * pivotPoint.y, width, height);
            }
        }

        Rect ParentRect()
        {
            return parent is RectTransform rectParent ? rectParent.rect : new Rect(0, 0, 0, 0);
        }

        Vector2 AnchorReference()
        {
            Rect parentRect = ParentRect();
            return new Vector2(
                parentRect.x + parentRect.width * (min.x + (max.x - min.x) * pivotPoint.x),
                parentRect.y + parentRect.height * (min.y + (max.y - min.y) * pivotPoint.y));
        }
    }
}
