namespace Solmedex.iGuide
{
	/// <summary>
	/// The AR targets whose viewers can be deactivated, one per touch-screen display.
	/// </summary>
	public enum ARTarget
	{
		ARTarget_TouchScreenDisplay_Basic_NLI,
		ARTarget_TouchScreenDisplay_Pro_NGI
	}
}
