/// <summary>
/// Sound effect ids of yes/no choices; SoundManager.PlaySE plays cue "se_" + id (four digits):
/// the common decide (2) and cancel (6) cues.
/// </summary>
public static class ManagedSoundEffect
{
	public const uint EFF_UI_SELECT_YES = 2u;
	public const uint EFF_UI_SELECT_NO = 6u;
}
