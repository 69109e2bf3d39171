 using UnityEngine;
using UnityEngine.UI;

namespace Solmedex.iGuide {
    /// <summary>
    /// This class triggers the camera autofocus.
    /// </summary>
    public class CameraAutoFocus : MonoBehaviour {

        /// <summary>
        /// The autofocus trigger object button.
        /// </summary>
        [SerializeField]
        Button autoFocusTrigger;


        /// <summary>
        /// Called when the autfocus button is pressed. Runs the
        /// UnityApplicationPresenter's TriggerAutoFocus() method.
        /// </summary>
        public void OnButtonPressed() {
            UnityApplicationPresenter.Instance.TriggerAutoFocus();
        }

    }
}
