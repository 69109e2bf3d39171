/*
 * Keeps a process-wide registry of ScreenshotAnimationService objects and shows, queries and hides
 * screenshot images through it. Selecting a cluster shows each service whose Cluster matches,
 * without closing the others. The query and bulk close look only at services reporting IsOpen.
 * OnBeforeSceneChanged clears the registry for the next scene.
 */
using System.Collections.Generic;
using UnityEngine;
using Solmedex.TargetTracking;

namespace Solmedex.iGuide
{
	public class ScreenshotImagesSubController
	{
		public static ScreenshotImagesSubController Instance
		{
			get { return instance; }
		}
		private static ScreenshotImagesSubController instance = new ScreenshotImagesSubController ();

		private List<ScreenshotAnimationService> screenshotAnimationService = new List<ScreenshotAnimationService> ();

		private ScreenshotImagesSubController ()
		{
		}

		public void AddScreenshotAnimationService(ScreenshotAnimationService value)
		{
			screenshotAnimationService.Add (value);
		}

		public void OnClusterSelected(Hotspot cluster)
		{
			foreach (var item in screenshotAnimationService)
			{
				if(item.Cluster == cluster)
				{
					item.ShowScreenshotImage ();
				}
			}
		}

		public void OnBeforeSceneChanged()
		{
			screenshotAnimationService.Clear ();
		}

		/// <summary>
		/// Stops at the first open service. Returns false on an empty registry.
		/// </summary>
		public bool AreAnyScreenshotsOpen()
		{
			foreach (var item in screenshotAnimationService)
			{
				if(item.IsOpen)
				{
					return true;
				}
			}

			return false;
		}

		public void CloseAnyOpenScreenshots()
		{
			foreach (var item in screenshotAnimationService)
			{
				if(item.IsOpen)
				{
					item.HideScreenshotImage ();
				}
			}
		}
	}
}
