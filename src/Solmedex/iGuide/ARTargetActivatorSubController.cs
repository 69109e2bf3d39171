/*
 * Keeps a process-wide registry of ARTargetActivatorViewer objects and deactivates the viewers
 * whose ARTargetType matches a given ARTarget. Viewers join through AddARTargetActivatorViewer.
 * After ClearARTargetActivatorList, nothing is deactivated until viewers register again.
 */
using System.Collections.Generic;
using UnityEngine;
using Vuforia;
using Solmedex.TargetTracking;

namespace Solmedex.iGuide
{
	public class ARTargetActivatorSubController
	{
		private static ARTargetActivatorSubController instance = new ARTargetActivatorSubController ();
		public static ARTargetActivatorSubController Instance
		{
			get { return instance; }
		}

		private List<ARTargetActivatorViewer> arTargetActivatorViewers = new List<ARTargetActivatorViewer>();

		private ARTargetActivatorSubController()
		{
		}

		public void AddARTargetActivatorViewer(ARTargetActivatorViewer value)
		{
			arTargetActivatorViewers.Add (value);
		}

		public void ClearARTargetActivatorList()
		{
			arTargetActivatorViewers.Clear ();
		}

		/// <summary>
		/// Every registered viewer for this target is deactivated, not just the first. A viewer
		/// added twice is deactivated twice.
		/// </summary>
		public void DeactivateThisTarget(ARTarget arTarget)
		{
			foreach (var item in arTargetActivatorViewers)
			{
				if (item.ARTargetType == arTarget)
				{
					item.DeactivateThisTarget ();
				}
			}
		}
	}
}
