using UnityEngine;
using Vuforia;

namespace Solmedex.iGuide
{
    public class CameraAutoFocusViewer : MonoBehaviour
    {
        /// <summary>
        /// Unity Event method: Called after Awake()
        /// </summary>
        private void Start()
        {
            UnityApplicationPresenter.Instance.SetCameraAutoFocusViewer(this);
        }

        /// <summary>
        /// Touching the screen in gameplay will trigger the camera EAF/TAP autofocus
        /// </summary>
        public void TriggerSingleAutoFocus()
        {
            CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_TRIGGERAUTO);
        }
    }
}
