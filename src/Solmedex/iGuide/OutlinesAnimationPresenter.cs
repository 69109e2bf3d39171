/*
 * Keeps a process-wide registry of OutlineAnimationsController objects. It turns on the outlines
 * of every controller whose Cluster matches a selected cluster, and turns off, in reverse order,
 * any controllers that are opened. OnBeforeSceneChanged clears the registry, so controllers must
 * register again in each scene.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Solmedex.iGuide
{
	public class OutlinesAnimationPresenter
	{
		private static OutlinesAnimationPresenter instance = new OutlinesAnimationPresenter();

		public static OutlinesAnimationPresenter Instance
		{
			get { return instance; }
		}

		private List<OutlineAnimationsController> outlineAnimationsControllers = new List<OutlineAnimationsController>();

		private OutlinesAnimationPresenter()
		{
		}

		public void AddOutlineAnimationsController(OutlineAnimationsController value)
		{
			outlineAnimationsControllers.Add(value);
		}

		/// <summary>
		/// Outlines of other controllers are left as they are. Closing them is done separately
		/// through CloseCurrentlyOpenedScreenshotOutlines.
		/// </summary>
		public void OnClusterSelected(Hotspot cluster)
		{
			foreach (var item in outlineAnimationsControllers)
			{
				if(item.Cluster == cluster)
				{
					item.GraduallyTurnOnOutlines();
				}
			}
		}

		public void CloseCurrentlyOpenedScreenshotOutlines()
		{
			foreach (var item in outlineAnimationsControllers)
			{
				if(item.AreOpened)
				{
					item.GraduallyTurnOffAllOutlinesInReverseOrder();
				}
			}
		}

		public void OnBeforeSceneChanged()
		{
			outlineAnimationsControllers.Clear();
		}
	}
}
