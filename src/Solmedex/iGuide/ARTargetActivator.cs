using UnityEngine;

namespace Solmedex.iGuide {

    public class ARTargetActivator : MonoBehaviour {

        void Start() {
            // Event Notification
            NativeBridge.Instance.AddSettingsChangedHandler(CheckTouchScreenType);
            CheckTouchScreenType();
        }

        public void OnDestroy() {
            NativeBridge.Instance.RemoveSettingsChangedHandler(CheckTouchScreenType);
        }

        /// <summary>
        /// This method is responsible for deterimining if the infotainment is NGI or NLI touchscreen.
        /// The ARTarget of the touchscreen that was not found is passed to
        /// OnTouchScreenDisplayModelSelected, which deactivates it.
        /// </summary>
        void CheckTouchScreenType() {
            if (NativeBridge.Instance.GetInfotainment() == Infotainment.InControlTouchProAkaNGI) {
                UnityApplicationPresenter.Instance.OnTouchScreenDisplayModelSelected(ARTarget.ARTarget_TouchScreenDisplay_Basic_NLI);
            } else {
                UnityApplicationPresenter.Instance.OnTouchScreenDisplayModelSelected(ARTarget.ARTarget_TouchScreenDisplay_Pro_NGI);
            }
        }
    }
}
