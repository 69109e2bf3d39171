/*
 * Sends a label click to the presenter's cluster handler or hotspot handler, depending on
 * isCluster.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Solmedex.iGuide
{
	public class HotspotLabelClickService : MonoBehaviour
	{
		[SerializeField] private bool isCluster = false;
		[SerializeField] private Hotspot hotspot;

		private void Start()
		{
			// isCluster ends up true if it was set in the inspector or if the enum name contains
			// Cluster. The name check can turn a label into a cluster but never the reverse.
			if (hotspot.ToString().Contains("Cluster") || isCluster)
			{
				isCluster = true;
			}
			else
			{
				isCluster = false;
			}
		}

		public void OnClick()
		{
			Debug.Log("The hotspot label: " + hotspot + " has been clicked!");

			if (isCluster)
			{
				UnityApplicationPresenter.Instance.OnClusterLabelSelected(hotspot);
			}
			else
			{
				UnityApplicationPresenter.Instance.OnHotspotLabelSelected(hotspot);
			}
		}
	}
}
