using System.Collections.Generic;
using UnityEngine;
using Vuforia;
using Solmedex.TargetTracking;

namespace Solmedex.iGuide
{
	public class ResetGyro : MonoBehaviour
	{
		[SerializeField] private List<Hotspot> frontFacingHotspots = new List<Hotspot>();

		private void Start ()
		{
			UnityApplicationPresenter.Instance.SetResetGyro (this);
		}

		/// <summary>
		/// Reset the gyro when the tracked hotspot is one of the front facing hotspots.
		/// </summary>
		/// <param name="hotspot">Hotspot.</param>
		public void ResetGyroToOrigin(Hotspot hotspot)
		{
			foreach (var item in frontFacingHotspots)
			{
				if (item == hotspot)
				{
					Debug.Log("<color=red> Resetting the gyro in the AR scene because it has tracked the </color>" + hotspot + "<color=red> hotspot! </color>");
					UnityApplicationPresenter.Instance.ResetGyro();
				}
			}
		}


	}
}
