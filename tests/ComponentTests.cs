/*
 * Tests single components in bare scenes built in code; no scene is loaded except where a test
 * calls Load. Helpers create UI objects, splines, and a two-spline sequence tied to the gear
 * hotspot. Each test then advances time by Frame-long frames or by Run, and compares geometry,
 * progress, transforms or log output against values worked out from its inputs. Spline tests cover
 * timing through the sequence and sub-controller, mesh building, resampling and edit-mode
 * scrubbing. The rest cover stalk labels, pinch zoom and swivel, motion mirroring, screen-space
 * following, letter spacing, debug lines and several small helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solmedex.iGuide;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Vuforia;
using Xunit;

public class ComponentTests : SceneTest
{
    /// <summary>
    /// One frame at 30 frames per second.
    /// </summary>
    const float Frame = 1f / 30f;
    /// <summary>
    /// Four points one unit apart along x: three segments of total length 3, so a full mesh is 3
    /// quads of 6 vertices, 18 in all.
    /// </summary>
    static readonly Vector3[] Straight = { Vector3.zero, new Vector3(1f, 0f, 0f), new Vector3(2f, 0f, 0f), new Vector3(3f, 0f, 0f) };

    /// <summary>
    /// Creates a UI object with a RectTransform and adds T. A null parent leaves it at the root,
    /// and false keeps local rather than world values when parenting.
    /// </summary>
    static T Ui<T>(string name, Transform parent = null) where T : Component
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent, false);
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Vector equality within a distance of 1e-4, with both values in the failure message, for
    /// results of rotations and projections that are not exact.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Distance(expected, actual) < 1e-4f, "expected " + expected + ", was " + actual);
    }

    /// <summary>
    /// Builds a spline with its debug mesh filter on its own object and the drawn mesh on a
    /// separate unparented object; the points are copied into a new list.
    /// </summary>
    static MeshSpline Spline(Transform parent, params Vector3[] points)
    {
        GameObject go = new GameObject("Spline");
        go.transform.SetParent(parent, false);
        MeshSpline spline = go.AddComponent<MeshSpline>();
        spline.debugMeshFilter = go.AddComponent<MeshFilter>();
        spline.splineMeshFilter = new GameObject("SplineMesh").AddComponent<MeshFilter>();
        spline.rawControlPoints = points.ToList();
        return spline;
    }

    /// <summary>
    /// Runs a frame before setting progress and one after, then returns the drawn mesh for that
    /// progress.
    /// </summary>
    static Mesh DrawnAt(MeshSpline spline, float progress)
    {
        Player.RunFrame(Frame);
        spline.progress = progress;
        Player.RunFrame(Frame);
        return spline.splineMeshFilter.mesh;
    }

    /// <summary>
    /// Two splines on Straight under one SequenceManager: the first runs from 0 to 1 second, the
    /// second from 0.5 to 1.5. The SplineAnimationService ties the sequence to the gear hotspot,
    /// the one passed to DrawSplines and ShowSplinesWithoutDrawing.
    /// </summary>
    static SequenceManager Sequence(out MeshSpline first, out MeshSpline second)
    {
        GameObject go = new GameObject("Splines");
        SequenceManager sequence = go.AddComponent<SequenceManager>();
        first = Spline(go.transform, Straight);
        first.duration = 1f;
        second = Spline(go.transform, Straight);
        second.delay = 0.5f;
        second.duration = 1f;
        sequence.Splines = new List<MeshSpline> { first, second };
        go.AddComponent<SplineAnimationService>().Set("hotspot", Hotspot.Hotspot_Gear_Selector).Set("sequenceManager", sequence);
        return sequence;
    }

    [Fact]
    public void SplinesDrawInTurnFromTheirDelayAndDuration()
    {
        Sequence(out MeshSpline first, out MeshSpline second);
        Player.RunFrame(Frame);
        SplinesAnimatorSubController.Instance.DrawSplines(Hotspot.Hotspot_Gear_Selector);
        // At 0.5 seconds the first spline is half drawn and the second has only reached the end of
        // its 0.5 delay; by 1.6 both are complete.
        Run(0.5f);
        Assert.Equal(0.5f, first.progress, 3);
        Assert.Equal(0f, second.progress, 3);
        Run(1.1f);
        Assert.Equal(1f, first.progress);
        Assert.Equal(1f, second.progress);
        // The debug mesh is a line strip through the raw points in order, while the drawn mesh has
        // 18 triangle indices for its 3 segments.
        Mesh debug = first.debugMeshFilter.mesh;
        Assert.Equal(MeshTopology.LineStrip, debug.topology);
        Assert.Equal(Straight, debug.vertices);
        Assert.Equal(new[] { 0, 1, 2, 3 }, debug.GetIndices(0));
        Assert.Equal(18, first.splineMeshFilter.mesh.triangles.Length);
        // After a reset, drawing restarts from zero, so 0.5 seconds gives progress 0.5 again.
        SplinesAnimatorSubController.Instance.ResetAllSplineTiming();
        SplinesAnimatorSubController.Instance.DrawSplines(Hotspot.Hotspot_Gear_Selector);
        Run(0.5f);
        Assert.Equal(0.5f, first.progress, 3);
        // Deactivating and reactivating the parent mid-draw, then drawing again, also restarts
        // timing: 0.3 seconds later progress is 0.3, not 0.8.
        first.transform.parent.gameObject.SetActive(false);
        first.transform.parent.gameObject.SetActive(true);
        SplinesAnimatorSubController.Instance.DrawSplines(Hotspot.Hotspot_Gear_Selector);
        Run(0.3f);
        Assert.Equal(0.3f, first.progress, 3);
    }

    /// <summary>
    /// Progress 0.5 on a length-3 line reaches x = 1.5: one full quad plus one half quad, 12
    /// vertices. Progress 1 gives all 3 quads and reaches x = 3.
    /// </summary>
    [Theory]
    [InlineData(0f, 0, 0f)]
    [InlineData(0.5f, 12, 1.5f)]
    [InlineData(1f, 18, 3f)]
    public void SplineMeshReachesAsFarAsItsProgress(float progress, int vertices, float farthest)
    {
        Mesh mesh = DrawnAt(Spline(null, Straight), progress);
        Assert.Equal(vertices, mesh.vertices.Length);
        // Triangle indices simply count through the vertices, so no vertex is shared between
        // triangles.
        Assert.Equal(Enumerable.Range(0, vertices), mesh.triangles);
        Assert.Equal(farthest, mesh.bounds.max.x, 4);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void LoopingSplineEndsOnItsFirstEdge(bool isLoop)
    {
        // A unit square on the x-z plane that returns to its start point.
        MeshSpline spline = Spline(null, Vector3.zero, new Vector3(1f, 0f, 0f), new Vector3(1f, 0f, 1f), new Vector3(0f, 0f, 1f), Vector3.zero);
        spline.isLoop = isLoop;
        Vector3[] v = DrawnAt(spline, 1f).vertices;
        // Start of the last quad. With looping, its vertices 1 and 3 coincide with the first
        // quad's vertices 0 and 2, joining the end to the start; without looping they do not.
        int last = v.Length - 6;
        Assert.Equal(isLoop, v[last + 1] == v[0] && v[last + 3] == v[2]);
    }

    [Theory]
    [InlineData(false, 18, 1f)]
    [InlineData(true, 12, 2.005f)]
    public void OptimizedSplineJoinsCollinearSegments(bool optimize, int vertices, float firstQuadEnd)
    {
        // The first two segments are collinear along x before a turn at x = 2. Unoptimised, that
        // is 3 quads and the first ends at x = 1. Optimised, the first two merge into one quad
        // reaching x = 2.005, just past the corner, leaving 2 quads and 12 vertices.
        MeshSpline spline = Spline(null, Vector3.zero, new Vector3(1f, 0f, 0f), new Vector3(2f, 0f, 0f), new Vector3(2f, 0f, 1f));
        spline.optimizeMesh = optimize;
        Mesh mesh = DrawnAt(spline, 1f);
        Assert.Equal(vertices, mesh.vertices.Length);
        Assert.Equal(firstQuadEnd, mesh.vertices[1].x, 4);
        // Either way the mesh still reaches z = 1 at the last point.
        Assert.Equal(1f, mesh.bounds.max.z, 4);
    }

    [Fact]
    public void ResamplingSpacesPointsEvenlyAlongTheSpline()
    {
        // An L-shaped path of length 2 resampled at 0.1 spacing. Both ends are kept exactly, and
        // every gap is between 0.099 and 0.111 except the last, which may be shorter.
        List<Vector3> points = SplineInterpolationAndResamplingUtils.ResampleControlPoints(
            new List<Vector3> { Vector3.zero, new Vector3(1f, 0f, 0f), new Vector3(1f, 1f, 0f) }, 0.1f, 0.5f);
        Assert.Equal(Vector3.zero, points[0]);
        Assert.Equal(new Vector3(1f, 1f, 0f), points.Last());
        for (int i = 1; i < points.Count; i++)
            Assert.InRange(Vector3.Distance(points[i - 1], points[i]), i < points.Count - 1 ? 0.099f : 0f, 0.111f);
    }

    [Fact]
    public void CatmullRomKeepsTheCurvesDepth()
    {
        // Four evenly spaced points along z, evaluated at parameter 0.5, give z = 1.5, halfway
        // between the two middle points, with x and y left at 0.
        Vector3 point = SplineInterpolationAndResamplingUtils.CatmulRom(Vector3.zero, new Vector3(0f, 0f, 1f), new Vector3(0f, 0f, 2f), new Vector3(0f, 0f, 3f), 0.5f, 0.5f);
        Near(new Vector3(0f, 0f, 1.5f), point);
    }

    [Theory]
    [InlineData(0.5f, true)]
    [InlineData(0.9f, false)]
    public void ResamplingKeepsAControlPointOnlyPastTheTolerance(float tolerance, bool kept)
    {
        // The midpoint lies exactly on the straight line from 0 to 1. With tolerance 0.5 it is
        // kept among the resampled points; with 0.9 it is dropped.
        List<Vector3> points = SplineInterpolationAndResamplingUtils.ResampleControlPoints(
            new List<Vector3> { Vector3.zero, new Vector3(0.5f, 0f, 0f), new Vector3(1f, 0f, 0f) }, 0.1f, tolerance);
        Assert.Equal(kept, points.Any(p => p == new Vector3(0.5f, 0f, 0f)));
    }

    [Fact]
    public void ResampledSplineBuildsBothMeshesOnTheResampledPoints()
    {
        MeshSpline spline = Spline(null, Straight);
        // Resampling at 0.5 spacing is done before drawing. Both meshes then use the resampled
        // list: the debug mesh vertex for vertex, and the drawn mesh with 6 vertices per gap
        // between resampled points.
        spline.segmentLength = 0.5f;
        spline.useResampledPositions = true;
        spline.ResampleControlPoints();
        Mesh mesh = DrawnAt(spline, 1f);
        Assert.Equal(spline.resampledControlPoints, spline.debugMeshFilter.mesh.vertices);
        Assert.Equal((spline.resampledControlPoints.Count - 1) * 6, mesh.vertices.Length);
    }

    [Fact]
    public void SplinesShowWithoutAnimationAndResetToNothing()
    {
        Sequence(out MeshSpline first, out MeshSpline second);
        Player.RunFrame(Frame);
        // Showing without drawing completes both splines within one frame, including the delayed
        // second one, and the first mesh has all 18 vertices.
        SplinesAnimatorSubController.Instance.ShowSplinesWithoutDrawing(Hotspot.Hotspot_Gear_Selector);
        Player.RunFrame(Frame);
        Assert.Equal(1f, second.progress);
        Assert.Equal(18, first.splineMeshFilter.mesh.vertices.Length);
        // A reset sets progress back to 0 and empties the drawn mesh by the next frame.
        SplinesAnimatorSubController.Instance.ResetAllSplineTiming();
        Player.RunFrame(Frame);
        Assert.Equal(0f, second.progress);
        Assert.Empty(first.splineMeshFilter.mesh.vertices);
    }

    /// <summary>
    /// With Application.isPlaying false, CurrentTime scrubs the sequence. A time of 0.75 gives the
    /// first spline 0.75 and the second (0.75 - 0.5) / 1 = 0.25. A time of 5 is clamped to 1.5, the
    /// end of the second spline, leaving both complete, and -1 is clamped to 0.
    /// </summary>
    [Theory]
    [InlineData(0.75f, 0.75f, 0.75f, 0.25f)]
    [InlineData(5f, 1.5f, 1f, 1f)]
    [InlineData(-1f, 0f, 0f, 0f)]
    public void EditModeScrubSetsProgressFromTheTime(float time, float clamped, float firstProgress, float secondProgress)
    {
        Application.isPlaying = false;
        SequenceManager sequence = Sequence(out MeshSpline first, out MeshSpline second);
        sequence.CurrentTime = time;
        Player.RunFrame(Frame);
        Assert.Equal(clamped, sequence.CurrentTime);
        Assert.Equal(firstProgress, first.progress, 4);
        Assert.Equal(secondProgress, second.progress, 4);
    }

    /// <summary>
    /// A stalk label on the gear hotspot with a linear opening curve; reversed selects which way it
    /// opens.
    /// </summary>
    static StalkAnimationService Stalk(bool reversed)
    {
        Button button = Ui<Button>("Stalk");
        button.gameObject.AddComponent<Image>();
        return button.gameObject.AddComponent<StalkAnimationService>().Set("labelButton", button)
            .Set("labelText", Ui<Text>("StalkText", button.transform)).Set("openingAnimationCurve", AnimationCurve.Linear(0, 0, 1, 1))
            .Set("parentHotspot", Hotspot.Hotspot_Gear_Selector).Set("labelHotspot", Hotspot.Hotspot_Gear_Selector)
            .Set("reverseLabelDirection", reversed);
    }

    [Fact]
    public void StalkLabelWidensToItsTextAfterItsDelayAndClosesOnLoss()
    {
        // After one frame the label text comes from the native string map.
        RectTransform label = Stalk(false).GetComponent<RectTransform>();
        Player.RunFrame(Frame);
        Assert.Equal("Gear Selector", label.GetComponentsInChildren<Text>()[0].text);
        // A locked target opens the stalk only after a delay: at 1.7 seconds it is still 0 wide.
        // By 2.6 it is 101 wide, centred at 50.5 (half its width), so its left edge stays at x 0.
        StalkAnimationSubconttroller.Instance.OnTargetLocked(Hotspot.Hotspot_Gear_Selector);
        Run(1.7f);
        Assert.Equal(0f, label.sizeDelta.x);
        Run(0.9f);
        Assert.Equal(101f, label.sizeDelta.x);
        Assert.Equal(50.5f, label.localPosition.x);
        // Losing the target shuts the stalk at once, without running a frame.
        StalkAnimationSubconttroller.Instance.OnTargetLost(Hotspot.Hotspot_Gear_Selector);
        Assert.Equal(0f, label.sizeDelta.x);
    }

    [Fact]
    public void ReversedStalkLabelOpensToTheLeft()
    {
        StalkAnimationService stalk = Stalk(true);
        Player.RunFrame(Frame);
        // Opened directly, the reversed stalk reaches the same 101 width but is centred at -50.5,
        // so it extends left from x 0.
        stalk.OpenStalkLabel();
        Run(2.5f);
        Assert.Equal(101f, stalk.GetComponent<RectTransform>().sizeDelta.x);
        Assert.Equal(-50.5f, stalk.GetComponent<RectTransform>().localPosition.x);
    }

    [Fact]
    public void ClosingAStalkLabelStillWaitingKeepsItShut()
    {
        StalkAnimationService stalk = Stalk(false);
        Player.RunFrame(Frame);
        stalk.OpenStalkLabel();
        Run(1f);
        // Closing after 1 second, while the open is still in its delay, keeps the label at 0 width
        // even after the delay would have ended.
        stalk.CloseStalkImmediately();
        Run(2f);
        Assert.Equal(0f, stalk.GetComponent<RectTransform>().sizeDelta.x);
    }

    [Fact]
    public void StalkIntroDrawsTheVerticalLineThenTheHorizontalThenTheLabel()
    {
        // Both lines are given an end point at y 10; the horizontal end reads 0 after the first
        // frame, and both finish at 30.
        UILineRenderer vertical = Ui<UILineRenderer>("Vertical");
        UILineRenderer horizontal = Ui<UILineRenderer>("Horizontal");
        vertical.Points = new[] { Vector2.zero, new Vector2(0f, 10f) };
        horizontal.Points = new[] { Vector2.zero, new Vector2(0f, 10f) };
        Button button = Ui<Button>("Label");
        RectTransform label = button.GetComponent<RectTransform>();
        new GameObject("Stalk").AddComponent<StalkLabelController>().Set("verticalLine", vertical).Set("horizontalLine", horizontal)
            .Set("labelButton", button).Set("labelText", Ui<Text>("LabelText", label)).Set("openingAnimationCurve", AnimationCurve.Linear(0, 0, 1, 1))
            .Set("hotspot", Hotspot.Hotspot_Cruise_Control);
        Player.RunFrame(Frame);
        Assert.Equal(0f, horizontal.Points[1].y);
        // At 0.3 seconds only the vertical line is part drawn. At 0.8 it is complete, the
        // horizontal one is part drawn and the label is still closed. At 1.8 the horizontal line
        // is complete and the label is 108 wide.
        Run(0.3f);
        Assert.InRange(vertical.Points[1].y, 1f, 29f);
        Assert.Equal(0f, horizontal.Points[1].y);
        Run(0.5f);
        Assert.Equal(30f, vertical.Points[1].y);
        Assert.InRange(horizontal.Points[1].y, 1f, 29f);
        Assert.Equal(0f, label.sizeDelta.x);
        Run(1f);
        Assert.Equal(30f, horizontal.Points[1].y);
        Assert.Equal(108f, label.sizeDelta.x);
    }

    /// <summary>
    /// A moving touch at height 960 whose previous x was x - dx.
    /// </summary>
    static Touch Finger(int id, float x, float dx)
    {
        return new Touch { fingerId = id, position = new Vector2(x, 960f), deltaPosition = new Vector2(dx, 0f), phase = TouchPhase.Moved };
    }

    [Fact]
    public void PinchZoomsTheViewAndSlowsTheSwivelUntilReset()
    {
        GameObject view = new GameObject("ZoomedView", typeof(RectTransform));
        PinchZoomManager zoom = view.AddComponent<PinchZoomManager>();
        zoom.androidZoomSpeed = 1f;
        view.AddComponent<PinchZoomClient>();
        Transform model = new GameObject("CarModel").AddComponent<TouchSwivel>().Set("zoomMoveRatio", 2f).transform;
        Player.RunFrame(Frame);
        // The fingers were at 500 and 620 (120 apart) and are now at 400 and 680 (280 apart). The
        // 160-pixel spread over 1080, at zoom speed 1, gives a factor and scale of about 0.148.
        // The view scales to 1 + 4 × 0.148 and moves that much along z.
        Input.SetTouches(Finger(0, 400f, -100f), Finger(1, 680f, 60f));
        Player.RunFrame(Frame);
        float scale = 160f / 1080f;
        Assert.Equal(scale, PinchZoomManager.ZoomFactor, 4);
        Assert.Equal(scale, PinchZoomManager.ZoomScale, 4);
        Assert.Equal(1f + 4f * scale, view.transform.localScale.x, 4);
        Assert.Equal(scale, view.transform.localPosition.z, 4);
        Assert.Equal(0f, model.localEulerAngles.y);
        // A single finger moving 30 swivels the model by 30 × (1 - 0.148 / 2), the zoom scale
        // divided by zoomMoveRatio 2 slowing the turn.
        Input.SetTouches(Finger(0, 400f, 30f));
        Player.RunFrame(Frame);
        Assert.Equal(30f * (1f - scale / 2f), model.localEulerAngles.y, 3);
        // Reset zeroes the zoom scale and restores unit scale at once, and a swivel added
        // afterwards turns the full 30 degrees for the same touch.
        zoom.Reset();
        Assert.Equal(0f, PinchZoomManager.ZoomScale);
        Assert.Equal(1f, view.transform.localScale.x);
        Transform unset = new GameObject("Unset").AddComponent<TouchSwivel>().transform;
        Player.RunFrame(Frame);
        Assert.Equal(30f, unset.localEulerAngles.y, 3);
    }

    [Theory]
    [InlineData(-100f, 0.8f, 1f)]
    [InlineData(100f, 0.2f, 0f)]
    public void PinchZoomStaysWithinItsBounds(float spread, float factor, float scale)
    {
        PinchZoomManager zoom = new GameObject("ZoomedView").AddComponent<PinchZoomManager>();
        zoom.minZoom = 0.2f;
        zoom.maxZoom = 0.8f;
        zoom.androidZoomSpeed = 10f;
        Player.RunFrame(Frame);
        // A spread of -100 puts the previous fingers 80 apart and the current ones 280 apart,
        // which clamps the factor to maxZoom 0.8, shown as scale 1. A spread of 100 narrows them
        // from 480 to 280, clamping to minZoom 0.2 and scale 0.
        Input.SetTouches(Finger(0, 400f, spread), Finger(1, 680f, -spread));
        Player.RunFrame(Frame);
        Assert.Equal(factor, PinchZoomManager.ZoomFactor, 5);
        Assert.Equal(scale, PinchZoomManager.ZoomScale, 5);
    }

    [Fact]
    public void SpaceStartsMirroringTheTargetAndTheGyroResetRestoresThePose()
    {
        Transform target = new GameObject("ImageTarget").transform;
        Transform model = new GameObject("CarModel").transform;
        model.localPosition = new Vector3(0f, 0f, 5f);
        model.gameObject.AddComponent<MirrorMotion>().target = target;
        ResetGyro gyro = new GameObject("Managers").AddComponent<ResetGyro>().Set("frontFacingHotspots", new List<Hotspot> { Hotspot.Hotspot_Gear_Selector });
        // Before Space is pressed, moving the target leaves the model at z 5.
        Player.RunFrame(Frame);
        target.localPosition = new Vector3(1f, 0f, 0f);
        Player.RunFrame(Frame);
        Near(new Vector3(0f, 0f, 5f), model.localPosition);
        model.localRotation = Quaternion.Euler(0f, 45f, 0f);
        // Space starts mirroring from the current poses. The later 0.5 move of the target moves
        // the model 0.5 along x, while the model's rotation becomes the target's 30 degrees rather
        // than adding to its own 45.
        Input.PressKey(KeyCode.Space);
        Player.RunFrame(Frame);
        target.localPosition = new Vector3(1.5f, 0f, 0f);
        target.localRotation = Quaternion.Euler(0f, 30f, 0f);
        Player.RunFrame(Frame);
        Near(new Vector3(0.5f, 0f, 5f), model.localPosition);
        Assert.True(Quaternion.Euler(0f, 30f, 0f) == model.localRotation);
        // Resetting the gyro for a front-facing hotspot restores the start position and identity
        // rotation, not the 45 degrees set before mirroring.
        gyro.ResetGyroToOrigin(Hotspot.Hotspot_Gear_Selector);
        Near(new Vector3(0f, 0f, 5f), model.localPosition);
        Assert.True(Quaternion.identity == model.localRotation);
    }

    [Fact]
    public void MirroredMoveIsTurnedIntoTheModelsFrame()
    {
        Transform target = new GameObject("ImageTarget").transform;
        Transform model = new GameObject("CarModel").transform;
        // The model is turned 90 degrees about y, so a target move of +1 in x arrives as -1 in z.
        model.localRotation = Quaternion.Euler(0f, 90f, 0f);
        model.gameObject.AddComponent<MirrorMotion>().target = target;
        Player.RunFrame(Frame);
        model.GetComponent<MirrorMotion>().StartMirroring();
        target.localPosition = new Vector3(1f, 0f, 0f);
        Player.RunFrame(Frame);
        Near(new Vector3(0f, 0f, -1f), model.localPosition);
        Transform moved = new GameObject("Moved").transform;
        moved.localPosition = new Vector3(5f, 0f, 0f);
        moved.localRotation = Quaternion.Euler(0f, 45f, 0f);
        // Moving the target under a translated and rotated parent and then calling SetTarget does
        // not move the model: mirroring continues from the target's new pose.
        target.SetParent(moved);
        model.GetComponent<MirrorMotion>().SetTarget(target);
        Player.RunFrame(Frame);
        Near(new Vector3(0f, 0f, -1f), model.localPosition);
        Assert.True(Quaternion.Euler(0f, 90f, 0f) == model.localRotation);
    }

    /// <summary>
    /// Vector with the angle on one axis (0 is x, 1 is y, 2 is z) and zero on the others.
    /// </summary>
    static Vector3 OnAxis(int axis, float angle)
    {
        return new Vector3(axis == 0 ? angle : 0f, axis == 1 ? angle : 0f, axis == 2 ? angle : 0f);
    }

    /// <summary>
    /// Only the chosen axis is mirrored, and all clamps are ±30. On x, 350 and 355 are -10 and -5,
    /// summing to -15, shown as 345. 300 and 300 sum to -120, which is clamped to -30 and shown as
    /// 330.
    /// </summary>
    [Theory]
    [InlineData(0, 300f, 300f, 330f)]
    [InlineData(0, 350f, 355f, 345f)]
    [InlineData(1, 150f, 150f, 30f)]
    [InlineData(1, 185f, 185f, 10f)]
    [InlineData(2, 150f, 150f, 30f)]
    public void MirrorMultipulSumsAnglesAndClampsThem(int axis, float first, float second, float expected)
    {
        Transform[] sources = { new GameObject("A").transform, new GameObject("B").transform };
        sources[0].localEulerAngles = OnAxis(axis, first);
        sources[1].localEulerAngles = OnAxis(axis, second);
        MirrorMultipul mirror = new GameObject("Mirror").AddComponent<MirrorMultipul>();
        mirror.mirroredTransforms = sources;
        mirror.x = axis == 0;
        mirror.y = axis == 1;
        mirror.z = axis == 2;
        mirror.xClampAngles = mirror.yClampAngles = mirror.zClampAngles = new Vector2(-30f, 30f);
        Player.RunFrame(Frame);
        Near(OnAxis(axis, expected), mirror.transform.localEulerAngles);
    }

    [Fact]
    public void ScreenSpaceElementStaysOverItsWorldObject()
    {
        // A default camera and a 540 by 960 canvas.
        new GameObject("Camera").AddComponent<Camera>();
        RectTransform canvas = Ui<Canvas>("Canvas").GetComponent<RectTransform>();
        canvas.sizeDelta = new Vector2(540f, 960f);
        GameObject world = new GameObject("Hotspot");
        world.transform.position = new Vector3(0f, 0f, 10f);
        WorldToScreenSpace follower = Ui<WorldToScreenSpace>("Follower", canvas);
        follower.worldObject = world;
        RectTransform element = follower.GetComponent<RectTransform>();
        // A world point straight ahead maps to the canvas centre, anchored position zero. After it
        // moves, the anchored position is its viewport offset from 0.5 scaled by the canvas size.
        Player.RunFrame(Frame);
        Near(Vector3.zero, element.anchoredPosition);
        world.transform.position = new Vector3(1f, 2f, 10f);
        Player.RunFrame(Frame);
        Vector3 viewport = Camera.main.WorldToViewportPoint(world.transform.position);
        Near(new Vector3((viewport.x - 0.5f) * 540f, (viewport.y - 0.5f) * 960f, 0f), element.anchoredPosition);
    }

    [Fact]
    public void ColorFollowerCopiesTheColour()
    {
        Image real = Ui<Image>("Real");
        Image follower = Ui<Image>("Follower");
        follower.gameObject.AddComponent<ColorFollower>().Set("followerImage", follower).Set("realImage", real);
        // The copy happens in the next frame.
        real.color = new Color(0.2f, 0.4f, 0.6f, 0.5f);
        Player.RunFrame(Frame);
        Assert.Equal(real.color, follower.color);
    }

    [Fact]
    public void AnchorSlideMovesTheAnchoredPosition()
    {
        RectTransform canvas = Ui<Canvas>("Canvas").GetComponent<RectTransform>();
        canvas.sizeDelta = new Vector2(1080f, 1920f);
        Image panel = Ui<Image>("Panel", canvas);
        // Anchored at top centre, starting at x 30.
        panel.rectTransform.anchorMin = panel.rectTransform.anchorMax = new Vector2(0.5f, 1f);
        panel.rectTransform.anchoredPosition = new Vector2(30f, 0f);
        // Slides the anchored y from 0 to -100 over 0.5 seconds, while x keeps its 30.
        panel.StartCoroutine(AnimationCoroutines.Instance.LerpAnchorPos(panel.gameObject, 0f, -100f, 0.5f, AnimationCurve.Linear(0, 0, 1, 1)));
        Run(1f);
        Assert.Equal(new Vector2(30f, -100f), panel.rectTransform.anchoredPosition);
    }

    /// <summary>
    /// Builds one 6-vertex, 8 by 10 quad per character, newline included, at 10-unit spacing. It
    /// runs LetterSpacing with spacing 10 at font size 20, checks that every vertex of a quad moved
    /// by the same x, and returns each quad's shift.
    /// </summary>
    static float[] Spaced(string content, TextAnchor alignment)
    {
        Text text = Ui<Text>("Text");
        text.text = content;
        text.fontSize = 20;
        text.alignment = alignment;
        LetterSpacing letters = text.gameObject.AddComponent<LetterSpacing>();
        letters.spacing = 10f;
        List<UIVertex> quads = new List<UIVertex>();
        for (int i = 0; i < content.Length; i++)
            foreach (Vector2 corner in new[] { new Vector2(0f, 0f), new Vector2(8f, 10f), new Vector2(0f, 10f), new Vector2(8f, 10f), new Vector2(0f, 0f), new Vector2(8f, 0f) })
                quads.Add(new UIVertex { position = new Vector3(10f * i + corner.x, corner.y, 0f) });
        VertexHelper helper = new VertexHelper();
        helper.AddUIVertexTriangleStream(quads);
        letters.ModifyMesh(helper);
        List<UIVertex> spaced = new List<UIVertex>();
        helper.GetUIVertexStream(spaced);
        Assert.Equal(quads.Count, spaced.Count);
        float[] shifts = spaced.Select((v, i) => v.position.x - quads[i].position.x).ToArray();
        for (int i = 0; i < shifts.Length; i++)
            Assert.Equal(shifts[i - i % 6], shifts[i], 4);
        return shifts.Where((s, i) => i % 6 == 0).ToArray();
    }

    [Fact]
    public void LetterSpacingSpreadsEachCharacterQuad()
    {
        // Left-aligned, each character is shifted 2 more than the one before.
        Assert.Equal(new[] { 0f, 2f, 4f }, Spaced("abc", TextAnchor.UpperLeft));
    }

    /// <summary>
    /// The quads are a, b, newline, c, d, e, and each line is spaced on its own. Left alignment
    /// keeps a line's first character fixed, centre alignment spreads evenly about the middle (-1,
    /// 1 and -2, 0, 2), and right alignment keeps the last character fixed. The newline's quad does
    /// not move.
    /// </summary>
    [Theory]
    [InlineData(TextAnchor.MiddleLeft, new[] { 0f, 2f, 0f, 0f, 2f, 4f })]
    [InlineData(TextAnchor.MiddleCenter, new[] { -1f, 1f, 0f, -2f, 0f, 2f })]
    [InlineData(TextAnchor.LowerRight, new[] { -2f, 0f, 0f, -4f, -2f, 0f })]
    public void LetterSpacingKeepsEachLinesAlignment(TextAnchor alignment, float[] shifts)
    {
        Assert.Equal(shifts, Spaced("ab\ncde", alignment));
    }

    [Fact]
    public void SpaceAnchorsTheRedLineDrawnToTheCursor()
    {
        // On a 1000 by 2000 screen, the mouse at (100, 400) when Space is pressed gives the anchor
        // (0.1, 0.2) in screen fractions; the later mouse at (500, 1000) gives (0.5, 0.5).
        Screen.SetResolution(1000, 2000, true);
        GameObject camera = new GameObject("Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<Lines>().mat = new Material();
        Input.mousePosition = new Vector3(100f, 400f, 0f);
        Input.PressKey(KeyCode.Space);
        Player.RunFrame(Frame);
        Input.mousePosition = new Vector3(500f, 1000f, 0f);
        Player.RunFrame(Frame);
        // Two lines are recorded over the two frames; the second, in red, runs from the anchor to
        // the current cursor.
        Assert.Equal(2, GL.drawnLines.Count);
        Assert.Equal((new Vector3(0.1f, 0.2f, 0f), new Vector3(0.5f, 0.5f, 0f), Color.red), GL.drawnLines[1]);
    }

    [Fact]
    public void LinesWithoutAMaterialLogAnError()
    {
        // Without a material the component logs its error and draws nothing, and no exception
        // reaches the log.
        new GameObject("Camera", typeof(Camera), typeof(Lines));
        Player.RunFrame(Frame);
        Assert.Contains("Error: Please Assign a material on the inspector", Output);
        Assert.DoesNotContain("Exception", Output);
        Assert.Empty(GL.drawnLines);
    }

    [Fact]
    public void ButtonControllerCollectsClustersWhenTheContainerChanges()
    {
        // Two groups of two clusters each, so the clusters are grandchildren of the container,
        // recorded here in order.
        Transform container = new GameObject("Hotspots").transform;
        List<Transform> clusters = new List<Transform>();
        for (int i = 0; i < 2; i++)
        {
            Transform group = new GameObject("Group" + i).transform;
            group.SetParent(container);
            for (int j = 0; j < 2; j++)
            {
                clusters.Add(new GameObject("Cluster" + i + j).transform);
                clusters.Last().SetParent(group);
            }
        }
        ButtonController buttons = new GameObject("Buttons").AddComponent<ButtonController>();
        buttons.hotspotsContainer = container;
        buttons.clusters = new List<Transform>();
        // With hasChanged cleared, a frame collects nothing. After the container moves, two frames
        // later the list holds the four clusters in child order, and a further move does not add
        // them again.
        container.hasChanged = false;
        Player.RunFrame(Frame);
        Assert.Empty(buttons.clusters);
        container.localPosition = Vector3.one;
        Player.RunFrame(Frame);
        Player.RunFrame(Frame);
        Assert.Equal(clusters, buttons.clusters);
        container.localPosition = Vector3.zero;
        Player.RunFrame(Frame);
        Assert.Equal(clusters, buttons.clusters);
    }

    [Fact]
    public void SetRenderOrderSetsTheMaterialsRenderQueue()
    {
        MeshRenderer outline = new GameObject("Outline").AddComponent<MeshRenderer>();
        outline.sharedMaterial = new Material();
        // The value 3100 is expected on the shared material's render queue.
        outline.gameObject.AddComponent<SetRenderOrder>().renderOrder = 3100;
        Player.RunFrame(Frame);
        Assert.Equal(3100, outline.sharedMaterial.renderQueue);
    }

    [Fact]
    public void CurrentResolutionLogsTheScreensResolution()
    {
        Screen.SetResolution(720, 1280, true);
        new GameObject("Resolution").AddComponent<CurrentResolution>();
        Player.RunFrame(Frame);
        Assert.Contains("The resolution in this scene is: 720 x 1280 @ 60Hz", Output);
    }

    [Fact]
    public void EditorDebugControllerTakesTheTrackingLostPath()
    {
        Load();
        // Only output logged after this point is searched, so messages from loading do not count.
        int before = Output.Length;
        // Calling the tracking-lost path directly also closes stalk labels, as the log shows.
        new GameObject("EditorDebug").AddComponent<EditorDebugController>().CallTrackingLost();
        string after = Output.Substring(before);
        Assert.Contains("OnTrackingLost has been called!", after);
        Assert.Contains("Closing stalk label", after);
    }

    [Fact]
    public void EyewearInstanceIsTheCurrentScenesOne()
    {
        Load();
        DigitalEyewearBehaviour first = Find<DigitalEyewearBehaviour>("Managers");
        Assert.Same(first, DigitalEyewearBehaviour.Instance);
        // GoBack with no overlay open brings in a new Managers object, and Instance moves to it.
        Message("GoBack");
        Run(0.1f);
        DigitalEyewearBehaviour second = Find<DigitalEyewearBehaviour>("Managers");
        Assert.NotSame(first, second);
        Assert.Same(second, DigitalEyewearBehaviour.Instance);
    }
}
