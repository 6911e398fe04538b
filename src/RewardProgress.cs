/// <summary>
/// Holds a reward-progress snapshot read from a SettingsReader: the total points earned, the points
/// needed for the next reward, and a receive flag. The constructor sets all three through private
/// setters. After that, every method and property only returns one of these fields, and many are
/// aliases of each other. The flag comes from reader.IsHidden, unlike the two point values, which
/// are read with ReadValue.
/// </summary>
public class RewardProgress
{
	private ulong sumPoint;

	private ulong nextRewardNecessaryPoint;

	private bool receiveRewardFlag;

	public ulong ReadNextRewardPoint()
	{
		return nextRewardNecessaryPoint;
	}

	public ulong FetchNextRewardPoint()
	{
		return nextRewardNecessaryPoint;
	}

	public bool ReadReceiveFlag()
	{
		return receiveRewardFlag;
	}

	public bool FetchReceiveFlag()
	{
		return receiveRewardFlag;
	}

	public ulong QueryNextRewardPoint()
	{
		return nextRewardNecessaryPoint;
	}

	public ulong LookupNextRewardPoint()
	{
		return nextRewardNecessaryPoint;
	}

	public ulong ReadSumPoint()
	{
		return sumPoint;
	}

	public bool QueryReceiveFlag()
	{
		return receiveRewardFlag;
	}

	public ulong PeekNextRewardPoint()
	{
		return nextRewardNecessaryPoint;
	}

	public ulong NextRewardNecessaryPoint
	{
		get
		{
			return nextRewardNecessaryPoint;
		}
		private set
		{
			nextRewardNecessaryPoint = value;
		}
	}

	/// <summary>
	/// This returns nextRewardNecessaryPoint, the same as NextRewardNecessaryPoint and every
	/// RewardGoal and NextRewardPoint variant in this class.
	/// </summary>
	public ulong ReadRewardPointGoal()
	{
		return nextRewardNecessaryPoint;
	}

	public ulong FetchRewardGoal()
	{
		return nextRewardNecessaryPoint;
	}

	public ulong PeekSumPoint()
	{
		return sumPoint;
	}

	public bool PeekReceiveFlag()
	{
		return receiveRewardFlag;
	}

	public ulong PeekRewardGoal()
	{
		return nextRewardNecessaryPoint;
	}

	public ulong ReadRewardGoal()
	{
		return nextRewardNecessaryPoint;
	}

	public ulong SumPoint
	{
		get
		{
			return sumPoint;
		}
		private set
		{
			sumPoint = value;
		}
	}

	public bool ReadReceiveFlagValue()
	{
		return receiveRewardFlag;
	}

	public ulong ReadRewardGoalValue()
	{
		return nextRewardNecessaryPoint;
	}

	public ulong ReadRewardGoalAgain()
	{
		return nextRewardNecessaryPoint;
	}

	public bool ReadReceiveFlagAgain()
	{
		return receiveRewardFlag;
	}

	public ulong FetchRewardGoalValue()
	{
		return nextRewardNecessaryPoint;
	}

	public ulong FetchSumPointValue()
	{
		return sumPoint;
	}

	/// <summary>
	/// The setter is private, so the value from the constructor's IsHidden call is the only one
	/// this property ever holds.
	/// </summary>
	public bool ReceiveRewardFlag
	{
		get
		{
			return receiveRewardFlag;
		}
		private set
		{
			receiveRewardFlag = value;
		}
	}

	public ulong FetchRewardGoalCopy()
	{
		return nextRewardNecessaryPoint;
	}

	public bool FetchReceiveFlagCopy()
	{
		return receiveRewardFlag;
	}

	public RewardProgress(SettingsReader reader)
	{
		// The key strings are camelCase here, unlike the snake_case keys used for raid events.
		// Values are stored as ulong, so they cannot be negative.
		SumPoint = reader.ReadValue<ulong>("sumPoint");
		NextRewardNecessaryPoint = reader.ReadValue<ulong>("nextRewardNecessaryPoint");
		// The boolean returned by IsHidden for "receiveRewardFlg" is stored directly; no value is
		// parsed from that key.
		ReceiveRewardFlag = reader.IsHidden("receiveRewardFlg");
	}

	public ulong FetchSumPointCopy()
	{
		return sumPoint;
	}

	public bool ReadReceiveFlagNow()
	{
		return receiveRewardFlag;
	}

	/// <summary>
	/// This returns sumPoint, the same as SumPoint, ReadSumPoint, PeekSumPoint and the
	/// FetchSumPoint variants.
	/// </summary>
	public ulong ReadSumPointNow()
	{
		return sumPoint;
	}

	public ulong ReadRewardGoalNow()
	{
		return nextRewardNecessaryPoint;
	}
}
