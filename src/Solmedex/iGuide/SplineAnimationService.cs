/*
 * Registers each instance with SplinesAnimatorSubController on Start and resets the shared
 * SplineAnimationTimer flag, then forwards the start, show-without-animation and reset calls
 * unchanged to the assigned SequenceManager.
 */
using UnityEngine;

namespace Solmedex.iGuide
{
    public class SplineAnimationService : MonoBehaviour
    {


        [SerializeField]
        Hotspot         hotspot;
        public Hotspot  Hotspot { get { return hotspot; } }

        [SerializeField]
        SequenceManager sequenceManager;



        void Start()
        {
            SplinesAnimatorSubController.Instance.AddSplineAnimationService(this);
            // Runs as each instance starts, so the timer's tracking flag is set false once for
            // every registered service.
            SplineAnimationTimer.Instance.SetWasTrackingToFalse();
        }

        public void StartSplineAnimation()
        {
            Debug.Log("Splines from the hotspot: " + Hotspot + " was told to start animating");
            sequenceManager.StartAnimateSplines();
        }

        public void ShowSplinesWithoutAnimation()
        {
            sequenceManager.ShowSplinesWithoutAnimation();
        }
        public void ResetSplineTiming()
        {
            sequenceManager.ResetAnimation();
        }
    }
}
