/*
 * Chooses the scene name to load from two native settings, car handedness and infotainment type,
 * giving one of four names. Start registers the manager with the presenter.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Solmedex.iGuide
{
	public class SceneLoadingManager : MonoBehaviour
	{
		private void Start()
		{
			UnityApplicationPresenter.Instance.SetSceneLoadingManager(this);
		}

		public string DecideWhichSceneToLoad()
		{
			// Any handedness other than LeftHandDrive takes the right-hand branch, and any
			// infotainment other than InControlTouchAkaNLI gives the Pro scene. For example,
			// right-hand drive with NLI returns RightHandDriveWithBasicTouchDisplay.
			if (NativeBridge.Instance.GetCarHandedness () == CarHandedness.LeftHandDrive)
			{
				if (NativeBridge.Instance.GetInfotainment () == Infotainment.InControlTouchAkaNLI)
				{
					Debug.Log ("Left Hand Drive + NLI(Basic) Display settings chosen");
					return "LeftHandDriveWithBasicTouchDisplay";
				}

				else
				{
					Debug.Log ("Left Hand Drive + NGI(Pro) Display settings chosen");
					return "LeftHandDriveWithProTouchDisplay";
				}
			}

			else
			{
				if (NativeBridge.Instance.GetInfotainment () == Infotainment.InControlTouchAkaNLI)
				{
					Debug.Log ("Right Hand Drive + NLI(Basic) Display settings chosen");
					return "RightHandDriveWithBasicTouchDisplay";
				}

				else
				{
					Debug.Log ("Right Hand Drive + NGI(Pro) Display settings chosen");
					return "RightHandDriveWithProTouchDisplay";
				}
			}
		}
	}
}
