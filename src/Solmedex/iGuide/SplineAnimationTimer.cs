/*
 * Records, in whole seconds, when tracking was last found and last lost. From the gap between
 * those two times it decides whether a spline animation should play. The wasTracking flag lets a
 * short gap answer true only once, until SetWasTrackingToFalse clears the flag.
 */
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

		private long timeSecondsWhenTargetWasFound;
		private long timeSecondsWhenTargetWasLost;

		private SplineAnimationTimer()
		{

		}

		public void OnTrackingLocked()
		{
			// Whole seconds of local clock time counted from DateTime's zero point. Only the
			// difference between the two stamps is used.
			timeSecondsWhenTargetWasFound = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
			Debug.Log("<color=green>timeSecondsWhenTargetWasFound = </color>" + timeSecondsWhenTargetWasFound);

		}

		public void OnTrackingLost()
		{
			timeSecondsWhenTargetWasLost = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
			Debug.Log("<color=blue>timeSecondsWhenTargetWasLost = </color>" + timeSecondsWhenTargetWasLost);

		}

		public bool HasPassedElapsedTime(int elapsedTime)
		{
			Debug.Log("elapsedTime = " + (Math.Max(timeSecondsWhenTargetWasLost, timeSecondsWhenTargetWasFound) - Math.Min(timeSecondsWhenTargetWasLost, timeSecondsWhenTargetWasFound)));

			// The gap is taken as an absolute value, so call order does not matter. For example,
			// found at 100 and lost at 104 give 4, which takes this branch when elapsedTime is 5.
			// Both stamps start at 0, so before any tracking event the gap is 0.
			if (Math.Max(timeSecondsWhenTargetWasLost, timeSecondsWhenTargetWasFound) - Math.Min(timeSecondsWhenTargetWasLost, timeSecondsWhenTargetWasFound) <= elapsedTime)
			{
				// The first short-gap call after the flag is cleared returns true and sets the
				// flag. Later calls return false until the flag is cleared again.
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
				// A gap longer than elapsedTime always returns true and leaves wasTracking
				// unchanged.
				return true;
			}

		}

		public void SetWasTrackingToFalse()
		{
			wasTracking = false;
		}

	}

}
