/*
 * Keeps a process-wide registry of HotspotAnimationHandler objects and toggles hotspot button
 * images when a hotspot is selected. OnHotspotSelected scans the registry once to find both the
 * handler for the hotspot and the currently open one. It then shows, hides or swaps images.
 * OnBeforeSceneChanged empties the registry so handlers from the outgoing scene are not called
 * afterwards.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Solmedex.iGuide
{
	public class HotspotButtonPresenter
	{
		public static HotspotButtonPresenter Instance
		{
			get { return instance; }
		}
		private static HotspotButtonPresenter instance = new HotspotButtonPresenter ();

		private List<HotspotAnimationHandler> hotspotAnimationHandlers = new List<HotspotAnimationHandler> ();

		private HotspotButtonPresenter ()
		{
		}

		public void AddHotspotAnimationHandler(HotspotAnimationHandler value)
		{
			hotspotAnimationHandlers.Add (value);
		}

		public void OnHotspotSelected(Hotspot hotspot)
		{
			HotspotAnimationHandler currentlyOpenedHotspotButton = null;
			HotspotAnimationHandler hotspotButtonToOpen = null;

			// Both locals start null. CheckHotspotButtonState fills them in during its scan, so
			// they serve only as starting values.
			CheckHotspotButtonState (currentlyOpenedHotspotButton, hotspotButtonToOpen, hotspot);
		}

		public void OnBeforeSceneChanged()
		{
			hotspotAnimationHandlers.Clear ();
		}

		private void CheckHotspotButtonState(HotspotAnimationHandler currentlyOpenedHotspotButton, HotspotAnimationHandler hotspotButtonToOpen, Hotspot hotspot)
		{
			// If several handlers share the id, or several are open, the last one in registration
			// order is kept for each.
			foreach (var item in hotspotAnimationHandlers)
			{
				if(item.HotspotId == hotspot)
				{
					hotspotButtonToOpen = item;
				}
				if (item.IsOpen)
				{
					currentlyOpenedHotspotButton = item;
				}
			}

			// A hotspot with no registered handler is logged as an error and changes nothing.
			if (hotspotButtonToOpen == null)
			{
				Debug.LogError("No matching screenspace label for worldspace hotspot");
				return;
			}
			// Selecting the hotspot that is already open closes it, so a second tap toggles it
			// off.
			if (hotspotButtonToOpen == currentlyOpenedHotspotButton)
			{
				currentlyOpenedHotspotButton.HideHotspotImage();
			}
			else
			{
				// Otherwise the new image opens first and the previously open one, if any, closes.
				// For example, with A open and B selected, B is shown and then A is hidden.
				hotspotButtonToOpen.ShowHotspotImage();

				if (currentlyOpenedHotspotButton != null)
				{
					currentlyOpenedHotspotButton.HideHotspotImage();
				}
			}

		}

		/// <summary>
		/// Only open handlers are touched. This path uses the immediate hide, while
		/// HideAllHotspotButtons uses the animated one.
		/// </summary>
		public void HideAllHotSpotButtonImmediately()
		{
			foreach (var item in hotspotAnimationHandlers)
			{
				if (item.IsOpen)
				{
					item.HideButtonImmediately();
				}
			}
		}

		public void HideAllHotspotButtons()
		{
			foreach (var item in hotspotAnimationHandlers)
			{
				if (item.IsOpen)
				{
					item.HideHotspotImage();
				}
			}
		}

		/// <summary>
		/// Returns true as soon as an open handler with this id is found. Returns false when none
		/// matches or the registry is empty.
		/// </summary>
		public bool IsHotspotButtonOpen(Hotspot hotspot)
		{
			foreach (var item in hotspotAnimationHandlers)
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
