/// <summary>
/// 立ち絵情報：立ち絵アセット名（stand_{キャラID 5桁}）。
/// </summary>
public class StandInfo
{
	private readonly uint m_CharaId;

	public StandInfo(uint _charaId)
	{
		m_CharaId = _charaId;
	}

	/// <summary>
	/// Pads to five digits: id 42 gives "stand_00042"; ids over five digits stay unpadded.
	/// </summary>
	public string GetAssetName()
	{
		return "stand_" + m_CharaId.ToString("00000");
	}
}
