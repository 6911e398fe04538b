/*
 * Describes one reward read from a source object. Bind fills a type code from reward_type, a value
 * from reward_type_value, a count from reward_count and a rate string from card_rate, after the
 * base class has bound the source. EmissionTable reads its emissions_list as a list of these
 * entries.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

public class RewardEntry : SettingsReader
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int rewardType;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint rewardValue;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int rewardCount;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string cardRate;

	public int RewardType
	{
		[CompilerGenerated]
		get
		{
			return rewardType;
		}
		[CompilerGenerated]
		private set
		{
			rewardType = value;
		}
	}

	public uint RewardValue
	{
		[CompilerGenerated]
		get
		{
			return rewardValue;
		}
		[CompilerGenerated]
		private set
		{
			rewardValue = value;
		}
	}

	public int RewardCount
	{
		[CompilerGenerated]
		get
		{
			return rewardCount;
		}
		[CompilerGenerated]
		private set
		{
			rewardCount = value;
		}
	}

	public string CardRate
	{
		[CompilerGenerated]
		get
		{
			return cardRate;
		}
		[CompilerGenerated]
		private set
		{
			cardRate = value;
		}
	}

	public RewardEntry(object source)
		: base(source)
	{
	}

	public RewardEntry()
	{
	}

	public override void Bind(object source)
	{
		base.Bind(source);
		RewardType = ReadValue<int>("reward_type");
		// This value is read as unsigned, so unlike the type and the count it cannot be negative.
		RewardValue = ReadValue<uint>("reward_type_value");
		RewardCount = ReadValue<int>("reward_count");
		CardRate = ReadValue<string>("card_rate");
	}
}
