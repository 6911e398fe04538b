/// <summary>
/// 立ち絵マスター：キャラIDの立ち絵アセット。
/// </summary>
public class StandMaster : MasterFinder<StandMaster>.IRow
{
	public uint Id { get; set; }

	/// <summary>
	/// Builds a new StandInfo from Id on each call; nothing is cached.
	/// </summary>
	public StandInfo ToStandInfo()
	{
		return new StandInfo(Id);
	}
}
