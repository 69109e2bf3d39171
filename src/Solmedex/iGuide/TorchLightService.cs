/*
 * Button handler that asks the application presenter to toggle the torch light, then logs the
 * click.
 */
using UnityEngine;

namespace Solmedex.iGuide
{
	public class TorchLightService : MonoBehaviour
	{
		public void OnTorchLightButtonSelected()
		{
			UnityApplicationPresenter.Instance.ToggleTorchLight();
			Debug.Log("Torch button clicked");

		}
	}
}
