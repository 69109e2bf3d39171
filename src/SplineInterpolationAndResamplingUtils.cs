using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SplineInterpolationAndResamplingUtils {

    public static float ComputeSplineLength(List<Vector3> controlPoints) {
        float splineLength = 0.0f;
        for (int controlPointIndex = 0; controlPointIndex < controlPoints.Count - 1; controlPointIndex++) {
            splineLength += Vector3.Distance(controlPoints[controlPointIndex], controlPoints[controlPointIndex + 1]);
        }
        return splineLength;
    }

    // Below are the three different interpolation methods selected during iGuide development. The range is from 0 to 1
    public static Vector3 CosineInterpolate(Vector3 y1, Vector3 y2, float mu) {
        float mu2 = (1 - Mathf.Cos(mu * Mathf.PI)) / 2;
        return (y1 * (1 - mu2) + y2 * mu2);
    }

    public static Vector3 CubicInterpolate(Vector3 y0, Vector3 y1, Vector3 y2, Vector3 y3, float mu) {
        float mu2 = mu * mu;
        Vector3 a0 = y3 - y2 - y0 + y1;
        Vector3 a1 = y0 - y1 - a0;
        Vector3 a2 = y2 - y0;
        Vector3 a3 = y1;
        return (a0 * mu * mu2 + a1 * mu2 + a2 * mu + a3);
    }

    public static Vector3 CatmulRom(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float mu, float alpha) {

        float t0 = 0.0f;
        float t1 = GetT(t0, p0, p1, alpha);
        float t2 = GetT(t1, p1, p2, alpha);
        float t3 = GetT(t2, p2, p3, alpha);

        float t = Mathf.Lerp(t1, t2, mu);

        Vector3 A1 = (t1 - t) / (t1 - t0) * p0 + (t - t0) / (t1 - t0) * p1;
        Vector3 A2 = (t2 - t) / (t2 - t1) * p1 + (t - t1) / (t2 - t1) * p2;
        Vector3 A3 = (t3 - t) / (t3 - t2) * p2 + (t - t2) / (t3 - t2) * p3;

        Vector3 B1 = (t2 - t) / (t2 - t0) * A1 + (t - t0) / (t2 - t0) * A2;
        Vector3 B2 = (t3 - t) / (t3 - t1) * A2 + (t - t1) / (t3 - t1) * A3;

        Vector3 P = (t2 - t) / (t2 - t1) * B1 + (t - t1) / (t2 - t1) * B2;
        return P;
    }

    static float GetT(float t, Vector3 p0, Vector3 p1, float alpha) {
        var a = Mathf.Pow((p1.x - p0.x), 2.0f) + Mathf.Pow((p1.y - p0.y), 2.0f) + Mathf.Pow((p1.z - p0.z), 2.0f);
        var b = Mathf.Pow(a, 0.5f);
        var c = Mathf.Pow(b, alpha);

        return (c + t);
    }

    /*
      Catmul-Rom splines (a type of spline based on control/interpolation points) are tricky to use when those  
      control points are not evenly spaced, so the purpose of this function is to ensure that all the control
      points generated for the spline are all evenly distributed.
     */
    public static List<Vector3> ResampleControlPoints(List<Vector3> controlPoints, float segmentLength, float tolerance) {

        List<Vector3> sampledControlPoints = new List<Vector3>();

        // Firstly add the first spline point
        sampledControlPoints.Add(controlPoints[0]);

        int currentPointIndex = 0;
        Vector3 currentSampledPoint = controlPoints[currentPointIndex];

        // Used to add up the step distance between the points
        // for i = 0, i < segmentLength, i += stepDistance
        // Then add each point to the controlPoints path to construct a new
        // spline at a normalised distance spacing
        float step = 0.0f;

        // Iterate through each control point/vertex to create interpolated
        // vertices in the desired spacing.
        while (true) {

            if (currentPointIndex >= controlPoints.Count - 1)
                break;

            // Get the previous and end control points along with 
            // the control points to adjacent points to compute the catmul spline.
            var catmulPrev = new Vector3();
            var catmulEnd = new Vector3();

            var p0 = controlPoints[currentPointIndex];
            var p1 = controlPoints[currentPointIndex + 1];

            // This is a hack to solve a common catmul problem where the first
            // and last control points of a spline need to be coerced to exist
            // 
            // To solve this I coerce the first and last control points to be 
            // generated outside of the actual control points provided by the
            // interpolated spline
            if (currentPointIndex == 0)
                catmulPrev = p0 - (p1 - p0);
            else
                catmulPrev = controlPoints[currentPointIndex - 1];
            if (currentPointIndex == controlPoints.Count - 2)
                catmulEnd = p1 + (p1 - p0);
            else
                catmulEnd = controlPoints[currentPointIndex + 2];

            var earlyExitControlPoint = false;
            var checkStepDistance = 0.0f;
            for (; step <= 1; step += 0.01f) {
                var newControlPoint = Vector3.Lerp(p0, p1, step);
                checkStepDistance = Vector3.Distance(currentSampledPoint, newControlPoint);
                if (checkStepDistance > segmentLength) {
                    sampledControlPoints.Add(newControlPoint);
                    currentSampledPoint = newControlPoint;
                    earlyExitControlPoint = true;
                    break;
                }
            }

            if (!earlyExitControlPoint) {
                if (checkStepDistance >= segmentLength * tolerance) {
                    // Check if this is the last segment to avoid adding end vector twice
                    if (currentPointIndex != controlPoints.Count - 2) {
                        currentSampledPoint = p1;
                        sampledControlPoints.Add(p1);
                    }
                }

                step = 0f;
                currentPointIndex++;
            }
        }

        //Add the end of the spline
        if (Vector3.Distance( sampledControlPoints.Last(), controlPoints.Last()) > segmentLength * 0.01f)
            sampledControlPoints.Add(controlPoints.Last());

        return sampledControlPoints;
    }
}
