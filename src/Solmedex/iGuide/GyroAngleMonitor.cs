/*
 * Every frame, reads the referenced object's X rotation and asks the application presenter to show
 * the overhead console while that angle lies strictly between minAngle and maxAngle.
 */
using UnityEngine;
using Vuforia;
using Solmedex.TargetTracking;

namespace Solmedex.iGuide
{
	public class GyroAngleMonitor : MonoBehaviour
	{
		[SerializeField] private Transform referencedObject;
		[SerializeField] private float minAngle = 310f;
		[SerializeField] private float maxAngle = 350f;

		private bool overheadConsoleOnScreen = false;

		// Update is called once per frame
		private void Update()
		{
			if (IsObjectWithinTheSpecifiedAngle())
			{
				UnityApplicationPresenter.Instance.ShowOverheadConsole ();
			}
		}

		/// <summary>
		/// Euler X is reported in the 0 to 360 range, so the defaults accept a tilt of -50 to -10
		/// degrees. For example, -30 reads as 330 and passes, while exactly 310 or 350 fails.
		/// </summary>
		private bool IsObjectWithinTheSpecifiedAngle()
		{
			float xRotation = referencedObject.rotation.eulerAngles.x;

			if ((xRotation > minAngle) && (xRotation < maxAngle))
			{
				return true;
			}

			return false;
		}

		public void OverheadConsoleNotOnScreen()
		{
			overheadConsoleOnScreen = false;
		}


	}
}
