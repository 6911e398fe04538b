/// <summary>
/// キャラのキャッシュ行：アイコンID。
/// </summary>
public class MasterDataTableCacheData
{
	public string IconId;
}
