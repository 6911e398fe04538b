/// <summary>
/// Sound effect ids of the skinship perfume transfer; SoundManager.PlaySE plays cue "se_" + id
/// (four digits), so SE_017 plays "se_0017".
/// </summary>
public enum eSoundSE : uint
{
	SE_017 = 17,
	SE_020 = 20,
	SE_021 = 21,
	SE_022 = 22
}
