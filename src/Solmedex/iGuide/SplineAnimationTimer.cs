using System;
using UnityEngine;


namespace Solmedex.iGuide
{
	public class SplineAnimationTimer
	{

		private static SplineAnimationTimer instance = new SplineAnimationTimer();

		public static SplineAnimationTimer Instance
		{
			get { return instance; }
		}

		private bool wasTracking = false;

		private int timeSecondsWhenTargetWasFound;
		private int timeSecondsWhenTargetWasLost;

		private SplineAnimationTimer()
		{

		}

		public void OnTrackingLocked()
		{
			timeSecondsWhenTargetWasFound = DateTime.Now.Second;
			Debug.Log("<color=green>timeSecondsWhenTargetWasFound = </color>" + timeSecondsWhenTargetWasFound);

		}

		public void OnTrackingLost()
		{
			timeSecondsWhenTargetWasLost = DateTime.Now.Second;
			Debug.Log("<color=blue>timeSecondsWhenTargetWasLost = </color>" + timeSecondsWhenTargetWasLost);

		}

		public bool HasPassedElapsedTime(int elapsedTime)
		{
			Debug.Log("elapsedTime = " + (Mathf.Max(timeSecondsWhenTargetWasLost, timeSecondsWhenTargetWasFound) - Mathf.Min(timeSecondsWhenTargetWasLost, timeSecondsWhenTargetWasFound)));

			if (Mathf.Max(timeSecondsWhenTargetWasLost, timeSecondsWhenTargetWasFound) - Mathf.Min(timeSecondsWhenTargetWasLost, timeSecondsWhenTargetWasFound) <= elapsedTime)
			{
				if (wasTracking == false)
				{
					wasTracking = true;

					return true;
				}
				else
				{
					Debug.Log("<color=red>Has Not Passed</color>");
					return false;
				}

			}
			else
			{
				Debug.Log("<color=yellow>Has Passed</color>");
				return true;
			}

		}

		public void SetWasTrackingToFalse()
		{
			wasTracking = false;
		}

	}

}
