using System.Collections.Generic;
using System;
using UnityEngine;
using System.Linq;

[ExecuteInEditMode]
public class MeshSpline : MonoBehaviour
{
	private Mesh debugMesh;
	private Mesh splineMesh;
	private List<int> indices = new List<int>();
	private List<Vector2> uvs = new List<Vector2>();
	private List<Vector3> vertices = new List<Vector3>();

	public MeshFilter debugMeshFilter;
	public MeshFilter splineMeshFilter;
	public Vector3 splineTangent = Vector3.up;
	/// <summary>
	/// True if the first and last control points are connected.
	/// </summary>
	public bool isLoop;
	public bool optimizeMesh;
	/// <summary>
	/// True if the resampledControlPoints should be used.
	/// </summary>
	public bool useResampledPositions;
	/// <summary>
	/// Animation time in seconds.
	/// </summary>
	public float duration = 5;
	/// <summary>
	/// Animation delay in seconds.
	/// </summary>
	public float delay;
	/// <summary>
	/// Default length of each segment when resampling control points.
	/// </summary>
	public float segmentLength = 0.01f;
	/// <summary>
	/// Threshold value when resampling control points.
	/// </summary>
	[Range(0.001f, 1f)]
	public float resamplingTolerance = 0.5f;
	/// <summary>
	/// Spline width as used when rendering the mesh.
	/// </summary>
	[Range(0.001f, 20f)]
	public float lineWidth = 0.01f;
	[Range(0f, 1f)]
	public float progress;
	/// <summary>
	/// The unaltered list of control points. Is initialized from the SplineDrawer.
	/// </summary>
	[HideInInspector]
	public List<Vector3> rawControlPoints;
	/// <summary>
	/// The resampled control point list.
	/// </summary>
	[HideInInspector]
	public List<Vector3> resampledControlPoints;

    public void Start()
    {
        progress = 0;
    }

	/// <summary>
	/// This is where the magic happens.
	/// Creates the debug mesh and the actual splineMesh according to the current properties.
	/// </summary>
	void Update()
	{
		CreateDebugMesh ();
		CreateSplineMesh (progress);
	}


	internal void InitSplineProgress()
	{
		progress = 0;
	}

	internal void UpdateSplineProgress(float time)
	{
		if (time >= this.delay)
		{
			float t = time - this.delay;
			this.progress = t / this.duration;
			this.progress = Mathf.Min(this.progress, 1f);
		}
		else
		{
			this.progress = 0;
		}
	}

	void CreateDebugMesh()
	{
		var cp = useResampledPositions ? resampledControlPoints : rawControlPoints;

		if(debugMesh == null)
		{
			debugMesh = new Mesh();
			debugMesh.name = "Debug Mesh";
		}

		debugMesh.Clear();
		debugMesh.vertices = cp.ToArray();
		var indices = new List<int>();

		for(int i = 0; i < cp.Count; ++i)
		{
			indices.Add(i);
		}

		debugMesh.SetIndices(indices.ToArray(), MeshTopology.LineStrip, 0);

		debugMeshFilter.mesh = debugMesh;
	}

	void CreateSplineMesh(float progress = 1)
	{
		if(splineMesh == null)
		{
			splineMesh = new Mesh ();
			splineMesh.name = "Spline Mesh";
		}
		
		splineMesh.Clear ();
		splineMeshFilter.mesh = splineMesh;

		if (progress <= 0)
		{
			return;
		}

		if (progress > 1)
		{
			progress = 1;
		}

		var controlPoints = useResampledPositions ? resampledControlPoints : rawControlPoints;

		int mp1 = controlPoints.Count - 1;	// Max point - 1

		int upperBound = (int) (progress * mp1);
		float overzealJoint = (progress * mp1) - upperBound;

		int lastLeftPoint = 0;

		int secondToLastRightPoint = 0;

		int currentRightPoint = 0;

		indices.Clear ();
		uvs.Clear ();
		vertices.Clear();
		
		Vector3 lastNormal = new Vector3();
		Vector3 currentNormal = new Vector3();
		
		bool joining = false;

		for (int i = 0; i < mp1; i++)
		{
			if(i > upperBound)
			{
				break;
			}

			joining = false;

			Vector3 position = controlPoints[i];
			Vector3 nextPosition = controlPoints[i + 1];
			Vector3 segment = nextPosition - position;

			Vector3 normal = -Vector3.Cross((segment * 100f).normalized, splineTangent).normalized;
			
			if(lastNormal == normal)
			{
				joining = true;
			}

			if(i == 0)
			{
				lastNormal = normal;
			}
			
			if(i >= mp1 - 1)
			{
				currentNormal = normal;
				
				if(isLoop)
				{
					Vector3 nextFromStart = controlPoints[1] - controlPoints[0];
					currentNormal = -Vector3.Cross(nextFromStart.normalized, splineTangent).normalized;
				}
				
			}
			else
			{
				Vector3 nextNextPosition = controlPoints[i+2];
				Vector3 nextSegment = nextNextPosition - nextPosition;
				
				Vector3 nextNormal = -Vector3.Cross(nextSegment.normalized, splineTangent).normalized;
				
				currentNormal = Vector3.Lerp(normal, nextNormal, 0.5f);
			}

			
			Vector3 leftPoint = position + (lastNormal * lineWidth);
			Vector3 rightPoint = position - (lastNormal * lineWidth);
			
			Vector3 nextLeftPoint = nextPosition + (currentNormal * lineWidth);
			Vector3 nextRightPoint = nextPosition - (currentNormal * lineWidth);
			
			if(i == upperBound)
			{
				nextLeftPoint -= segment * (1 - overzealJoint);
				nextRightPoint -= segment * (1 - overzealJoint);
			}
			
			if(joining && i != 0 && optimizeMesh)
			{
				vertices[currentRightPoint] = nextLeftPoint;
				vertices[lastLeftPoint] = nextLeftPoint;
				vertices[secondToLastRightPoint] = nextRightPoint;
			}
			else
			{
				//First Triangle			
				indices.Add(vertices.Count);
				vertices.Add (leftPoint);
				uvs.Add(new Vector2(0, 0));
				
				indices.Add(vertices.Count);
				currentRightPoint = vertices.Count;
				vertices.Add (nextLeftPoint);
				uvs.Add(new Vector2(1, 0));
				
				indices.Add(vertices.Count);
				vertices.Add (rightPoint);
				uvs.Add(new Vector2(0, 1));
				
				//Second Triangle			
				indices.Add(vertices.Count);
				secondToLastRightPoint = vertices.Count;
				vertices.Add (nextRightPoint);
				uvs.Add(new Vector2(1, 1));
				
				indices.Add(vertices.Count);
				vertices.Add (rightPoint);
				uvs.Add(new Vector2(0, 1));
				
				indices.Add(vertices.Count);
				lastLeftPoint = vertices.Count;
				vertices.Add (nextLeftPoint);
				uvs.Add(new Vector2(1, 0));
			}
			
			lastNormal = currentNormal;
		}

		splineMesh.vertices = vertices.ToArray();
		splineMesh.SetTriangles (indices.ToArray(), 0);
        splineMesh.uv = uvs.ToArray();
    }

	/// <summary>
	/// Context "menu"-item, to call the ResampleControlPoints function.
	/// </summary>
	[ContextMenu ("Resample Control Points")]
	public void ResampleControlPoints()
	{
		resampledControlPoints = SplineInterpolationAndResamplingUtils.ResampleControlPoints (rawControlPoints, segmentLength, resamplingTolerance);
	}
}
