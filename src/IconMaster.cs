/// <summary>
/// アイコンマスター：アイコンIDのアイコンアセット。
/// </summary>
public class IconMaster : MasterFinder<IconMaster>.IRow
{
	public uint Id { get; set; }

	public IconInfo ToIconInfo()
	{
		// Builds a new IconInfo from the current Id on each call.
		return new IconInfo(Id);
	}
}
