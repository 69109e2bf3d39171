/*
 * Declares the hotspot identifiers that INativeBridge.ShowHotspotContent takes, one member per
 * control or feature area. Members get implicit values 0 to 46 in declaration order, so moving or
 * inserting a member renumbers every member after it.
 */
namespace Solmedex.iGuide
{
	/// <summary>
	/// Hotspot identifiers
	/// 
	/// NOTE: These strings MUST the match the ones in the iGuide/IGuide.Content/Guide/src/groups.ts
	/// 
	/// </summary>
	public enum Hotspot
	{
		/// <summary>
		/// Value 0, so also the default for any uninitialised Hotspot.
		/// </summary>
		Hotspot_Starting_The_Engine,
		Hotspot_Electric_Park_Brake,
		Hotspot_Climate_And_Comfort,
		Hotspot_Cruise_Control,
		Hotspot_Heated_Steering_Wheel,
		Hotspot_Gear_Selector,
		Hotspot_Auto_Stop_Start,
		Hotspot_Air_Suspension_Control,
		Hotspot_Dynamic_Stability_Control,
		Hotspot_Automatic_Speed_Limiter,
		Hotspot_Windows_And_Mirrors,
		Hotspot_Wipers_And_Washers,
		Hotspot_Lighting_Control,
		Hotspot_Terrain_Response,
		Hotspot_Hill_Descent_Control,
		Hotspot_Low_Range_Transmission,
		Hotspot_Stowage,
		Hotspot_Sos_Emergency_Call,
		Hotspot_Electric_Windows,
		Hotspot_Touch_Screen_Display_Basic,
		Hotspot_Media_Controls,
		Hotspot_Phone_Controls,
		Hotspot_Optimised_Assistance_Call,
		Hotspot_Door_Locks_And_Handles,
		Hotspot_Seat_Position_Memory,
		Hotspot_Child_Safety_Locks,
		Hotspot_Door_Mirrors,
		Hotspot_Interior_Lights,
		Hotspot_Cluster_Media_Control,
		Hotspot_Cluster_Seat_Position_Memory,
		Hotspot_Cluster_Windows_And_Mirrors,
		Hotspot_Cluster_Cruise_Control,
		Hotspot_Cluster_Overhead_Console,
		Hotspot_Cluster_Centre_Console,
		Hotspot_Electric_Side_Windows,
		Hotspot_Touch_Screen_Display_Pro_Media,
		Hotspot_Touch_Screen_Display_Pro_Climate_And_Comfort,
		Hotspot_Touch_Screen_Display_Pro_Phone,
		Hotspot_Touch_Screen_Display_Pro_Navigation,
		Hotspot_Touch_Screen_Display_Basic_Media,
		Hotspot_Touch_Screen_Display_Basic_Climate_And_Comfort,
		Hotspot_Touch_Screen_Display_Basic_Phone,
		Hotspot_Touch_Screen_Display_Basic_Navigation,
		Hotspot_Voice_Control,
		Hotspot_Touch_Screen_Display_Pro,
		/// <summary>
		/// Value 45; a combined name like this is its own member, not a bitwise union of two
		/// others, since no Flags attribute is declared.
		/// </summary>
		Hotspot_Cluster_Media_Control_And_Wipers,
		/// <summary>
		/// Last member, value 46; members appended after it leave all earlier values unchanged.
		/// </summary>
		Hotspot_Cluster_Cruise_Control_And_Lights,
	}
}
