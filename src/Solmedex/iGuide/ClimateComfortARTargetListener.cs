/*
 * Switches which touch-screen hotspots are usable in the climate and comfort view, based on the
 * infotainment setting read from NativeBridge. The constructor builds two fixed hotspot lists, and
 * one of them is assigned to the inherited cluster field. The matching Basic or Pro button is then
 * disabled and the other one enabled. Start subscribes to settings changes and applies the current
 * setting once, before the base Start runs. OnDestroy removes the subscription.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Solmedex.iGuide
{
	public class ClimateComfortARTargetListener : ARTargetListener
	{
		[SerializeField] private List<Button> hotspotButtons;
		[SerializeField] private Button touchScreenBasicButton;
		[SerializeField] private Button touchScreenProButton;
		[SerializeField] private Button stowage;

		/// <summary>
		/// Holds the Basic display and climate hotspots. It becomes cluster when the infotainment
		/// is InControlTouchAkaNLI.
		/// </summary>
		private List<Hotspot> hotspotListWithTouchScreenProDisabled;
		/// <summary>
		/// Holds the Pro display, stowage and climate hotspots. It becomes cluster for every other
		/// infotainment value.
		/// </summary>
		private List<Hotspot> hotspotListWithTouchScreenBasicDisabled;

		public ClimateComfortARTargetListener()
		{
			hotspotButtons = new List<Button>();

			hotspotListWithTouchScreenProDisabled = new List<Hotspot>();
			hotspotListWithTouchScreenProDisabled.Add(Hotspot.Hotspot_Touch_Screen_Display_Basic);
			hotspotListWithTouchScreenProDisabled.Add(Hotspot.Hotspot_Climate_And_Comfort);

			hotspotListWithTouchScreenBasicDisabled = new List<Hotspot>();
			hotspotListWithTouchScreenBasicDisabled.Add(Hotspot.Hotspot_Touch_Screen_Display_Pro);
			hotspotListWithTouchScreenBasicDisabled.Add(Hotspot.Hotspot_Stowage);
			hotspotListWithTouchScreenBasicDisabled.Add(Hotspot.Hotspot_Climate_And_Comfort);
		}

		protected override void Start()
		{
			NativeBridge.Instance.AddSettingsChangedHandler (OnSettingsChanged);
			// Called here so the buttons already match the current setting when base.Start runs,
			// without waiting for a change event.
			OnSettingsChanged ();
			base.Start ();
		}

		public void OnDestroy()
		{
			NativeBridge.Instance.RemoveSettingsChangedHandler (OnSettingsChanged);
		}

		public void OnSettingsChanged()
		{
			Debug.Log("Settings changed");
			// Unfortunately the infotainment enum is defined in such a way that nligi = 0 and ngi = 1!
			var infotainment = NativeBridge.Instance.GetInfotainment();

			if (infotainment == Infotainment.InControlTouchAkaNLI)
			{
				cluster = hotspotListWithTouchScreenProDisabled;
				// Resets spline timing for the hotspot whose button is disabled just below.
				// Stowage gets the same treatment two steps later.
				UnityApplicationPresenter.Instance.ResetThisSplineTiming(Hotspot.Hotspot_Touch_Screen_Display_Pro);

				// With state false, the Pro button is disabled and stops receiving raycasts, and
				// the Basic button is enabled.
				DeactivateButton_And_TurnOffRaycastTarget(touchScreenProButton, touchScreenBasicButton, false);

				UnityApplicationPresenter.Instance.ResetThisSplineTiming(Hotspot.Hotspot_Stowage);
				stowage.enabled = false;
				stowage.image.raycastTarget = false;

				Debug.Log("Deactivating Touch Pro assets");
			}
			else
			{
				cluster = hotspotListWithTouchScreenBasicDisabled;
				UnityApplicationPresenter.Instance.ResetThisSplineTiming(Hotspot.Hotspot_Touch_Screen_Display_Basic);

				DeactivateButton_And_TurnOffRaycastTarget(touchScreenBasicButton, touchScreenProButton, false);

				// Stowage is turned back on here because the NLI branch may have turned it off on
				// an earlier settings change.
				stowage.enabled = true;
				stowage.image.raycastTarget = true;

				Debug.Log("Deactivating Touch Basic assets");
			}
			// Reassigned on every call, so the inherited hotspotButton field refers to the
			// serialized button list after any settings change.
			hotspotButton = hotspotButtons;
		}

		/// <summary>
		/// Sets button_1 to state and button_2 to the opposite, for both the Button component and
		/// its image raycast target. For example, state false disables button_1 and enables
		/// button_2.
		/// </summary>
		private void DeactivateButton_And_TurnOffRaycastTarget(Button button_1, Button button_2, bool state)
		{
			button_1.enabled = state;
			button_1.image.raycastTarget = state;

			button_2.enabled = !state;
			button_2.image.raycastTarget = !state;
		}
	}
}
