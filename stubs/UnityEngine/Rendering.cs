// Stand-in for Unity's rendering side. Nothing is drawn: meshes keep their data, GL keeps the lines
// drawn between Begin and End, and the camera projects through a plain perspective.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum MeshTopology
    {
        Triangles = 0,
        LineStrip = 4
    }

    public sealed class Mesh : Object
    {
        int[] indices = new int[0];

        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public MeshTopology topology { get; private set; }

        public int[] triangles
        {
            get { return topology == MeshTopology.Triangles ? indices.ToArray() : new int[0]; }
            set { SetTriangles(value, 0); }
        }

        public Bounds bounds
        {
            get
            {
                if (vertices.Length == 0) return new Bounds(Vector3.zero, Vector3.zero);
                Bounds result = new Bounds(vertices[0], Vector3.zero);
                foreach (Vector3 vertex in vertices) result.Encapsulate(vertex);
                return result;
            }
        }

        public void Clear()
        {
            vertices = new Vector3[0];
            uv = new Vector2[0];
            indices = new int[0];
        }

        /// <summary>
        /// The submesh argument is ignored, and one index list serves the whole mesh, unlike Unity,
        /// which keeps indices per submesh.
        /// </summary>
        public void SetIndices(int[] indices, MeshTopology topology, int submesh)
        {
            if (indices.Any(i => i < 0 || i >= vertices.Length))
                throw new ArgumentException("Mesh indices out of the vertex range");
            this.indices = indices.ToArray();
            this.topology = topology;
        }

        public void SetTriangles(int[] triangles, int submesh)
        {
            if (triangles.Length % 3 != 0)
                throw new ArgumentException("Triangle index count must be a multiple of 3");
            SetIndices(triangles, MeshTopology.Triangles, submesh);
        }

        public int[] GetIndices(int submesh)
        {
            return indices.ToArray();
        }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
    }

    public sealed class Material : Object
    {
        public int renderQueue { get; set; } = 2000;

        /// A plain material has one pass, pass 0.
        public bool SetPass(int pass)
        {
            return pass == 0;
        }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get; set; }

        public Bounds bounds
        {
            get
            {
                MeshFilter filter = GetComponent<MeshFilter>();
                Bounds local = filter != null && filter.mesh != null ? filter.mesh.bounds : new Bounds(Vector3.zero, Vector3.zero);
                // Position and scale move the box, but rotation is ignored, unlike Unity, whose
                // world bounds enclose the rotated mesh.
                return new Bounds(transform.TransformPoint(local.center), Vector3.Scale(transform.localScale, local.size));
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public static class GL
    {
        public const int LINES = 1;

        /// Every line drawn so far, as (from, to, colour): the stand-in's screen.
        public static readonly List<(Vector3 from, Vector3 to, Color color)> drawnLines = new List<(Vector3, Vector3, Color)>();
        static readonly List<(Vector3, Color)> vertices = new List<(Vector3, Color)>();
        static Color current = UnityEngine.Color.white;
        static int mode = -1;
        static int matrixDepth;

        /// <summary>
        /// Only counts the depth; no matrix is saved or restored, unlike Unity, which saves the
        /// current matrices.
        /// </summary>
        public static void PushMatrix()
        {
            matrixDepth++;
        }

        public static void PopMatrix()
        {
            if (matrixDepth == 0) throw new InvalidOperationException("GL.PopMatrix without PushMatrix");
            matrixDepth--;
        }

        /// Nothing is projected here: the points drawn are kept as given.
        public static void LoadOrtho()
        {
        }

        public static void Begin(int mode)
        {
            GL.mode = mode;
            vertices.Clear();
        }

        public static void Color(Color color)
        {
            current = color;
        }

        public static void Vertex(Vector3 v)
        {
            vertices.Add((v, current));
        }

        public static void End()
        {
            // Only LINES mode keeps anything, and each line takes its first vertex's colour; Unity
            // also draws other modes such as TRIANGLES and QUADS and blends colours between
            // vertices.
            if (mode == LINES)
                for (int i = 0; i + 1 < vertices.Count; i += 2)
                    drawnLines.Add((vertices[i].Item1, vertices[i + 1].Item1, vertices[i].Item2));
            vertices.Clear();
            mode = -1;
        }
    }

    public sealed class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;

        public static Camera main
        {
            // Takes the first enabled camera on an active object in creation order, unlike Unity,
            // which picks a camera tagged MainCamera.
            get { return Player.Objects.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }

        float Aspect
        {
            get { return (float)Screen.width / Screen.height; }
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 view = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfHeight = view.z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector3(0.5f + view.x / (2f * halfHeight * Aspect), 0.5f + view.y / (2f * halfHeight), view.z);
        }

        internal Plane[] FrustumPlanes()
        {
            float tanV = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float tanH = tanV * Aspect;
            Quaternion r = transform.rotation;
            Vector3 p = transform.position;
            return new[]
            {
                new Plane(r * new Vector3(1f, 0f, tanH).normalized, p),
                new Plane(r * new Vector3(-1f, 0f, tanH).normalized, p),
                new Plane(r * new Vector3(0f, 1f, tanV).normalized, p),
                new Plane(r * new Vector3(0f, -1f, tanV).normalized, p),
                new Plane(r * Vector3.forward, transform.TransformPoint(new Vector3(0f, 0f, nearClipPlane))),
                new Plane(r * Vector3.back, transform.TransformPoint(new Vector3(0f, 0f, farClipPlane)))
            };
        }
    }

    public static class GeometryUtility
    {
        public static Plane[] CalculateFrustumPlanes(Camera camera)
        {
            return camera.FrustumPlanes();
        }

        /// True unless the box lies wholly behind one of the planes.
        public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
        {
            foreach (Plane plane in planes)
            {
                Vector3 n = plane.normal;
                Vector3 e = bounds.extents;
                Vector3 farthest = bounds.center + new Vector3(n.x >= 0 ? e.x : -e.x, n.y >= 0 ? e.y : -e.y, n.z >= 0 ? e.z : -e.z);
                if (plane.GetDistanceToPoint(farthest) < 0) return false;
            }
            return true;
        }
    }
}
