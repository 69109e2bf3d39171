/*
 * Registers itself with UnityApplicationPresenter at start so the presenter can later call
 * HideAndDisableGyroButton, which leaves the gyroscope button both unclickable and invisible.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Solmedex.iGuide
{
    public class GyroControl : MonoBehaviour
    {
        [SerializeField]
        private Button gyroButton;

        private Color zeroAlpha = new Color(0, 0, 0, 0);

        /// <summary>
        /// Unity Event method: Called after Awake()
        /// </summary>
        private void Start()
        {
            UnityApplicationPresenter.Instance.SetGyroController(this);
        }

        /// <summary>
        /// Hide the Gyroscope button
        /// </summary>
        public void HideAndDisableGyroButton()
        {
            Debug.Log("Disabling gyroscope button control because this device does not support gyroscope!");
            gyroButton.interactable = false;
            // All four channels are zero, so the button image becomes fully transparent rather
            // than just greyed out.
            gyroButton.image.color = zeroAlpha;
        }
    }
}
