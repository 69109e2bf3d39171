/*
 * Forwards a click on the configured hotspot to the application presenter, together with a flag
 * saying whether it counts as a plain hotspot.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Solmedex.iGuide
{
	public class HotspotClickService : MonoBehaviour
	{
		[SerializeField] private bool isHotspot = false;
		[SerializeField] private Hotspot hotspot;

		public void OnHotspotClicked()
		{
			Debug.Log("The hotspot: " + hotspot + " has been clicked!");
			UnityApplicationPresenter.Instance.OnHotspotSelected(hotspot, CheckHotspotType());
		}

		private bool CheckHotspotType()
		{
			// Returns false for any hotspot whose enum name contains Cluster, or when isHotspot is
			// unset. Returns true otherwise.
			if (hotspot.ToString().Contains("Cluster") || isHotspot == false)
			{
				return false;
			}

			else
			{
				return true;
			}
		}
	}
}
