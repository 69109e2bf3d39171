/*
 * When playOnStart is set, reports tracking locked to the presenter for each listed hotspot in the
 * first Update after Start, and does nothing after that.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Solmedex.iGuide
{
	public class SplineLauncher : MonoBehaviour
	{
		[SerializeField] private List<Hotspot> hotspotToDisplaySpline = new List<Hotspot>();
		[SerializeField] private bool playOnStart;

		private bool startAnimation = false;

		private void Start()
		{
			if (playOnStart)
			{
				startAnimation = true;
			}	
		}

		private void Update()
		{
			if (startAnimation)
			{
				if (hotspotToDisplaySpline != null)
				{
					foreach (var hotspot in hotspotToDisplaySpline)
					{
						UnityApplicationPresenter.Instance.OnTrackingLocked(hotspot);
					}

					// Cleared after one pass so each hotspot is reported once. A null list leaves
					// the flag set, so the check repeats every frame.
					startAnimation = false;
				}
			}
		}
	}
}
