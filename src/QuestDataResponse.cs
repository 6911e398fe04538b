/*
 * Holds one quest response read from loosely typed data. Bind passes the data to the
 * SettingsReader base, then uses its IsKeyPresent, ReadValue and ReadObjectList helpers to fill
 * each property, wrapping nested objects in their record types. Each Bind call overwrites or nulls
 * every property except IsEnabled, so a reused instance keeps no nested data from an earlier
 * response.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Diagnostics;

public class QuestDataResponse : SettingsReader {
	
	[DebuggerBrowsable(DebuggerBrowsableState.Never)] private uint questId;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)] private uint areaId;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)] private LevelUpResult userInfo;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)] private List<GameDataRecord> waveRewards;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)] private RewardRecord missionData;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)] private List<GameDataRecord2> cardDataList;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)] private GameDataRecord3 helpUser;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)] private ResponseDataMapper raidBoss;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)] private List<GameDataRecord> areaRewards;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool isEnabled;

	public uint QuestId
	{
		get
		{
			return questId;
		}
		set
		{
			questId = value;
		}
	}

	public uint AreaId
	{
		get
		{
			return areaId;
		}
		set
		{
			areaId = value;
		}
	}

	public LevelUpResult UserInfo
	{
		get
		{
			return userInfo;
		}
		private set
		{
			userInfo = value;
		}
	}

	public List<GameDataRecord> WaveRewards
	{
		get
		{
			return waveRewards;
		}
		set
		{
			waveRewards = value;
		}
	}

	public RewardRecord MissionData
	{
		get
		{
			return missionData;
		}
		private set
		{
			missionData = value;
		}
	}

	public List<GameDataRecord2> CardDataList
	{
		get
		{
			return cardDataList;
		}
		set
		{
			cardDataList = value;
		}
	}

	public GameDataRecord3 HelpUser
	{
		get
		{
			return helpUser;
		}
		set
		{
			helpUser = value;
		}
	}

	public ResponseDataMapper RaidBoss
	{
		get
		{
			return raidBoss;
		}
		set
		{
			raidBoss = value;
		}
	}

	public List<GameDataRecord> AreaRewards
	{
		get
		{
			return areaRewards;
		}
		set
		{
			areaRewards = value;
		}
	}

	public bool IsEnabled
	{
		get
		{
			return isEnabled;
		}
		set
		{
			isEnabled = value;
		}
	}

	public QuestDataResponse(object data)
		: base(data)
	{
	}

	/// <summary>
	/// The parameterless constructor does not reset AreaRewards or RaidBoss; they stay at their
	/// default null until Bind runs.
	/// </summary>
	public QuestDataResponse()
	{
		UserInfo = null;
		WaveRewards = null;
		MissionData = null;
		CardDataList = null;
		HelpUser = null;
	}

	/// <summary>
	/// Bind can be called again on the same instance; it replaces what an earlier call produced.
	/// </summary>
	public override void Bind(object data)
	{
		// The base must bind first so the reads below see the new data and not the old.
		base.Bind(data);
		// Clearing first means a key absent from this response leaves the property null instead of
		// keeping the previous response's object.
		UserInfo = null;
		WaveRewards = null;
		MissionData = null;
		CardDataList = null;
		HelpUser = null;
		AreaRewards = null;
		// QuestId and AreaId are written on every call, so they need no reset above.
		QuestId = ReadValue<uint>("questID");
		AreaId = ReadValue<uint>("areaID");
		// Both the key and a non-null value are needed; a key mapped to null leaves UserInfo null.
		if (IsKeyPresent("userInfo"))
		{
			object userInfoData = ReadValue<object>("userInfo");
			if (userInfoData != null)
			{
				UserInfo = new LevelUpResult(userInfoData);
			}
		}
		if (IsKeyPresent("missionInfo"))
		{
			object missionInfoData = ReadValue<object>("missionInfo");
			if (missionInfoData != null)
			{
				MissionData = new RewardRecord(missionInfoData);
			}
		}
		if (IsKeyPresent("cardDataList"))
		{
			// The raw value is only a null check; the list itself is read again by key.
			object cardListData = ReadValue<object>("cardDataList");
			if (cardListData != null)
			{
				CardDataList = ReadObjectList<GameDataRecord2>("cardDataList", null);
			}
		}
		if (IsKeyPresent("helpUserData"))
		{
			object helpUserData = ReadValue<object>("helpUserData");
			if (helpUserData != null)
			{
				HelpUser = new GameDataRecord3(helpUserData);
			}
		}
		// Unlike the objects above, the reward lists skip the null check on the raw value and rely
		// on ReadObjectList for that case.
		if (IsKeyPresent("waveReward"))
		{
			WaveRewards = ReadObjectList<GameDataRecord>("waveReward", null);
		}
		if (IsKeyPresent("areaReward"))
		{
			AreaRewards = ReadObjectList<GameDataRecord>("areaReward", null);
		}
		// This is read without IsKeyPresent and assigned on every path, which is why RaidBoss is
		// not in the reset list.
		object raidBossData = ReadValue<object>("raidBossData");
		RaidBoss = ((raidBossData == null) ? null : new ResponseDataMapper(raidBossData));
	}
}
