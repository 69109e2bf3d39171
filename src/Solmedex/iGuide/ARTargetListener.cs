using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Solmedex.iGuide {
    /// <summary>
    /// Listens for the tracking state of an AR target and notifies the
    /// UnityApplicationPresenter when the target is locked or lost.
    /// </summary>
    public class ARTargetListener : MonoBehaviour {
        
        // This tells us what markers to listen for
        [SerializeField]
        private Renderer targetListeningDecoy;

        /// <summary>
        /// Set locally each frame in update to determine if there was any changes in the lost/locked state.
        /// </summary>
        bool isTracking, lastTrackingState;

        /// <summary>
        /// This tells us what clusters to minipulate - look in the inspector to understand this more.
        /// </summary>
        [SerializeField]
        protected List<Hotspot> cluster = new List<Hotspot>();

        [SerializeField]
        protected List<Button> hotspotButton = new List<Button>();


        protected virtual void Start() {
            StartCoroutine(StartUp());
        }

        IEnumerator StartUp() {
            yield return new WaitForSeconds(0.5f);
            Debug.Log("Calling OnApplicationStart from " + transform.name);
            UnityApplicationPresenter.Instance.OnApplicationStart();
            OnTargetLost();
        }

        void Update() {
            isTracking = targetListeningDecoy.enabled;

            UnityApplicationPresenter.Instance.CheckInstructionsOutlineState(isTracking);

            if (isTracking != lastTrackingState) {
                if (isTracking) {

                    Debug.Log("The " + cluster + " hotspot has been found!");
                    foreach (Hotspot hotspot in cluster) {
                        UnityApplicationPresenter.Instance.OnTrackingLocked(hotspot);
                    }
                    OnTargetLocked();
                } else {
                    Debug.Log("The " + cluster + " hotspot has been lost!");
                    UnityApplicationPresenter.Instance.OnTrackingLost();
                    OnTargetLost();
                }
            }

            lastTrackingState = isTracking;
        }

        void OnTargetLocked(){
            foreach (Button button in hotspotButton) {
				button.interactable = true;
			}
        }

        void OnTargetLost(){
            foreach (Button button in hotspotButton) {
                button.interactable = false;
            }
        }

    }
}
