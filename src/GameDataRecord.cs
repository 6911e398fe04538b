/// <summary>
/// Holds a reward and a present, each as a type, a value and a count, filled from a source object
/// under six fixed keys. Reward properties can be set from outside. Present properties have private
/// setters, so within this class only Bind assigns them.
/// </summary>
public class GameDataRecord : SettingsReader
{
	private int rewardType;

	private uint rewardTypeValue;

	private int rewardCount;

	private int presentType;

	private uint presentValue;

	private int presentCount;

	public int RewardType
	{
		get
		{
			return rewardType;
		}
		set
		{
			rewardType = value;
		}
	}

	public uint RewardTypeValue
	{
		get
		{
			return rewardTypeValue;
		}
		set
		{
			rewardTypeValue = value;
		}
	}

	public int RewardCount
	{
		get
		{
			return rewardCount;
		}
		set
		{
			rewardCount = value;
		}
	}

	public int PresentType
	{
		get
		{
			return presentType;
		}
		private set
		{
			presentType = value;
		}
	}

	public uint PresentValue
	{
		get
		{
			return presentValue;
		}
		private set
		{
			presentValue = value;
		}
	}

	public int PresentCount
	{
		get
		{
			return presentCount;
		}
		private set
		{
			presentCount = value;
		}
	}

	public GameDataRecord(object source) : base(source)
	{
	}

	public GameDataRecord()
	{
	}

	public override void Bind(object source)
	{
		// The base binding runs first, then each key is read with the base ReadValue into the
		// property of matching type.
		base.Bind(source);
		RewardType = ReadValue<int>("reward_type");
		RewardTypeValue = ReadValue<uint>("reward_type_value");
		RewardCount = ReadValue<int>("reward_count");
		PresentType = ReadValue<int>("present_type");
		PresentValue = ReadValue<uint>("present_value");
		PresentCount = ReadValue<int>("present_count");
	}
}
