/*
 * Holds one page of ranking data read through SettingsReader: ranking entries, a last-update
 * string, a user record id and a list of range options. Three loaders fill the fields in the same
 * order, and each first passes the source to a base method. Each loader rebuilds the options as a
 * new list that starts with one fixed RangeSettingRecord, followed by the records read from the
 * source. The remaining members are plain getters or private setters over the same fields.
 */
using System.Collections.Generic;

public class RankingListPage : SettingsReader
{
	private List<EventRaidRankingEntry> rankingEntries;

	private List<RangeSettingRecord> options;

	private string lastUpdateTime;

	private uint userRecordId;

	public RankingListPage(object source) : base(source)
	{
	}

	public RankingListPage()
	{
	}

	public List<EventRaidRankingEntry> RankingEntries
	{
		get
		{
			return rankingEntries;
		}
		private set
		{
			rankingEntries = value;
		}
	}

	public List<RangeSettingRecord> Options
	{
		get
		{
			return options;
		}
		private set
		{
			options = value;
		}
	}

	public string LastUpdateTime
	{
		get
		{
			return lastUpdateTime;
		}
		private set
		{
			lastUpdateTime = value;
		}
	}

	public uint UserRecordId
	{
		get
		{
			return userRecordId;
		}
		private set
		{
			userRecordId = value;
		}
	}

	/// <summary>
	/// Returns the stored list itself, so changes made by the caller also show through
	/// RankingEntries.
	/// </summary>
	public List<EventRaidRankingEntry> GetRankingEntries()
	{
		return rankingEntries;
	}

	/// <summary>
	/// This load follows the same sequence as Bind and differs only in the keys it reads.
	/// </summary>
	public virtual void LoadTutorialScreen(object source)
	{
		base.Bind(source);
		RankingEntries = this.ReadObjectList<EventRaidRankingEntry>("tutorial/main", null);
		SetLastUpdateTime(this.ReadValue<string>("battle_option_button"));
		SetUserRecordId(this.ReadValue<uint>("loginBonusCount"));
		// A fresh list on each load keeps options from piling up across repeated loads, and
		// FetchOptions returns this same list, so the AddRange below extends it.
		Options = new List<RangeSettingRecord>();
		Options.Add(new RangeSettingRecord(0u, 0u));
		FetchOptions().AddRange(this.ReadObjectList<RangeSettingRecord>("downloadVersion", null).ToArray());
	}

	public virtual void LoadUnionSelectData(object source)
	{
		base.UpdateSource(source);
		RankingEntries = this.ReadObjectList<EventRaidRankingEntry>("select_union_id", null);
		StoreLastUpdateTime(this.ReadValue<string>("eventRaid/bossAppear"));
		SetUserRecordId(this.ReadValue<uint>("friend/search"));
		Options = new List<RangeSettingRecord>();
		// Here the leading entry is (0, 1) rather than the (0, 0) that the other two loaders
		// insert.
		AccessOptions().Add(new RangeSettingRecord(0u, 1u));
		Options.AddRange(this.ReadObjectList<RangeSettingRecord>("next", null).ToArray());
	}

	public uint GetUserRecordId()
	{
		return userRecordId;
	}

	public override void Bind(object source)
	{
		base.Bind(source);
		RankingEntries = this.ReadObjectList<EventRaidRankingEntry>("rankingList", null);
		LastUpdateTime = this.ReadValue<string>("lastUpdateTime");
		UserRecordId = this.ReadValue<uint>("userRecordID");
		// A new list is built on each call, so the old options are dropped instead of being
		// extended.
		Options = new List<RangeSettingRecord>();
		// Index 0 holds this fixed (0, 0) entry and the read records follow, so with three
		// sortList records Options has four entries, and source record i sits at index i + 1.
		Options.Add(new RangeSettingRecord(0u, 0u));
		Options.AddRange(this.ReadObjectList<RangeSettingRecord>("sortList", null).ToArray());
	}

	private void StoreLastUpdateTime(string value)
	{
		lastUpdateTime = value;
	}

	public string FetchLastUpdateTime()
	{
		return lastUpdateTime;
	}

	public List<RangeSettingRecord> FetchOptions()
	{
		return options;
	}

	private void SetUserRecordId(uint value)
	{
		userRecordId = value;
	}

	private void SetLastUpdateTime(string value)
	{
		lastUpdateTime = value;
	}

	public uint ReadUserRecordId()
	{
		return userRecordId;
	}

	public string ReadLastUpdateTime()
	{
		return lastUpdateTime;
	}

	public uint PeekUserRecordId()
	{
		return userRecordId;
	}

	/// <summary>
	/// Returns the same list as Options, FetchOptions and QueryOptions, so Add calls through it, as
	/// in LoadUnionSelectData, change the stored options.
	/// </summary>
	public List<RangeSettingRecord> AccessOptions()
	{
		return options;
	}

	public List<RangeSettingRecord> QueryOptions()
	{
		return options;
	}

	public List<EventRaidRankingEntry> QueryRankingEntries()
	{
		return rankingEntries;
	}

	public string SnapshotLastUpdateTime()
	{
		return lastUpdateTime;
	}

	public string CopyLastUpdateTime()
	{
		return lastUpdateTime;
	}
}
