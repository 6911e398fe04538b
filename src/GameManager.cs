/// <summary>
/// Timing constants shared by the game's step-wise animations.
/// </summary>
public static class GameManager
{
	/// <summary>Length of one frame at the game's 60 frames a second, in seconds.</summary>
	public const float FRAME = 1f / 60f;
}
