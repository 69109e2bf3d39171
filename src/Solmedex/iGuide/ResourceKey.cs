/*
 * Defines a closed set of string keys for localised text, each a static instance of a class that
 * cannot be built from outside. Callers pass a key wherever a string is expected through the
 * implicit conversion, which returns the name given at construction. In every declaration here
 * that name is the same text as the field name, so a key's string matches its identifier. The
 * instances are created once, in declaration order, when the class is first used, and no further
 * instances can appear.
 */
using UnityEngine;

namespace Solmedex.iGuide
{
	/// <summary>
	/// Sealed with a private constructor, so these static fields are the only values the type can
	/// hold; without an Equals override, two keys compare equal only when they are the same field.
	/// </summary>
	public sealed class ResourceKey
	{
		/// <summary>
		/// Declaration order carries no meaning: each key is resolved by its name string, so new
		/// keys can be appended anywhere without shifting the others.
		/// </summary>
		public static readonly ResourceKey app_name = new ResourceKey ("app_name");
		/// <summary>
		/// Download dialog keys come in title and message pairs; both halves of a pair share a
		/// prefix and differ only in the suffix.
		/// </summary>
		public static readonly ResourceKey dialog_download_available_title = new ResourceKey ("dialog_download_available_title");
		public static readonly ResourceKey dialog_download_available_message = new ResourceKey ("dialog_download_available_message");
		public static readonly ResourceKey dialog_download_complete_title = new ResourceKey ("dialog_download_complete_title");
		public static readonly ResourceKey dialog_download_complete_message = new ResourceKey ("dialog_download_complete_message");
		public static readonly ResourceKey dialog_download_warning_title = new ResourceKey ("dialog_download_warning_title");
		public static readonly ResourceKey dialog_download_warning_message = new ResourceKey ("dialog_download_warning_message");
		public static readonly ResourceKey dialog_yes = new ResourceKey ("dialog_yes");
		public static readonly ResourceKey dialog_no = new ResourceKey ("dialog_no");
		public static readonly ResourceKey dialog_ok = new ResourceKey ("dialog_ok");
		public static readonly ResourceKey dialog_applying_title = new ResourceKey ("dialog_applying_title");
		public static readonly ResourceKey dialog_applying_message = new ResourceKey ("dialog_applying_message");
		public static readonly ResourceKey dialog_error_title = new ResourceKey ("dialog_error_title");
		/// <summary>
		/// Navigation keys are distinct from the page title keys further down, so a menu label and
		/// a page heading can carry different text.
		/// </summary>
		public static readonly ResourceKey navigation_home = new ResourceKey ("navigation_home");
		public static readonly ResourceKey navigation_owners_manual = new ResourceKey ("navigation_owners_manual");
		public static readonly ResourceKey navigation_visual_search = new ResourceKey ("navigation_visual_search");
		public static readonly ResourceKey navigation_faqs = new ResourceKey ("navigation_faqs");
		public static readonly ResourceKey navigation_warning_lights = new ResourceKey ("navigation_warning_lights");
		public static readonly ResourceKey navigation_find_a_retailer = new ResourceKey ("navigation_find_a_retailer");
		public static readonly ResourceKey navigation_about_solnonor_discovery = new ResourceKey ("navigation_about_solnonor_discovery");
		public static readonly ResourceKey navigation_settings = new ResourceKey ("navigation_settings");
		public static readonly ResourceKey navigation_information = new ResourceKey ("navigation_information");
		/// <summary>
		/// Page keys follow the pattern page, then the page name, then the element on that page.
		/// </summary>
		public static readonly ResourceKey page_home_title = new ResourceKey ("page_home_title");
		public static readonly ResourceKey page_settings_title = new ResourceKey ("page_settings_title");
		public static readonly ResourceKey page_settings_option_market = new ResourceKey ("page_settings_option_market");
		public static readonly ResourceKey page_settings_option_model = new ResourceKey ("page_settings_option_model");
		public static readonly ResourceKey page_settings_option_infotainment = new ResourceKey ("page_settings_option_infotainment");
		public static readonly ResourceKey page_settings_market_uk = new ResourceKey ("page_settings_market_uk");
		public static readonly ResourceKey page_settings_market_us = new ResourceKey ("page_settings_market_us");
		public static readonly ResourceKey page_settings_market_de = new ResourceKey ("page_settings_market_de");
		public static readonly ResourceKey page_settings_market_zh = new ResourceKey ("page_settings_market_zh");
		public static readonly ResourceKey page_settings_market_mena_uk = new ResourceKey ("page_settings_market_mena_uk");
		public static readonly ResourceKey page_settings_market_mena_ar = new ResourceKey ("page_settings_market_mena_ar");
		public static readonly ResourceKey page_settings_model_s = new ResourceKey ("page_settings_model_s");
		public static readonly ResourceKey page_settings_model_se = new ResourceKey ("page_settings_model_se");
		public static readonly ResourceKey page_settings_model_hse = new ResourceKey ("page_settings_model_hse");
		public static readonly ResourceKey page_settings_model_hse_luxury = new ResourceKey ("page_settings_model_hse_luxury");
		public static readonly ResourceKey page_settings_model_dynamic = new ResourceKey ("page_settings_model_dynamic");
		public static readonly ResourceKey page_settings_infotainment_ictp = new ResourceKey ("page_settings_infotainment_ictp");
		public static readonly ResourceKey page_settings_infotainment_ict = new ResourceKey ("page_settings_infotainment_ict");
		public static readonly ResourceKey page_howtouse_iguide_title = new ResourceKey ("page_howtouse_iguide_title");
		/// <summary>
		/// Page 5 is declared before pages 1 to 4; the order of these fields affects nothing, since
		/// each is looked up by its own name.
		/// </summary>
		public static readonly ResourceKey page_howtouse_iguide_page_5 = new ResourceKey ("page_howtouse_iguide_page_5");
		public static readonly ResourceKey page_howtouse_iguide_page_1 = new ResourceKey ("page_howtouse_iguide_page_1");
		public static readonly ResourceKey page_howtouse_iguide_page_2 = new ResourceKey ("page_howtouse_iguide_page_2");
		public static readonly ResourceKey page_howtouse_iguide_page_3 = new ResourceKey ("page_howtouse_iguide_page_3");
		public static readonly ResourceKey page_howtouse_iguide_page_4 = new ResourceKey ("page_howtouse_iguide_page_4");
		public static readonly ResourceKey page_ownersmanual_title = new ResourceKey ("page_ownersmanual_title");
		public static readonly ResourceKey page_howtouse_visualsearch_title = new ResourceKey ("page_howtouse_visualsearch_title");
		public static readonly ResourceKey page_howtouse_visualsearch_page_2 = new ResourceKey ("page_howtouse_visualsearch_page_2");
		public static readonly ResourceKey page_howtouse_visualsearch_page_3_title = new ResourceKey ("page_howtouse_visualsearch_page_3_title");
		public static readonly ResourceKey page_visualsearch_title = new ResourceKey ("page_visualsearch_title");
		/// <summary>
		/// Hotspot keys name the labels for car features; more of them are declared further down,
		/// after the download error keys.
		/// </summary>
		public static readonly ResourceKey hotspot_cruise_control = new ResourceKey ("hotspot_cruise_control");
		public static readonly ResourceKey hotspot_gear_selector = new ResourceKey ("hotspot_gear_selector");
		public static readonly ResourceKey hotspot_terrain_response = new ResourceKey ("hotspot_terrain_response");
		public static readonly ResourceKey hotspot_hill_descent_control = new ResourceKey ("hotspot_hill_descent_control");
		public static readonly ResourceKey page_imagesearch_title = new ResourceKey ("page_imagesearch_title");
		public static readonly ResourceKey page_imagesearch_look = new ResourceKey ("page_imagesearch_look");
		public static readonly ResourceKey page_imagesearch_zoom = new ResourceKey ("page_imagesearch_zoom");
		public static readonly ResourceKey page_imagesearch_select = new ResourceKey ("page_imagesearch_select");
		public static readonly ResourceKey page_faqs_title = new ResourceKey ("page_faqs_title");
		public static readonly ResourceKey page_search_title = new ResourceKey ("page_search_title");
		public static readonly ResourceKey page_search_placeholder = new ResourceKey ("page_search_placeholder");
		public static readonly ResourceKey page_search_top_searches = new ResourceKey ("page_search_top_searches");
		public static readonly ResourceKey page_search_search_results = new ResourceKey ("page_search_search_results");
		public static readonly ResourceKey page_warninglights_title = new ResourceKey ("page_warninglights_title");
		public static readonly ResourceKey page_warninglights_adblue = new ResourceKey ("page_warninglights_adblue");
		public static readonly ResourceKey page_warninglights_red = new ResourceKey ("page_warninglights_red");
		public static readonly ResourceKey page_warninglights_amber = new ResourceKey ("page_warninglights_amber");
		public static readonly ResourceKey page_warninglights_blue = new ResourceKey ("page_warninglights_blue");
		public static readonly ResourceKey page_warninglights_green = new ResourceKey ("page_warninglights_green");
		/// <summary>
		/// Download error dialogs again come as title and message pairs, paired with the retry and
		/// cancel button keys that follow.
		/// </summary>
		public static readonly ResourceKey dialog_download_exception_unreachable_title = new ResourceKey ("dialog_download_exception_unreachable_title");
		public static readonly ResourceKey dialog_download_exception_unreachable_message = new ResourceKey ("dialog_download_exception_unreachable_message");
		public static readonly ResourceKey dialog_download_malformed_response_title = new ResourceKey ("dialog_download_malformed_response_title");
		public static readonly ResourceKey dialog_download_malformed_response_message = new ResourceKey ("dialog_download_malformed_response_message");
		public static readonly ResourceKey dialog_download_io_error_title = new ResourceKey ("dialog_download_io_error_title");
		public static readonly ResourceKey dialog_download_io_error_message = new ResourceKey ("dialog_download_io_error_message");
		public static readonly ResourceKey dialog_download_in_progress_title = new ResourceKey ("dialog_download_in_progress_title");
		public static readonly ResourceKey dialog_download_in_progress_message = new ResourceKey ("dialog_download_in_progress_message");
		public static readonly ResourceKey dialog_retry = new ResourceKey ("dialog_retry");
		public static readonly ResourceKey dialog_cancel = new ResourceKey ("dialog_cancel");
		/// <summary>
		/// Lone keys added after the grouped sections; their place in the list does not affect how
		/// they resolve.
		/// </summary>
		public static readonly ResourceKey page_settings_market_mena = new ResourceKey ("page_settings_market_mena");
		public static readonly ResourceKey page_settings_selected = new ResourceKey ("page_settings_selected");
		public static readonly ResourceKey page_information_title = new ResourceKey ("page_information_title");
		public static readonly ResourceKey page_search_search_hint = new ResourceKey ("page_search_search_hint");
		public static readonly ResourceKey page_howtouse_visualsearch_page_1 = new ResourceKey ("page_howtouse_visualsearch_page_1");
		public static readonly ResourceKey page_howtouse_visualsearch_page_3 = new ResourceKey ("page_howtouse_visualsearch_page_3");
		public static readonly ResourceKey page_visualsearch_image_search = new ResourceKey ("page_visualsearch_image_search");
		public static readonly ResourceKey dialog_downlaoding = new ResourceKey ("dialog_downlaoding");
		/// <summary>
		/// A second run of hotspot keys; each field name is the exact lookup string, spelling
		/// included, so a rename must change both parts together.
		/// </summary>
		public static readonly ResourceKey hotspot_air_suspension_control = new ResourceKey ("hotspot_air_suspension_control");
		public static readonly ResourceKey hotspot_auto_stop_start = new ResourceKey ("hotspot_auto_stop_start");
		public static readonly ResourceKey hotspot_automatic_speed_limiter = new ResourceKey ("hotspot_automatic_speed_limiter");
		public static readonly ResourceKey hotspot_child_safety_locks = new ResourceKey ("hotspot_child_safety_locks");
		public static readonly ResourceKey hotspot_climate_and_comfort = new ResourceKey ("hotspot_climate_and_comfort");
		public static readonly ResourceKey hotspot_door_locks_and_handles = new ResourceKey ("hotspot_door_locks_and_handles");
		public static readonly ResourceKey hotspot_door_mirrors = new ResourceKey ("hotspot_door_mirrors");
		public static readonly ResourceKey hotspot_dynamic_stability_control = new ResourceKey ("hotspot_dynamic_stability_control");
		public static readonly ResourceKey hotspot_electric_park_brake = new ResourceKey ("hotspot_electric_park_brake");
		public static readonly ResourceKey hotspot_heated_steering_wheel = new ResourceKey ("hotspot_heated_steering_wheel");
		public static readonly ResourceKey hotspot_interior_lights = new ResourceKey ("hotspot_interior_lights");
		public static readonly ResourceKey hotspot_lighting_control = new ResourceKey ("hotspot_lighting_control");
		public static readonly ResourceKey hostpot_low_range_transmission = new ResourceKey ("hostpot_low_range_transmission");
		public static readonly ResourceKey hotspot_media_controls = new ResourceKey ("hotspot_media_controls");
		public static readonly ResourceKey hotspot_optimised_assistance_call = new ResourceKey ("hotspot_optimised_assistance_call");
		public static readonly ResourceKey hotspot_phone_controls = new ResourceKey ("hotspot_phone_controls");
		public static readonly ResourceKey hotspot_seat_position_memory = new ResourceKey ("hotspot_seat_position_memory");
		public static readonly ResourceKey hotspot_sos_emergency_call = new ResourceKey ("hotspot_sos_emergency_call");
		public static readonly ResourceKey hotspot_starting_the_engine = new ResourceKey ("hotspot_starting_the_engine");
		public static readonly ResourceKey hotspot_storage = new ResourceKey ("hotspot_storage");
		public static readonly ResourceKey hotspot_sunroot_and_blind = new ResourceKey ("hotspot_sunroot_and_blind");
		public static readonly ResourceKey hotspot_voice_control = new ResourceKey ("hotspot_voice_control");
		public static readonly ResourceKey hotspot_window_controls = new ResourceKey ("hotspot_window_controls");
		public static readonly ResourceKey hotspot_wipers_and_washers = new ResourceKey ("hotspot_wipers_and_washers");
		/// <summary>
		/// Cluster keys cover grouped hotspots, alongside the single-feature keys above.
		/// </summary>
		public static readonly ResourceKey hotspot_cluster_centre_console = new ResourceKey ("hotspot_cluster_centre_console");
		public static readonly ResourceKey hotspot_cluster_media_control = new ResourceKey ("hotspot_cluster_media_control");
		public static readonly ResourceKey hotspot_cluster_cruise_control = new ResourceKey ("hotspot_cluster_cruise_control");
		public static readonly ResourceKey hotspot_cluster_overhead_console = new ResourceKey ("hotspot_cluster_overhead_console");
		public static readonly ResourceKey hotspot_cluster_seat_position_memory = new ResourceKey ("hotspot_cluster_seat_position_memory");
		public static readonly ResourceKey hotspot_cluster_windows_and_mirrors = new ResourceKey ("hotspot_cluster_windows_and_mirrors");
		/// <summary>
		/// The pro and basic variants of the display hotspot differ only in the prefix before the
		/// screen section name.
		/// </summary>
		public static readonly ResourceKey hotspot_touch_screen_display = new ResourceKey ("hotspot_touch_screen_display");
		public static readonly ResourceKey hotspot_touch_screen_display_pro_media = new ResourceKey ("hotspot_touch_screen_display_pro_media");
		public static readonly ResourceKey hotspot_touch_screen_display_pro_climate_and_comfort = new ResourceKey ("hotspot_touch_screen_display_pro_climate_and_comfort");
		public static readonly ResourceKey hotspot_touch_screen_display_pro_phone = new ResourceKey ("hotspot_touch_screen_display_pro_phone");
		public static readonly ResourceKey hotspot_touch_screen_display_pro_navigation = new ResourceKey ("hotspot_touch_screen_display_pro_navigation");
		public static readonly ResourceKey hotspot_touch_screen_display_basic_media = new ResourceKey ("hotspot_touch_screen_display_basic_media");
		public static readonly ResourceKey hotspot_touch_screen_display_basic_climate_and_comfort = new ResourceKey ("hotspot_touch_screen_display_basic_climate_and_comfort");
		public static readonly ResourceKey hotspot_touch_screen_display_basic_phone = new ResourceKey ("hotspot_touch_screen_display_basic_phone");
		public static readonly ResourceKey hotspot_touch_screen_display_basic_navigation = new ResourceKey ("hotspot_touch_screen_display_basic_navigation");
		public static readonly ResourceKey dialog_downloading_title = new ResourceKey ("dialog_downloading_title");
		public static readonly ResourceKey dialog_downloading_please_wait = new ResourceKey ("dialog_downloading_please_wait");
		public static readonly ResourceKey dialog_download_database_contents_error_title = new ResourceKey ("dialog_download_database_contents_error_title");
		public static readonly ResourceKey dialog_download_database_contents_error_message = new ResourceKey ("dialog_download_database_contents_error_message");
		public static readonly ResourceKey ios_camera_permission_required_for = new ResourceKey ("ios_camera_permission_required_for");
		public static readonly ResourceKey page_howtouse_visualsearch_page_1B = new ResourceKey ("page_howtouse_visualsearch_page_1B");
		public static readonly ResourceKey page_visualsearch_align_outline_text = new ResourceKey ("page_visualsearch_align_outline_text");
		/// <summary>
		/// Interior option keys sit apart from the model and infotainment settings keys declared
		/// earlier.
		/// </summary>
		public static readonly ResourceKey page_settings_option_interior = new ResourceKey ("page_settings_option_interior");
		public static readonly ResourceKey page_settings_interior_ebony_ebony = new ResourceKey ("page_settings_interior_ebony_ebony");
		public static readonly ResourceKey page_settings_interior_acorn_ebony = new ResourceKey ("page_settings_interior_acorn_ebony");
		public static readonly ResourceKey page_settings_interior_vintage_tan_ebony = new ResourceKey ("page_settings_interior_vintage_tan_ebony");
		public static readonly ResourceKey page_settings_interior_nimbus_expresso = new ResourceKey ("page_settings_interior_nimbus_expresso");
		public static readonly ResourceKey page_settings_interior_glacier_ebony = new ResourceKey ("page_settings_interior_glacier_ebony");
		public static readonly ResourceKey developed_by = new ResourceKey ("developed_by");
		public static readonly ResourceKey hotspot_cluster_media_control_and_wipers = new ResourceKey ("hotspot_cluster_media_control_and_wipers");
		public static readonly ResourceKey hotspot_cluster_cruise_control_and_lights = new ResourceKey ("hotspot_cluster_cruise_control_and_lights");

		/// <summary>
		/// The lookup string returned by ToString and the implicit conversion; set once in the
		/// constructor and never changed.
		/// </summary>
		private readonly string name;

		/// <summary>
		/// Having no access modifier makes this constructor private, so only the static
		/// initializers above can create keys.
		/// </summary>
		ResourceKey (string name)
		{
			this.name = name;
		}

		public override string ToString ()
		{
			// Returns the stored name unchanged; for example, ResourceKey.dialog_ok gives
			// "dialog_ok".
			return name;
		}

		/// <summary>
		/// Lets a key stand wherever a string is expected; converting a null key throws
		/// NullReferenceException, because ToString is called on it.
		/// </summary>
		public static implicit operator string(ResourceKey key)
		{
			return key.ToString();
		}
	}
}
