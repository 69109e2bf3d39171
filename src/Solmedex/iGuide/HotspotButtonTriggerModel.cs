/*
 * When a collider enters this trigger, reports the HotspotId of that collider's
 * HotspotAnimationHandler to the application presenter, but only while the collider's Button is
 * active.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Solmedex.iGuide
{
	public class HotspotButtonTriggerModel : MonoBehaviour
	{
		private void OnTriggerEnter(Collider collider)
		{
			if (collider != null)
			{
				// IsActive needs the button's GameObject to be active in the hierarchy and the
				// component to be enabled.
				if (collider.GetComponent<Button>().IsActive())
				{
					Debug.Log("The camera pointer has just entered the: " + collider.GetComponent<HotspotAnimationHandler>().HotspotId + " collider!");
					UnityApplicationPresenter.Instance.OnCameraPointerEnteredHotspotCollider(collider.GetComponent<HotspotAnimationHandler>().HotspotId);
				}
			}
		}
	}
}
