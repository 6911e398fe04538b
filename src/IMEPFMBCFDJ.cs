/// <summary>
/// The kind of sound that SoundBase.Play is asked to play.
/// </summary>
public enum IMEPFMBCFDJ
{
	Bgm,
	Se,
	Voice
}
