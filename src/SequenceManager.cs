using System;
using System.Collections.Generic;
using System.Collections;

using UnityEngine;
using System.Linq;

/// <summary>
/// Directs the duration and current time of the spline animation to split it 
/// into an animation and hold phase. The geometry will be hidden outside of 
/// the spline animation duration and hold phase
/// </summary>
[ExecuteInEditMode]
public class SequenceManager : MonoBehaviour {

  [SerializeField]
  bool startOnPlay;
  public float CurrentTime;
  // Stores the reference to all the splines that make up the animation so it
  // can be controlled through this script.
  public List<MeshSpline> Splines;
  Coroutine AnimationCoroutine;

  void Start() {
    if (startOnPlay)
      StartAnimateSplines();
  }

  [ContextMenu("Reset Animation")]
  public void ResetAnimation() {
    foreach (var spline in Splines)
      spline.progress = 0;
  }

  public void ShowSplinesWithoutAnimation() {
    foreach (var spline in Splines)
      spline.progress = 1;
  }

  [ContextMenu("Start Animation")]
  public void StartAnimateSplines() {
    if (gameObject.activeInHierarchy && Application.isPlaying)
      if (AnimationCoroutine == null) {
        CurrentTime = 0.0f;
        AnimationCoroutine = StartCoroutine(AnimateSplines());
      }
  }
  
  // Continuously animates the spline from the current time increasing by the 
  // deltatime each frame.
  IEnumerator AnimateSplines() {
    while (true) {
      // Required to track the last spline to finish its animation + delay
      // this looping should stop when the last spline is done.
      float lastSplineEndTime = 0.0f;

      // Progress each spline by the current time.
      for (int i = 0; i < Splines.Count; i++) {
        Splines[i].UpdateSplineProgress(CurrentTime);

        // Max only works on two floats, its confusing but if so store
        // the biggest one in a float and return that, use a "for" loop to 
        // iterate across all splines- the reason a float is used here is
        // because each spline's duration can be different so we need to track
        // when the last one stopped.
        lastSplineEndTime = Mathf.Max(
          lastSplineEndTime,
          Splines[i].delay + Splines[i].duration
        );
      }

      // Bounce out of the coroutine when the time has elapsed
      // fully through the animation.
      if (CurrentTime >= lastSplineEndTime)
        break;

      CurrentTime += Time.deltaTime;

      // Clamps the progress to the max, which should be the last spline
      // finishing its animation + hold.
      if (CurrentTime >= lastSplineEndTime)
        CurrentTime = lastSplineEndTime;

      yield return new WaitForEndOfFrame();
    }

    AnimationCoroutine = null;
  }

  // Disabling or deactivating the object ends the animation, so the next start may begin a new one.
  void OnDisable() {
    if (AnimationCoroutine != null)
      StopCoroutine(AnimationCoroutine);
    AnimationCoroutine = null;
  }

  // Sets the editor view to play the spline animation when the current time is changed
  void Update() {
    if (!Application.isPlaying) {
      var lastSplineEndTime = 0f;
      for (int i = 0; i < Splines.Count; i++) {
        Splines[i].UpdateSplineProgress(CurrentTime);
        lastSplineEndTime = Mathf.Max(
          lastSplineEndTime,
          Splines[i].delay + Splines[i].duration
        );
      }


      // Prevents the current time exceeding the total time of the splines
      CurrentTime = Mathf.Max(0f, CurrentTime);
      CurrentTime = Mathf.Min(CurrentTime, lastSplineEndTime);
    }
  }
}
