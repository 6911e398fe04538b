/// <summary>
/// Enemy master-data row whose fields are filled only when Bind runs; until then the ids are
/// 0 and the name is null.
/// </summary>
public class EnemyDataRecord : SettingsReader {
	public uint EnemyId { get; private set; }
	public string EnemyName { get; private set; }
	public uint ElementId { get; private set; }
	/// <summary>How many of this enemy appear in the area (PopupAreaDetail).</summary>
	public int Count { get; private set; }
	public override void Bind(object  joblist) {
		// The base call runs first so the record is loaded before the column reads below use it.
		base.Bind(joblist);
		// The column keys must match the master-data column names exactly; each read's result is
		// stored as returned.
		EnemyId = ReadValue<uint>("mst_enemy_id");
		EnemyName = ReadValue<string>("enemy_name");
		ElementId = ReadValue<uint>("element_id");
		Count = ReadValue<int>("count");
	}
	public uint GetElementId() {
		return ElementId;
	}
	public string GetEnemyName() {
		return EnemyName;
	}
	public string ReadEnemyName() {
		return EnemyName;
	}
	public uint ReadEnemyId() {
		return EnemyId;
	}
	public uint FetchEnemyId() {
		return EnemyId;
	}
	public string FetchEnemyName() {
		return EnemyName;
	}
	public string PeekEnemyName() {
		return EnemyName;
	}
	public uint FetchElementId() {
		return ElementId;
	}
	public string LookupEnemyName() {
		return EnemyName;
	}
	public uint PeekEnemyId() {
		return EnemyId;
	}
	public uint LookupEnemyId() {
		return EnemyId;
	}
	public uint PeekElementId() {
		return ElementId;
	}
	public string CopyEnemyName() {
		return EnemyName;
	}
	public uint CopyEnemyId() {
		return EnemyId;
	}
	public uint ViewEnemyId() {
		return EnemyId;
	}
	public uint ViewElementId() {
		return ElementId;
	}
	public uint CopyElementId() {
		return ElementId;
	}
	public string ViewEnemyName() {
		return EnemyName;
	}
	public uint ReadEnemyIdSnapshot() {
		return EnemyId;
	}
	public string ReadEnemyNameSnapshot() {
		return EnemyName;
	}
	public uint ReadElementIdSnapshot() {
		return ElementId;
	}
	public string ViewEnemyNameSnapshot() {
		return EnemyName;
	}
	public uint ReadElementIdCopy() {
		return ElementId;
	}
	public uint FetchElementIdCopy() {
		return ElementId;
	}
	public uint PeekElementIdCopy() {
		return ElementId;
	}
	public string PeekEnemyNameCopy() {
		return EnemyName;
	}
	public string ViewEnemyNameCopy() {
		return EnemyName;
	}
	/// <summary>
	/// Leaves every field at its default until Bind is called.
	/// </summary>
	public EnemyDataRecord() {
	}
	public EnemyDataRecord(object  joblist) : base(joblist) {
	}
}
