// Stand-in for Unity's UI: graphics, text (measured with a plain glyph width and line height per
// font size), buttons, canvas groups, and the mesh-effect types a UI mesh modifier works on.
// Nothing is drawn; a graphic only remembers that its mesh needs a rebuild.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft,
        UpperCenter,
        UpperRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        LowerLeft,
        LowerCenter,
        LowerRight
    }

    public enum VerticalWrapMode
    {
        Truncate,
        Overflow
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color color;
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool blocksRaycasts { get; set; } = true;
    }

    public sealed class Canvas : Behaviour
    {
    }

    public sealed class CanvasRenderer : Component
    {
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        Color graphicColor = Color.white;

        public bool raycastTarget { get; set; } = true;
        public bool verticesDirty { get; private set; } = true;

        public Color color
        {
            get { return graphicColor; }
            set { graphicColor = value; SetVerticesDirty(); }
        }

        public RectTransform rectTransform
        {
            // This stub goes through AddComponent on every read, whereas Unity returns the
            // RectTransform the object already has.
            get { return gameObject.AddComponent<RectTransform>() as RectTransform; }
        }

        public void SetVerticesDirty()
        {
            verticesDirty = true;
        }

        /// <summary>
        /// Unity also marks the layout and the material dirty here; this stub only marks the
        /// vertices.
        /// </summary>
        public void SetAllDirty()
        {
            SetVerticesDirty();
        }
    }

    public class Image : Graphic
    {
    }

    public class Text : Graphic
    {
        string content = "";

        public int fontSize { get; set; } = 14;
        public TextAnchor alignment { get; set; } = TextAnchor.UpperLeft;
        public VerticalWrapMode verticalOverflow { get; set; }

        public string text
        {
            get { return content; }
            set { content = value ?? ""; SetVerticesDirty(); }
        }

        string[] Lines
        {
            get { return content.Length == 0 ? new string[0] : content.Split('\n'); }
        }

        /// Each glyph is half the font size wide.
        public float preferredWidth
        {
            get { return Lines.Select(l => l.TrimEnd('\r').Length).DefaultIfEmpty(0).Max() * fontSize * 0.5f; }
        }

        /// Each line is the font size high.
        public float preferredHeight
        {
            get { return Lines.Length * fontSize; }
        }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;

        /// The button's target graphic: the Image beside it.
        public Image image
        {
            // Unity returns targetGraphic cast to Image instead, which may sit on another object,
            // or be null even when an Image is on the same object.
            get { return GetComponent<Image>(); }
        }
    }

    public class Button : Selectable
    {
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        public Graphic graphic
        {
            get { return GetComponent<Graphic>(); }
        }

        public abstract void ModifyMesh(VertexHelper vh);
    }

    public class VertexHelper
    {
        readonly List<UIVertex> vertices = new List<UIVertex>();
        readonly List<int> indices = new List<int>();

        public void Clear()
        {
            vertices.Clear();
            indices.Clear();
        }

        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            foreach (UIVertex vertex in verts)
            {
                indices.Add(vertices.Count);
                vertices.Add(vertex);
            }
        }

        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            stream.AddRange(indices.Select(i => vertices[i]));
        }
    }
}
