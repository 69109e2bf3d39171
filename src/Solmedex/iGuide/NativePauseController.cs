/*
 * Stops and deinitialises the Vuforia camera on a native pause request and re-creates it on
 * resume, registering with NativeBridge only between Start and OnDestroy.
 */
using UnityEngine;
using Vuforia;

namespace Solmedex.iGuide
{
	public class NativePauseController : MonoBehaviour
	{
		void Start ()
		{
			NativeBridge.Instance.AddPauseRequestHandler (this.PauseRequest);
		}

		void OnDestroy ()
		{
			NativeBridge.Instance.RemovePauseRequestHandler (this.PauseRequest);
		}

		public void PauseRequest (bool pause)
		{
			// Resume re-initialises with the default camera direction before starting, reversing
			// the stop-then-deinit order used for pause.
			if (pause) {
				CameraDevice.Instance.Stop ();
				CameraDevice.Instance.Deinit ();
			} else {
				CameraDevice.Instance.Init (CameraDevice.CameraDirection.CAMERA_DEFAULT);
				CameraDevice.Instance.Start ();
			}
		}
	}
}
