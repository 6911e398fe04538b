/// <summary>
/// Reads one achievement's settings from a source object in Bind: id, border count and receive
/// status come from keyed fields, and the whole source also builds a GameDataRecord detail.
/// </summary>
public class AchievementRecord : SettingsReader
{
	public uint AchieveId { get; private set; }

	public int BorderCount { get; private set; }

	/// <summary>
	/// This is the only property with a public setter, so callers can change the receive status
	/// after Bind.
	/// </summary>
	public GameConfig.ReceiveStatus ReceiveType { get; set; }

	public GameDataRecord Detail { get; private set; }

	public AchievementRecord()
	{
	}

	public AchievementRecord(object source) : base(source)
	{
	}

	public override void Bind(object source)
	{
		base.Bind(source);
		this.AchieveId = this.ReadValue<uint>("achieve_id");
		this.BorderCount = this.ReadValue<int>("border_count");
		this.ReceiveType = this.ReadValue<GameConfig.ReceiveStatus>("receive_type");
		// Detail is built from the whole source object, not from one keyed field.
		this.Detail = new GameDataRecord(source);
	}
}
