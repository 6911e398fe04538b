/// <summary>
/// アイコン情報：アイコンアセット名（icon_{アイコンID 5桁}）。
/// </summary>
public class IconInfo
{
	private readonly uint m_IconId;

	public IconInfo(uint _iconId)
	{
		m_IconId = _iconId;
	}

	public string GetAssetName()
	{
		// Pads the id to five digits, so id 42 gives "icon_00042".
		return "icon_" + m_IconId.ToString("00000");
	}
}
