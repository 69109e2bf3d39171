/*
 * Turns a Hotspot into the three identifiers other code needs for it: the ResourceKey used for
 * translated text through IGuideI18N, the name used to find the feature in the catalogue, and the
 * analytics screen for an overlay. All three are extension methods built on pure switches, with no
 * shared state and no required call order. Each method falls back to a neutral value for unlisted
 * hotspots. Every hotspot that has an overlay screen name has an empty catalogue name.
 */
namespace Solmedex.iGuide {
	public static class HotspotExtension {
		/// <summary>
		/// The mapping is not one to one, because some hotspots share a key. A key therefore cannot
		/// be turned back into a single hotspot.
		/// </summary>
		public static ResourceKey GetResourceKey(this Hotspot hotspot) {
			switch (hotspot) {
				// Key names do not always follow the enum names. For example, Hotspot_Stowage uses
				// hotspot_storage and Hotspot_Electric_Side_Windows uses hotspot_window_controls.
				// Each new hotspot needs its key added here by hand rather than derived from its
				// name.
				case Hotspot.Hotspot_Starting_The_Engine: return ResourceKey.hotspot_starting_the_engine;
				case Hotspot.Hotspot_Electric_Park_Brake: return ResourceKey.hotspot_electric_park_brake;
				case Hotspot.Hotspot_Climate_And_Comfort: return ResourceKey.hotspot_climate_and_comfort;
				case Hotspot.Hotspot_Cruise_Control: return ResourceKey.hotspot_cruise_control;
				case Hotspot.Hotspot_Heated_Steering_Wheel: return ResourceKey.hotspot_heated_steering_wheel;
				case Hotspot.Hotspot_Gear_Selector: return ResourceKey.hotspot_gear_selector;
				case Hotspot.Hotspot_Auto_Stop_Start: return ResourceKey.hotspot_auto_stop_start;
				case Hotspot.Hotspot_Air_Suspension_Control: return ResourceKey.hotspot_air_suspension_control;
				case Hotspot.Hotspot_Dynamic_Stability_Control: return ResourceKey.hotspot_dynamic_stability_control;
				case Hotspot.Hotspot_Automatic_Speed_Limiter: return ResourceKey.hotspot_automatic_speed_limiter;
				case Hotspot.Hotspot_Windows_And_Mirrors: return ResourceKey.hotspot_cluster_windows_and_mirrors;
				case Hotspot.Hotspot_Wipers_And_Washers: return ResourceKey.hotspot_wipers_and_washers;
				case Hotspot.Hotspot_Lighting_Control: return ResourceKey.hotspot_lighting_control;
				case Hotspot.Hotspot_Terrain_Response: return ResourceKey.hotspot_terrain_response;
				case Hotspot.Hotspot_Hill_Descent_Control: return ResourceKey.hotspot_hill_descent_control;
				case Hotspot.Hotspot_Low_Range_Transmission: return ResourceKey.hostpot_low_range_transmission;
				case Hotspot.Hotspot_Stowage: return ResourceKey.hotspot_storage;
				case Hotspot.Hotspot_Sos_Emergency_Call: return ResourceKey.hotspot_sos_emergency_call;
				case Hotspot.Hotspot_Electric_Windows: return ResourceKey.hotspot_sunroot_and_blind;
				case Hotspot.Hotspot_Touch_Screen_Display_Basic: return ResourceKey.hotspot_touch_screen_display;
				case Hotspot.Hotspot_Media_Controls: return ResourceKey.hotspot_media_controls;
				case Hotspot.Hotspot_Phone_Controls: return ResourceKey.hotspot_phone_controls;
				case Hotspot.Hotspot_Optimised_Assistance_Call: return ResourceKey.hotspot_optimised_assistance_call;
				case Hotspot.Hotspot_Door_Locks_And_Handles: return ResourceKey.hotspot_door_locks_and_handles;
				case Hotspot.Hotspot_Seat_Position_Memory: return ResourceKey.hotspot_seat_position_memory;
				case Hotspot.Hotspot_Child_Safety_Locks: return ResourceKey.hotspot_child_safety_locks;
				case Hotspot.Hotspot_Door_Mirrors: return ResourceKey.hotspot_door_mirrors;
				case Hotspot.Hotspot_Cluster_Media_Control: return ResourceKey.hotspot_cluster_media_control;
				case Hotspot.Hotspot_Cluster_Seat_Position_Memory: return ResourceKey.hotspot_cluster_seat_position_memory;
				// Same key as Hotspot_Windows_And_Mirrors above, so both hotspots show the same
				// text.
				case Hotspot.Hotspot_Cluster_Windows_And_Mirrors: return ResourceKey.hotspot_cluster_windows_and_mirrors;
				case Hotspot.Hotspot_Cluster_Centre_Console: return ResourceKey.hotspot_cluster_centre_console;
				case Hotspot.Hotspot_Cluster_Cruise_Control: return ResourceKey.hotspot_cluster_cruise_control;
				case Hotspot.Hotspot_Cluster_Overhead_Console: return ResourceKey.hotspot_cluster_overhead_console;
				case Hotspot.Hotspot_Interior_Lights: return ResourceKey.hotspot_interior_lights;
				case Hotspot.Hotspot_Electric_Side_Windows: return ResourceKey.hotspot_window_controls;
				case Hotspot.Hotspot_Touch_Screen_Display_Pro_Media: return ResourceKey.hotspot_touch_screen_display_pro_media;
				case Hotspot.Hotspot_Touch_Screen_Display_Pro_Climate_And_Comfort: return ResourceKey.hotspot_touch_screen_display_pro_climate_and_comfort;
				case Hotspot.Hotspot_Touch_Screen_Display_Pro_Navigation: return ResourceKey.hotspot_touch_screen_display_pro_navigation;
				case Hotspot.Hotspot_Touch_Screen_Display_Pro_Phone: return ResourceKey.hotspot_touch_screen_display_pro_phone;
				case Hotspot.Hotspot_Touch_Screen_Display_Basic_Media: return ResourceKey.hotspot_touch_screen_display_basic_media;
				case Hotspot.Hotspot_Touch_Screen_Display_Basic_Climate_And_Comfort: return ResourceKey.hotspot_touch_screen_display_basic_climate_and_comfort;
				case Hotspot.Hotspot_Touch_Screen_Display_Basic_Navigation: return ResourceKey.hotspot_touch_screen_display_basic_navigation;
				case Hotspot.Hotspot_Touch_Screen_Display_Basic_Phone: return ResourceKey.hotspot_touch_screen_display_basic_phone;
				case Hotspot.Hotspot_Voice_Control: return ResourceKey.hotspot_voice_control;
				// Shares hotspot_touch_screen_display with Hotspot_Touch_Screen_Display_Basic. The
				// two displays differ only in their sub-screen keys above.
				case Hotspot.Hotspot_Touch_Screen_Display_Pro: return ResourceKey.hotspot_touch_screen_display;
				case Hotspot.Hotspot_Cluster_Media_Control_And_Wipers: return ResourceKey.hotspot_cluster_media_control_and_wipers;
				case Hotspot.Hotspot_Cluster_Cruise_Control_And_Lights: return ResourceKey.hotspot_cluster_cruise_control_and_lights;
				// Any hotspot without a case here falls back to app_name, so it shows the app name
				// instead of failing.
				default: return ResourceKey.app_name;
			}
		}

		/// <summary>
		/// Returns the catalogue lookup name. The cluster hotspots, the two touch-screen overview
		/// hotspots, Hotspot_Windows_And_Mirrors and any unlisted hotspot return an empty string,
		/// so empty means no catalogue entry.
		/// </summary>
		public static string GetDatabaseName(this Hotspot hotspot) {
			switch (hotspot) {
				case Hotspot.Hotspot_Air_Suspension_Control: return "Air Suspension Control";
				case Hotspot.Hotspot_Auto_Stop_Start: return "Auto Stop/Start";
				case Hotspot.Hotspot_Automatic_Speed_Limiter: return "Automatic Speed Limiter";
				case Hotspot.Hotspot_Child_Safety_Locks: return "Child Safety Locks";
				// The VR. and TouchScreen. prefixes keep the two Climate and Comfort entries
				// apart. Without them both would resolve to the same name.
				case Hotspot.Hotspot_Climate_And_Comfort: return "VR.Climate and Comfort";
				case Hotspot.Hotspot_Cruise_Control: return "Cruise Control";
				case Hotspot.Hotspot_Door_Locks_And_Handles: return "Door Locks And Handles";
				case Hotspot.Hotspot_Door_Mirrors: return "Door Mirrors";
				case Hotspot.Hotspot_Dynamic_Stability_Control: return "Dynamic Stability Control";
				case Hotspot.Hotspot_Electric_Park_Brake: return "Electric Park Brake";
				case Hotspot.Hotspot_Gear_Selector: return "Gear Selector";
				case Hotspot.Hotspot_Heated_Steering_Wheel: return "Heated Steering Wheel";
				case Hotspot.Hotspot_Hill_Descent_Control: return "Hill Descent Control";
				case Hotspot.Hotspot_Interior_Lights: return "Interior Lights";
				case Hotspot.Hotspot_Lighting_Control: return "Lighting Control";
				case Hotspot.Hotspot_Low_Range_Transmission: return "Low Range Transmission";
				case Hotspot.Hotspot_Media_Controls: return "Media Controls";
				case Hotspot.Hotspot_Optimised_Assistance_Call: return "Optimised Assistance Call";
				case Hotspot.Hotspot_Phone_Controls: return "Phone Controls";
				case Hotspot.Hotspot_Seat_Position_Memory: return "Seat Position Memory";
				case Hotspot.Hotspot_Sos_Emergency_Call: return "Sos Emergency Call";
				case Hotspot.Hotspot_Starting_The_Engine: return "Starting the Engine";
				// The catalogue name is Storage for the member Hotspot_Stowage, and lookups depend
				// on this exact string.
				case Hotspot.Hotspot_Stowage: return "Storage";
				case Hotspot.Hotspot_Electric_Windows: return "Sunroof and Blind";
				case Hotspot.Hotspot_Terrain_Response: return "Terrain Response";
				case Hotspot.Hotspot_Voice_Control: return "Voice Control";
				case Hotspot.Hotspot_Electric_Side_Windows: return "Window Controls";
				case Hotspot.Hotspot_Wipers_And_Washers: return "Wipers and Washers";
				// Pro and Basic sub-screens return identical names (Media, Phone, Navigation,
				// TouchScreen.Climate and Comfort), so a lookup by name cannot tell the two
				// displays apart.
				case Hotspot.Hotspot_Touch_Screen_Display_Pro_Media: return "Media";
				case Hotspot.Hotspot_Touch_Screen_Display_Pro_Climate_And_Comfort: return "TouchScreen.Climate and Comfort";
				case Hotspot.Hotspot_Touch_Screen_Display_Pro_Phone: return "Phone";
				case Hotspot.Hotspot_Touch_Screen_Display_Pro_Navigation: return "Navigation";
				case Hotspot.Hotspot_Touch_Screen_Display_Basic_Media: return "Media";
				case Hotspot.Hotspot_Touch_Screen_Display_Basic_Climate_And_Comfort: return "TouchScreen.Climate and Comfort";
				case Hotspot.Hotspot_Touch_Screen_Display_Basic_Phone: return "Phone";
				case Hotspot.Hotspot_Touch_Screen_Display_Basic_Navigation: return "Navigation";
				// From here down every case returns the same empty string as the default.
				case Hotspot.Hotspot_Cluster_Media_Control: return string.Empty;
				case Hotspot.Hotspot_Cluster_Seat_Position_Memory: return string.Empty;
				case Hotspot.Hotspot_Cluster_Windows_And_Mirrors: return string.Empty;
				case Hotspot.Hotspot_Cluster_Cruise_Control: return string.Empty;
				case Hotspot.Hotspot_Cluster_Overhead_Console: return string.Empty;
				case Hotspot.Hotspot_Cluster_Centre_Console: return string.Empty;
				case Hotspot.Hotspot_Windows_And_Mirrors: return string.Empty;
				case Hotspot.Hotspot_Touch_Screen_Display_Basic: return string.Empty;
				case Hotspot.Hotspot_Touch_Screen_Display_Pro: return string.Empty;
				case Hotspot.Hotspot_Cluster_Media_Control_And_Wipers: return string.Empty;
				case Hotspot.Hotspot_Cluster_Cruise_Control_And_Lights: return string.Empty;
				default: return string.Empty;
			}
		}

		/// <summary>
		/// Only six cluster hotspots and the two touch-screen overview hotspots report an overlay
		/// screen. All others report Unknown, including Hotspot_Windows_And_Mirrors and the two
		/// combined cluster hotspots.
		/// </summary>
		public static AnalyticsScreenName GetOverlayScreenName(this Hotspot hotspot) {
			switch (hotspot) {
				case Hotspot.Hotspot_Cluster_Media_Control: return AnalyticsScreenName.Media_Controls_Overlay;
				case Hotspot.Hotspot_Cluster_Seat_Position_Memory: return AnalyticsScreenName.Seat_Position_Memory;
				case Hotspot.Hotspot_Cluster_Windows_And_Mirrors: return AnalyticsScreenName.Windows_and_Mirrors_Overlay;
				case Hotspot.Hotspot_Cluster_Cruise_Control: return AnalyticsScreenName.Cruise_Control_Overlay;
				case Hotspot.Hotspot_Cluster_Overhead_Console: return AnalyticsScreenName.Overhead_Console_Overlay;
				case Hotspot.Hotspot_Cluster_Centre_Console: return AnalyticsScreenName.Centre_Console_Overlay;
				// Basic and Pro report the same screen, so analytics cannot tell which display was
				// opened.
				case Hotspot.Hotspot_Touch_Screen_Display_Basic: return AnalyticsScreenName.Touch_Screen_Display_Overlay;
				case Hotspot.Hotspot_Touch_Screen_Display_Pro: return AnalyticsScreenName.Touch_Screen_Display_Overlay;
				default: return AnalyticsScreenName.Unknown;
			}
		}
	}
}
