/// <summary>
/// Sound effect ids of the skinship screens and cut-ins; SoundManager.PlaySE plays cue
/// "se_" + id (four digits). Closing sounds share the common close cue 6.
/// </summary>
public static class SEID
{
	public const uint SE_SMALL_CLOSE = 6u;
	public const uint SE_SKIN_SKTC05_CLOSE = 6u;
	public const uint SE_SKIN_SKTC06_CLOSE = 6u;
	public const uint SE_SKIN_SKTC03 = 103u;
	public const uint SE_SKIN_SKSC04 = 104u;
	public const uint SE_GURIDAR = 110u;
	public const uint CUTIN_DRAC_READY = 120u;
}
