/*
 * Keeps a process-wide registry of HotspotLabelAnimationService objects and toggles labels on
 * selection. Picking a hotspot opens its label and closes the label found open, or closes it if it
 * was already the open one. The class also offers animated or immediate bulk close, a refresh of
 * every label's parameters, and an open-state query. OnBeforeSceneChanged empties the registry, so
 * labels of a new scene must register again.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Solmedex.iGuide
{
	public class HotspotLabelPresenter
	{
		public static HotspotLabelPresenter Instance
		{
			get { return instance; }
		}
		private static HotspotLabelPresenter instance = new HotspotLabelPresenter ();

		private List<HotspotLabelAnimationService> hotspotLabelServices = new List<HotspotLabelAnimationService> ();

		private HotspotLabelPresenter ()
		{
		}

		public void AddHotspotLabelAnimationService(HotspotLabelAnimationService value)
		{
			hotspotLabelServices.Add (value);
		}

		public void OnHotspotLabelSelected(Hotspot hotspot)
		{
			HotspotLabelAnimationService currentlyOpenedHotspotLabel = null;
			HotspotLabelAnimationService hotspotLabelToOpen = null;

			// The null locals are only starting values. CheckHotspotLabelState fills them during
			// its scan.
			CheckHotspotLabelState (currentlyOpenedHotspotLabel, hotspotLabelToOpen, hotspot);
		}

		public void OnBeforeSceneChanged()
		{
			hotspotLabelServices.Clear ();
		}

		private void CheckHotspotLabelState(HotspotLabelAnimationService currentlyOpenedHotspotLabel, HotspotLabelAnimationService hotspotLabelToOpen, Hotspot hotspot)
		{
			// A single pass finds both the label to open and the open label. When several match,
			// the last registered one wins.
			foreach (var item in hotspotLabelServices)
			{
				if(item.HotspotId == hotspot)
				{
					hotspotLabelToOpen = item;
				}
				if (item.IsOpen)
				{
					currentlyOpenedHotspotLabel = item;
				}
			}

			// A hotspot with no registered label is logged as an error and changes nothing.
			if (hotspotLabelToOpen == null)
			{
				Debug.LogError("No matching screenspace label for worldspace hotspot");
				return;
			}
			// Re-selecting the open label closes it instead of reopening it.
			if (hotspotLabelToOpen == currentlyOpenedHotspotLabel)
			{
				currentlyOpenedHotspotLabel.HideHotspotLabel();
			}
			else
			{
				// Opens the new label before closing the old one. For example, with label A open
				// and B selected, B is shown and then A is hidden.
				hotspotLabelToOpen.ShowHotspotLabel();

				if (currentlyOpenedHotspotLabel != null)
				{
					currentlyOpenedHotspotLabel.HideHotspotLabel();
				}
			}
		}

		public void CloseAllLabelsImmediately()
		{
			foreach (var item in hotspotLabelServices)
			{
				if (item.IsOpen)
				{
					item.HideHotspotLabelImmediately();
				}
			}
		}

		public void CloseAllLabels()
		{
			foreach (var item in hotspotLabelServices)
			{
				if (item.IsOpen)
				{
					item.HideHotspotLabel ();
				}
			}
		}

		/// <summary>
		/// Asks every registered label, open or not, to re-read its parameters. The log message
		/// ties this to Unity resuming after a pause.
		/// </summary>
		public void GetAllLabelParameters()
		{
			Debug.Log ("Reloading all label parameters because Unity was previously paused");
			foreach (var item in hotspotLabelServices)
			{
				item.GetLabelParameters ();
			}
		}

		/// <summary>
		/// Returns true at the first open label with this id. Returns false when none matches or
		/// the registry is empty.
		/// </summary>
		public bool IsHotspotOpen(Hotspot hotspot)
		{
			foreach (var item in hotspotLabelServices)
			{
				if(item.HotspotId == hotspot)
				{
					if(item.IsOpen)
					{
						return true;
					}
				}
			}
			return false;
		}
	}
}
