/*
 * Inspector-driven test harness; CallTrackingLost forwards a tracking-loss event to the presenter
 * as if the target vanished.
 */
using UnityEngine;

namespace Solmedex.iGuide {

    public class EditorDebugController : MonoBehaviour {

        public bool callTrackingLost;

        public bool callTrackingLocked;

        public bool callBackButtonPressed;

        public Hotspot hotspotToTest;

        void Update() {
        }

        public void CallTrackingLost() {
            UnityApplicationPresenter.Instance.OnTrackingLost();
        }
    }
}
