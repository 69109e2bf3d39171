namespace Solmedex.iGuide
{
	/// <summary>
	/// Analytics screen names; NativeBridge sends the member's name to native.
	/// </summary>
	public enum AnalyticsScreenName
	{
		Unknown,
		AR_Mode,
		Image_Mode,
		Media_Controls_Overlay,
		Seat_Position_Memory,
		Windows_and_Mirrors_Overlay,
		Cruise_Control_Overlay,
		Overhead_Console_Overlay,
		Centre_Console_Overlay,
		Touch_Screen_Display_Overlay
	}
}
