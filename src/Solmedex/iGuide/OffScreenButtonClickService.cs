/*
 * Lets other code enable or disable clicks on one UI button. At Start the service passes itself to
 * the UnityApplicationPresenter singleton, so callers reach it through the presenter instead of
 * holding a direct reference.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Solmedex.iGuide
{
    /// <summary>
    /// Service that controls the activation and deactivation of the 
    /// OffScreenButton
    /// </summary>
    public class OffScreenButtonClickService : MonoBehaviour
    {
        /// <summary>
        /// Assigned in the inspector, and both toggle methods dereference it without checking.
        /// </summary>
        [SerializeField]
        private Button offScreenButton;

        /// <summary>
        /// Register self with the app presenter at Start
        /// </summary>
        private void Start()
        {
            UnityApplicationPresenter.Instance
                .SetOffScreenButtonClickService(this);
        }

        /// <summary>
        /// Make the OffScreenButton inactive
        /// </summary>
        public void DeactivateOffScreenButton()
        {
            // A non-interactable button stays visible but ignores clicks and shows its disabled
            // look.
            offScreenButton.interactable = false;
            Debug.Log("Off screen button turned off");
        }

        /// <summary>
        /// Make the OffScreenButton active
        /// </summary>
        public void ActivateOffScreenButton()
        {
            offScreenButton.interactable = true;
            Debug.Log("Off screen button turned on");
        }
    }
}
