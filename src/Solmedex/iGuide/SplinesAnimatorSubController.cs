/*
 * Keeps a process-wide registry of SplineAnimationService objects and passes spline commands to
 * those whose Hotspot matches. The commands are animated drawing, showing without animation, and
 * resetting timing for one hotspot or for all. OnBeforeSceneChanged clears the registry so
 * services of the outgoing scene receive no later commands.
 */
using System.Collections.Generic;
using UnityEngine;
using Solmedex.TargetTracking;

namespace Solmedex.iGuide
{
	public class SplinesAnimatorSubController
	{
		public static SplinesAnimatorSubController Instance
		{
			get { return instance; }
		}
		private static SplinesAnimatorSubController instance = new SplinesAnimatorSubController();

		private List<SplineAnimationService> splineAnimationService = new List<SplineAnimationService>();

		private SplinesAnimatorSubController()
		{
		}

		public void AddSplineAnimationService(SplineAnimationService value)
		{
			splineAnimationService.Add(value);
		}

		public void OnBeforeSceneChanged()
		{
			splineAnimationService.Clear();
		}

		public void DrawSplines(Hotspot hotspot)
		{
			foreach (var item in splineAnimationService)
			{
				if (item.Hotspot == hotspot)
				{
					item.StartSplineAnimation();
				}
			}
		}

		public void ShowSplinesWithoutDrawing(Hotspot hotspot)
		{
			foreach (var item in splineAnimationService)
			{
				if (item.Hotspot == hotspot)
				{
					item.ShowSplinesWithoutAnimation();
				}
			}
		}

		public void ResetAllSplineTiming()
		{
			foreach (var item in splineAnimationService)
			{
				item.ResetSplineTiming();
			}
		}

		/// <summary>
		/// Resets timing only for services of this hotspot, whereas ResetAllSplineTiming resets
		/// every registered service.
		/// </summary>
		public void ResetThisSplineTiming(Hotspot hotspot)
		{
			foreach (var item in splineAnimationService)
			{
				if (item.Hotspot == hotspot)
				{
					item.ResetSplineTiming();
				}
			}
		}
	}
}
