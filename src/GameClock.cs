using UnityEngine;

/// <summary>
/// The game's clock, read from the engine's Time: frame time, running time and the time scale that
/// the battle slows down for its cut-ins.
/// </summary>
public static class GameClock
{
	/// <summary>Seconds since the last frame, scaled by Scale.</summary>
	public static float DeltaTime
	{
		get { return Time.deltaTime; }
	}

	/// <summary>Seconds since the last frame, not scaled (sound loops keep real time).</summary>
	public static float UnscaledDeltaTime
	{
		get { return Time.unscaledDeltaTime; }
	}

	/// <summary>Scaled seconds since the game started.</summary>
	public static float Seconds2
	{
		get { return Time.time; }
	}

	/// <summary>Speed of game time: 1 normal, below 1 slowed, 0 paused.</summary>
	public static float Scale
	{
		get { return Time.timeScale; }
		set { Time.timeScale = value; }
	}
}
