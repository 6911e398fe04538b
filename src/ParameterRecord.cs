/// <summary>
/// Reads a mission's reward, receive status and name from a source in Bind, through the base
/// ReadValue calls, into properties only Bind can set, so they keep their defaults until Bind runs.
/// </summary>
public class ParameterRecord : SettingsReader
{
	private GameDataRecord rewardData;

	private MissionStatus receiveType;

	private string missionName;

	public ParameterRecord()
	{
	}

	public ParameterRecord(object source) : base(source)
	{
	}

	public override void Bind(object source)
	{
		base.Bind(source);
		this.RewardData = new GameDataRecord(base.ReadValue<object>("rewardData"));
		// The stored integer is cast straight to MissionStatus, so a number with no matching
		// member still passes through as that raw value.
		this.ReceiveType = (MissionStatus)base.ReadValue<int>("receive_type");
		this.MissionName = base.ReadValue<string>("mission_name");
	}

	public string MissionName
	{
		get
		{
			return this.missionName;
		}
		private set
		{
			this.missionName = value;
		}
	}

	public MissionStatus ReceiveType
	{
		get
		{
			return this.receiveType;
		}
		private set
		{
			this.receiveType = value;
		}
	}

	public GameDataRecord RewardData
	{
		get
		{
			return this.rewardData;
		}
		private set
		{
			this.rewardData = value;
		}
	}
}
