/// <summary>
/// Sound effect ids of the selection screens; SoundManager.PlaySE plays cue "se_" + id (four
/// digits). Changing the shown item or unit uses the common switch cue 8.
/// </summary>
public static class SEEnum
{
	public const uint cursor_change_item = 8u;
	public const uint cursor_change_unit = 8u;
}
