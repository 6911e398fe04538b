public partial class PreferenceStore
{
	/// <summary>
	/// Text speed setting. The value is also the index of its toggle on the option screens, so the
	/// order follows the buttons.
	/// </summary>
	public enum QualityMode
	{
		Slow,
		Normal,
		HiFast
	}
}
