/// <summary>
/// 相関図キャラテーブル
/// The correlation menu's character rows: the character master of a chara id.
/// </summary>
public static class CorrelationTable
{
	public static CharacterMaster GetData(uint _charaId)
	{
		return MasterTable<CharacterMaster>.Get(_charaId.ToString());
	}
}
