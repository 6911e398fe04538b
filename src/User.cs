/*
 * Turns a loosely typed source object into two record types: DataItem holds one entry (numeric id,
 * reward type, type value and count, plus message, date and display colour), and User holds a
 * message text and a list of DataItem rewards. Both extend SettingsReader and fill their fields
 * only in their Bind overrides, which read named keys with ReadValue and, for User, build the
 * reward list with ReadObjectList<DataItem>. Setters are private, so outside code can only read
 * the values, and the many Read/Fetch/Peek-style methods each return the same backing field as the
 * matching property.
 */
using System.Collections.Generic;

public class DataItem : SettingsReader
{
	/// <summary>
	/// Fallback colour string that Bind stores in DateColor when the date_color key reads as null
	/// or empty.
	/// </summary>
	private const string DefaultDateColor = "AA630A";

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint _id;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint _rewardType;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint _rewardTypeValue;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint _rewardCount;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private string _message;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private string _date;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private string _dateColor;

	public DataItem()
	{
	}

	/// <summary>
	/// Hands source to the base constructor; the fields of this class are assigned only by Bind.
	/// </summary>
	public DataItem(object source) : base(source)
	{
	}

	public uint Id
	{
		get
		{
			return _id;
		}
		private set
		{
			_id = value;
		}
	}

	public uint RewardType
	{
		get
		{
			return _rewardType;
		}
		private set
		{
			_rewardType = value;
		}
	}

	public uint RewardTypeValue
	{
		get
		{
			return _rewardTypeValue;
		}
		private set
		{
			_rewardTypeValue = value;
		}
	}

	public uint RewardCount
	{
		get
		{
			return _rewardCount;
		}
		private set
		{
			_rewardCount = value;
		}
	}

	public string Message
	{
		get
		{
			return _message;
		}
		private set
		{
			_message = value;
		}
	}

	public string Date
	{
		get
		{
			return _date;
		}
		private set
		{
			_date = value;
		}
	}

	public string DateColor
	{
		get
		{
			return _dateColor;
		}
		private set
		{
			_dateColor = value;
		}
	}

	/// <summary>
	/// Reads the keys in the order written, and the four numeric keys are read as text and parsed
	/// with uint.Parse. A null, non-numeric, negative or larger-than-uint.MaxValue value throws,
	/// and every field after the failing one keeps its previous value.
	/// </summary>
	public override void Bind(object source)
	{
		// Runs the base binding first, before any ReadValue call below.
		base.Bind(source);
		Id = uint.Parse(this.ReadValue<string>("ID"));
		RewardType = uint.Parse(this.ReadValue<string>("rewardType"));
		RewardTypeValue = uint.Parse(this.ReadValue<string>("rewardTypeValue"));
		RewardCount = uint.Parse(this.ReadValue<string>("rewardCount"));
		Message = this.ReadValue<string>("message");
		Date = this.ReadValue<string>("date");
		DateColor = this.ReadValue<string>("date_color");
		// An empty string counts as missing, so a date_color of "" ends up as DefaultDateColor
		// rather than an empty colour.
		if (string.IsNullOrEmpty(DateColor))
		{
			DateColor = DefaultDateColor;
		}
	}

	/// <summary>
	/// ReadId through TakeId are interchangeable: each returns _id, the value Bind parsed from the
	/// ID key, or 0 if Bind has not set it.
	/// </summary>
	public uint ReadId()
	{
		return _id;
	}

	public uint FetchId()
	{
		return _id;
	}

	public uint PeekId()
	{
		return _id;
	}

	public uint QueryId()
	{
		return _id;
	}

	public uint ObtainId()
	{
		return _id;
	}

	public uint TakeId()
	{
		return _id;
	}

	/// <summary>
	/// Each of these returns _rewardType unchanged, the same value as the RewardType property.
	/// </summary>
	public uint ReadRewardType()
	{
		return _rewardType;
	}

	public uint FetchRewardType()
	{
		return _rewardType;
	}

	public uint PeekRewardType()
	{
		return _rewardType;
	}

	public uint QueryRewardType()
	{
		return _rewardType;
	}

	public uint ObtainRewardType()
	{
		return _rewardType;
	}

	public uint TakeRewardType()
	{
		return _rewardType;
	}

	public uint ReadRewardTypeValue()
	{
		return _rewardTypeValue;
	}

	public uint FetchRewardTypeValue()
	{
		return _rewardTypeValue;
	}

	public uint PeekRewardTypeValue()
	{
		return _rewardTypeValue;
	}

	/// <summary>
	/// All nine RewardCount accessors return the same _rewardCount, parsed from rewardCount.
	/// </summary>
	public uint ReadRewardCount()
	{
		return _rewardCount;
	}

	public uint FetchRewardCount()
	{
		return _rewardCount;
	}

	public uint PeekRewardCount()
	{
		return _rewardCount;
	}

	public uint QueryRewardCount()
	{
		return _rewardCount;
	}

	public uint ObtainRewardCount()
	{
		return _rewardCount;
	}

	public uint TakeRewardCount()
	{
		return _rewardCount;
	}

	public uint LookupRewardCount()
	{
		return _rewardCount;
	}

	public uint SelectRewardCount()
	{
		return _rewardCount;
	}

	public uint RetrieveRewardCount()
	{
		return _rewardCount;
	}

	/// <summary>
	/// Message accessors return _message as read from the message key, with no default, so it can
	/// be null.
	/// </summary>
	public string ReadMessage()
	{
		return _message;
	}

	public string FetchMessage()
	{
		return _message;
	}

	public string PeekMessage()
	{
		return _message;
	}

	public string ReadDate()
	{
		return _date;
	}

	public string FetchDate()
	{
		return _date;
	}

	public string PeekDate()
	{
		return _date;
	}

	public string QueryDate()
	{
		return _date;
	}

	public string ObtainDate()
	{
		return _date;
	}

	/// <summary>
	/// After a Bind that completes, these all return a non-empty string thanks to the fallback
	/// above.
	/// </summary>
	public string ReadDateColor()
	{
		return _dateColor;
	}

	public string FetchDateColor()
	{
		return _dateColor;
	}

	public string PeekDateColor()
	{
		return _dateColor;
	}

	public string QueryDateColor()
	{
		return _dateColor;
	}

	public string ObtainDateColor()
	{
		return _dateColor;
	}

	public string TakeDateColor()
	{
		return _dateColor;
	}

	public string LookupDateColor()
	{
		return _dateColor;
	}

	public string RetrieveDateColor()
	{
		return _dateColor;
	}

	public string SelectDateColor()
	{
		return _dateColor;
	}
}

/// <summary>
/// Holds the text and DataItem list read from one source, with the same private-setter pattern as
/// DataItem.
/// </summary>
public class User : SettingsReader
{
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private string _text;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private List<UserProfileData> _items;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private List<DataItem> _rewards;

	public User()
	{
	}

	public User(object source) : base(source)
	{
	}

	public string Text
	{
		get
		{
			return _text;
		}
		private set
		{
			_text = value;
		}
	}

	public List<UserProfileData> Items
	{
		get
		{
			return _items;
		}
		private set
		{
			_items = value;
		}
	}

	public List<DataItem> Rewards
	{
		get
		{
			return _rewards;
		}
		private set
		{
			_rewards = value;
		}
	}

	/// <summary>
	/// Rewards is set to whatever ReadObjectList returns for presentList, called with null as its
	/// second argument.
	/// </summary>
	public override void Bind(object source)
	{
		base.Bind(source);
		Text = this.ReadValue<string>("presentMsg");
		Rewards = this.ReadObjectList<DataItem>("presentList", null);
	}

	/// <summary>
	/// Each returns _text, read by Bind from the presentMsg key.
	/// </summary>
	public string ReadText()
	{
		return _text;
	}

	public string FetchText()
	{
		return _text;
	}

	public string QueryText()
	{
		return _text;
	}

	public string PeekText()
	{
		return _text;
	}

	public string ObtainText()
	{
		return _text;
	}

	public string TakeText()
	{
		return _text;
	}

	/// <summary>
	/// Each returns _items, the same list reference the Items property exposes.
	/// </summary>
	public List<UserProfileData> ReadItems()
	{
		return _items;
	}

	public List<UserProfileData> FetchItems()
	{
		return _items;
	}

	public List<UserProfileData> ObtainItems()
	{
		return _items;
	}

	public List<UserProfileData> PeekItems()
	{
		return _items;
	}

	public List<UserProfileData> QueryItems()
	{
		return _items;
	}

	/// <summary>
	/// All nine return the same _rewards reference, so a change made to the list through one of
	/// them is seen through Rewards and every other accessor.
	/// </summary>
	public List<DataItem> ReadRewards()
	{
		return _rewards;
	}

	public List<DataItem> FetchRewards()
	{
		return _rewards;
	}

	public List<DataItem> PeekRewards()
	{
		return _rewards;
	}

	public List<DataItem> QueryRewards()
	{
		return _rewards;
	}

	public List<DataItem> ObtainRewards()
	{
		return _rewards;
	}

	public List<DataItem> TakeRewards()
	{
		return _rewards;
	}

	public List<DataItem> LookupRewards()
	{
		return _rewards;
	}

	public List<DataItem> RetrieveRewards()
	{
		return _rewards;
	}

	public List<DataItem> SelectRewards()
	{
		return _rewards;
	}
}
