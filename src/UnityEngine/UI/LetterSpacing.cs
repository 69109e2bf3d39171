/*
 * Widens or narrows the gaps between the characters of a UI Text by shifting each character's quad
 * sideways after the text mesh is built. ModifyMesh takes the triangle stream, ModifyVertices
 * moves the vertices line by line, and the stream is written back. Changing spacing marks the
 * vertices dirty, so Unity rebuilds the mesh and this effect runs again. Each character's shift
 * grows with its position in the line, and an offset keeps the line's left, centre or right
 * alignment.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	[AddComponentMenu("UI/Effects/Letter Spacing", 14)]
    public class LetterSpacing : BaseMeshEffect
    {
        [SerializeField]
        private float m_spacing;

        protected LetterSpacing() {}

        // Properties
        public float spacing
        {
            get { return m_spacing; }
            set
            {
                // Returning on an unchanged value avoids a needless mesh rebuild.
                if (m_spacing == value)
                    return;
                m_spacing = value;

                if (graphic != null)
                    graphic.SetVerticesDirty();
            }
        }

        public void ModifyVertices(List<UIVertex> verts)
        {
            if (!IsActive())
                return;

            // Line breaks, font size and alignment are all read from a Text on the same
            // GameObject.
            Text text = GetComponent<Text>();

            if (text == null) {
                Debug.LogWarning("LetterSpacing: Missing Text component");
                return;
            }

            string[] lines = text.text.Split ('\n');

            // modify the local space position of all the vertices that make up the textmesh
            // 6 vertices per character
            Vector3 localPos;
            // Spacing is in hundredths of the font size. Spacing 10 at font size 40 gives 4 units
            // per character, and negative spacing pulls characters together.
            float newSpacing = this.spacing * text.fontSize / 100.0f;
            float alignOffset = 0.0f;
            // Counts characters across all lines. Vertices are matched to characters by position,
            // six per character.
            int vertCount = 0;

            switch (text.alignment)
            {
                // left align
                case TextAnchor.UpperLeft:
                case TextAnchor.MiddleLeft:
                case TextAnchor.LowerLeft:
                    alignOffset = 0.0f;
                    break;

                // center align
                case TextAnchor.UpperCenter:
                case TextAnchor.MiddleCenter:
                case TextAnchor.LowerCenter:
                    alignOffset = 0.5f;
                    break;

                // right align
                case TextAnchor.UpperRight:
                case TextAnchor.MiddleRight:
                case TextAnchor.LowerRight:
                    alignOffset = 1.0f;
                    break;
            }

            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];

                // A line's added width is (length - 1) * newSpacing, and subtracting a share of it
                // keeps the aligned edge fixed. Example: 5 characters, newSpacing 4, centred gives
                // lineOffset 8, so the shifts are -8, -4, 0, 4, 8. Right aligned gives 16, so the
                // shifts run from -16 to 0 and the last character stays in place.
                float lineOffset = ((line.Length - 1) * newSpacing) * alignOffset;

                for (int j = 0; j < line.Length; j++)
                {
                    // each character (quad/2triangles) consists of 6 verts
                    int index0 = vertCount * 6 + 0;
                    int index1 = vertCount * 6 + 1;
                    int index2 = vertCount * 6 + 2;
                    int index3 = vertCount * 6 + 3;
                    int index4 = vertCount * 6 + 4;
                    int index5 = vertCount * 6 + 5;

                    // We can return as the entire set of verts has been exhausted.
                    if (index3 > verts.Count - 1)
                        return;

                    // these three vertices are always in a counter clock wise order,
                    // while the other three are in a clockwise order
                    //
                    // 2----0,3,4,5---1
                    // |             /
                    // |            /
                    // |           /
                    // |          /
                    // |         /
                    // |        /
                    // |       /
                    // |      /
                    // |     /
                    // |    /
                    // |   /
                    // |  /
                    // 0,1,2,4---5,3
                    UIVertex vert0 = verts[index0];
                    UIVertex vert1 = verts[index1];
                    UIVertex vert2 = verts[index2];
                    UIVertex vert3 = verts[index3];
                    UIVertex vert4 = verts[index4];
                    UIVertex vert5 = verts[index5];

                    // Character j moves j steps right, minus the line offset. All six vertices get
                    // the same shift, so the glyph keeps its shape.
                    localPos = Vector3.right * (newSpacing * j - lineOffset);

                    // modify our verts
                    vert0.position += localPos;
                    vert1.position += localPos;
                    vert2.position += localPos;
                    vert3.position += localPos;
                    vert4.position += localPos;
                    vert5.position += localPos;

                    // now assign the latest info
                    verts[index0] = vert0;
                    verts[index1] = vert1;
                    verts[index2] = vert2;
                    verts[index3] = vert3;
                    verts[index4] = vert4;
                    verts[index5] = vert5;

                    // increment our iterator
                    vertCount++;
                }

                // add in the extra character to account for the newline (since it's part of the string)
                vertCount++;
            }
        }

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive())
                return;

            List<UIVertex> verts = new List<UIVertex>();

            // Gets the mesh as a flat triangle list with six vertices per quad, which is the
            // layout ModifyVertices indexes.
            vh.GetUIVertexStream(verts);

            ModifyVertices(verts);

            // Clear removes the original mesh first. Without it the shifted triangles would be
            // added on top of the unshifted ones.
            vh.Clear();
            vh.AddUIVertexTriangleStream(verts);
        }
    }
}
