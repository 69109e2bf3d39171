// Stand-in for Vuforia, the AR SDK that owns the phone's camera: CameraDevice keeps the camera's
// state (initialised and its direction, started, focus mode, torch) and logs each change, so a run
// can read it. The abstract behaviours the scene's Vuforia components derive from are plain
// MonoBehaviours.
using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// Each camera call only records the requested state in a property and logs it, touching no
    /// device, and always returns true in any order, whereas Vuforia drives the phone's camera and
    /// can report failure with false.
    /// </summary>
    public sealed class CameraDevice
    {
        public enum CameraDirection
        {
            CAMERA_DEFAULT
        }

        public enum FocusMode
        {
            FOCUS_MODE_NORMAL,
            FOCUS_MODE_TRIGGERAUTO
        }

        public static CameraDevice Instance { get; } = new CameraDevice();

        public bool IsInitialised { get; private set; }
        public CameraDirection Direction { get; private set; }
        public bool IsStarted { get; private set; }
        public FocusMode CurrentFocusMode { get; private set; }
        public bool IsTorchOn { get; private set; }

        public bool Init(CameraDirection cameraDirection)
        {
            IsInitialised = true;
            Direction = cameraDirection;
            Debug.Log("Camera initialised: " + cameraDirection);
            return true;
        }

        public bool Deinit()
        {
            IsInitialised = false;
            Debug.Log("Camera de-initialised");
            return true;
        }

        public bool Start()
        {
            IsStarted = true;
            Debug.Log("Camera started");
            return true;
        }

        public bool Stop()
        {
            IsStarted = false;
            Debug.Log("Camera stopped");
            return true;
        }

        public bool SetFocusMode(FocusMode mode)
        {
            CurrentFocusMode = mode;
            Debug.Log("Camera focus mode: " + mode);
            return true;
        }

        public bool SetFlashTorchMode(bool on)
        {
            IsTorchOn = on;
            Debug.Log("Camera torch " + (on ? "on" : "off"));
            return true;
        }
    }

    public class BackgroundPlaneAbstractBehaviour : MonoBehaviour
    {
    }

    public class CloudRecoAbstractBehaviour : MonoBehaviour
    {
    }

    public class CylinderTargetAbstractBehaviour : MonoBehaviour
    {
    }

    public class DeviceTrackerAbstractBehaviour : MonoBehaviour
    {
    }

    public class DigitalEyewearAbstractBehaviour : MonoBehaviour
    {
    }

    public class HideExcessAreaAbstractBehaviour : MonoBehaviour
    {
    }

    public class ImageTargetAbstractBehaviour : MonoBehaviour
    {
    }
}
