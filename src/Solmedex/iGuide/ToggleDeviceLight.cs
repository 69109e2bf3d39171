/*
 * Lets a UI control switch the camera torch through Vuforia's CameraDevice. The instance hands
 * itself to UnityApplicationPresenter on Start, and IsTorchActive reports the mode last requested
 * from here.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Solmedex.iGuide
{
    public class ToggleDeviceLight : MonoBehaviour
    {


        [SerializeField]
        Image        flashlightSprite;



        /// <summary>
        /// Starts false and is set from the requested mode; it is not read back from the camera.
        /// </summary>
        bool         isTorchActive;
        public bool  IsTorchActive { get { return isTorchActive; } }




        void Start()
        {
            UnityApplicationPresenter.Instance.SetToggleDeviceLight(this);
        }


        public void ToggleLight()
        {
            if(!isTorchActive)
            {
                Debug.Log("The device's flash has been turned on!");
                Vuforia.CameraDevice.Instance.SetFlashTorchMode(true);
                isTorchActive = true;
            }

            else
            {
                Debug.Log("The device's flash has been turned off!");
                Vuforia.CameraDevice.Instance.SetFlashTorchMode(false);
                isTorchActive = false;
            }


        }

        /// <summary>
        /// Unlike ToggleLight, always requests the torch on, even when it is already on.
        /// </summary>
        public void ForceTorchOn()
        {
            Debug.Log("The device's flash has forced to turn on!");
            Vuforia.CameraDevice.Instance.SetFlashTorchMode(true);
            isTorchActive = true;
           
        }


    }
}
