/*
 * Reads one user record from a source through the inherited ReadValue and IsKeyPresent lookups and
 * stores each keyed value in a field or property. It then copies the identity values into the
 * static UserSession. Bind must run in full for both steps to happen, because SyncSession is
 * called only at its end. Most properties can be set only by Bind. Four stamina-style values
 * (UserBp, UserBpTime, UserSp, UserSpTime) have public setters so callers can change them between
 * binds. The many Get, Read, Fetch and similar methods are aliases that return or write the same
 * backing properties.
 */
using System;
using UnityEngine;

public class ServerDataRecord : SettingsReader
{
	/// <summary>
	/// userId, playerId, userNickname, userName and downloadVersion have no getter here; outside
	/// code sees them only after SyncSession copies them into UserSession.
	/// </summary>
	private uint userId;

	private uint playerId;

	private string userNickname;

	private string userName;

	private int downloadVersion;

	public string Birthday
	{
		get;
		private set;
	}

	public uint MstUnionId
	{
		get;
		private set;
	}

	public uint MstCardId
	{
		get;
		private set;
	}

	public uint MaxLevel
	{
		get;
		private set;
	}

	public uint UserLevel
	{
		get;
		private set;
	}

	public uint FavoriteCharaId
	{
		get;
		private set;
	}

	public int UserExp
	{
		get;
		private set;
	}

	public int UserMaxBp
	{
		get;
		private set;
	}

	/// <summary>
	/// Public setter: callers may change this value after Bind, but the next Bind overwrites it
	/// with the value from the source.
	/// </summary>
	public int UserBp
	{
		get;
		set;
	}

	public int UserBpTime
	{
		get;
		set;
	}

	public int BpRecoverTime
	{
		get;
		private set;
	}

	public int UserMaxSp
	{
		get;
		private set;
	}

	public int UserSp
	{
		get;
		set;
	}

	public int UserSpTime
	{
		get;
		set;
	}

	public int SpRecoverTime
	{
		get;
		private set;
	}

	public int UserMaxFollower
	{
		get;
		private set;
	}

	public int UserFollower
	{
		get;
		private set;
	}

	public int UserMaxFollow
	{
		get;
		private set;
	}

	public int UserFollow
	{
		get;
		private set;
	}

	public string BiteMarkScript
	{
		get;
		private set;
	}

	public uint LastEvolutionCardId
	{
		get;
		private set;
	}

	public string AppVersion
	{
		get;
		private set;
	}

	public int DeviceCode
	{
		get;
		private set;
	}

	public string DeviceName
	{
		get;
		private set;
	}

	public string DeviceVersion
	{
		get;
		private set;
	}

	public string LoginHash
	{
		get;
		private set;
	}

	public DateTime InfoTime
	{
		get;
		private set;
	}

	public DateTime LastLoginTime
	{
		get;
		private set;
	}

	public int BeginnerMissionReceiveType
	{
		get;
		private set;
	}

	/// <summary>
	/// Only passes the source to the base class; this constructor reads no keys itself.
	/// </summary>
	public ServerDataRecord(object source)
		: base(source)
	{
	}

	public override void Bind(object source)
	{
		// base.Bind runs before any ReadValue or IsKeyPresent call below, so whatever the base
		// class takes from source is in place before these lookups.
		base.Bind(source);
		userId = ReadValue<uint>("user_id");
		playerId = ReadValue<uint>("player_id");
		userNickname = ReadValue<string>("user_nickname");
		userName = ReadValue<string>("user_name");
		Birthday = ReadValue<string>("birthday");
		MstUnionId = ReadValue<uint>("mst_union_id");
		MstCardId = ReadValue<uint>("mst_card_id");
		FavoriteCharaId = ReadValue<uint>("favorite_chara_id");
		UserExp = ReadValue<int>("user_exp");
		UserLevel = ReadValue<uint>("user_level");
		MaxLevel = ReadValue<uint>("maxLevel");
		UserMaxBp = ReadValue<int>("user_max_bp");
		UserBp = ReadValue<int>("user_bp");
		UserBpTime = ReadValue<int>("user_bp_time");
		BpRecoverTime = ReadValue<int>("BpRecoverTime");
		UserMaxSp = ReadValue<int>("user_max_sp");
		UserSp = ReadValue<int>("user_sp");
		UserSpTime = ReadValue<int>("user_sp_time");
		SpRecoverTime = ReadValue<int>("SpRecoverTIme");
		UserMaxFollower = ReadValue<int>("user_max_follower");
		UserFollower = ReadValue<int>("user_follower");
		// When a key is absent, UserMaxFollow or UserFollow is left unassigned, so it keeps its
		// earlier value. On a first Bind that is 0; on a later Bind it is the stale value. For
		// example, if the first source had user_follow = 12 and the second lacks it, UserFollow
		// stays 12.
		if (IsKeyPresent("user_max_follow"))
		{
			UserMaxFollow = ReadValue<int>("user_max_follow");
		} 
		if (IsKeyPresent("user_follow"))
		{
			UserFollow = ReadValue<int>("user_follow");
		}
		BiteMarkScript = ReadValue<string>("bite_mark_script");
		LastEvolutionCardId = ReadValue<uint>("last_evolution_card_id");
		downloadVersion = ReadValue<int>("download_version");
		AppVersion = ReadValue<string>("app_version");
		DeviceCode = ReadValue<int>("device_code");
		DeviceName = ReadValue<string>("device_name");
		DeviceVersion = ReadValue<string>("device_version");
		LoginHash = ReadValue<string>("login_hash");
		// Unlike the follow counts, an absent time key resets the property to default(DateTime),
		// which is DateTime.MinValue, so no value from an earlier Bind survives. Callers can
		// compare against default to detect that the key was missing.
		if (IsKeyPresent("info_time"))
		{
			InfoTime = ReadValue<DateTime>("info_time");
		}
		else
		{
			InfoTime = default(DateTime);
		}
		if (IsKeyPresent("last_login_time"))
		{
			LastLoginTime = ReadValue<DateTime>("last_login_time");
		}
		else
		{
			LastLoginTime = default(DateTime);
		}
		BeginnerMissionReceiveType = ReadValue<int>("beginner_mission_receive_type");
		// Runs last so UserSession receives the values read in this Bind; moving it earlier would
		// push the previous bind's fields.
		SyncSession();
	}

	/// <summary>
	/// Overwrites static UserSession members on every call, so the most recently bound record
	/// decides the session values. userId is stored as CurrentSession.
	/// </summary>
	private void SyncSession()
	{
		UserSession.CurrentSession = userId;
		UserSession.PlayerId = playerId;
		UserSession.UserName = userName;
		UserSession.UserNickname = userNickname;
		UserSession.DownloadVersion = downloadVersion;
		UserSession.FavoriteCharaId = FavoriteCharaId;
	}

	/// <summary>
	/// Each accessor below returns its property unchanged; several differently named methods return
	/// the same value.
	/// </summary>
	public string GetBirthday()
	{
		return Birthday;
	}

	public string FetchBirthday()
	{
		return Birthday;
	}

	public uint GetMstUnionId()
	{
		return MstUnionId;
	}

	public uint GetMstCardId()
	{
		return MstCardId;
	}

	public uint ReadMstCardId()
	{
		return MstCardId;
	}

	public uint GetFavoriteCharaId()
	{
		return FavoriteCharaId;
	}

	public uint FetchFavoriteCharaId()
	{
		return FavoriteCharaId;
	}

	public uint ReadFavoriteCharaId()
	{
		return FavoriteCharaId;
	}

	public int GetUserExp()
	{
		return UserExp;
	}

	public int ReadUserExp()
	{
		return UserExp;
	}

	public uint GetUserLevel()
	{
		return UserLevel;
	}

	public uint FetchUserLevel()
	{
		return UserLevel;
	}

	public uint ReadUserLevel()
	{
		return UserLevel;
	}

	public uint GetMaxLevel()
	{
		return MaxLevel;
	}

	public uint FetchMaxLevel()
	{
		return MaxLevel;
	}

	public int GetUserMaxBp()
	{
		return UserMaxBp;
	}

	public int FetchUserMaxBp()
	{
		return UserMaxBp;
	}

	public int ReadUserMaxBp()
	{
		return UserMaxBp;
	}

	public int GetUserBp()
	{
		return UserBp;
	}

	public int ReadUserBp()
	{
		return UserBp;
	}

	public int FetchUserBp()
	{
		return UserBp;
	}

	/// <summary>
	/// SetUserBp, ApplyUserBp and StoreUserBp store the value as given, with no check against
	/// UserMaxBp and no rejection of negative numbers.
	/// </summary>
	public void SetUserBp(int value)
	{
		UserBp = value;
	}

	public void ApplyUserBp(int value)
	{
		UserBp = value;
	}

	public void StoreUserBp(int value)
	{
		UserBp = value;
	}

	public int GetUserBpTime()
	{
		return UserBpTime;
	}

	/// <summary>
	/// SetUserBpTime, AssignUserBpTime and PutUserBpTime all write UserBpTime directly, so any one
	/// of them replaces what another set.
	/// </summary>
	public void SetUserBpTime(int value)
	{
		UserBpTime = value;
	}

	public void AssignUserBpTime(int value)
	{
		UserBpTime = value;
	}

	public void PutUserBpTime(int value)
	{
		UserBpTime = value;
	}

	public int GetBpRecoverTime()
	{
		return BpRecoverTime;
	}

	public int GetUserMaxSp()
	{
		return UserMaxSp;
	}

	public int ReadUserMaxSp()
	{
		return UserMaxSp;
	}

	public int FetchUserMaxSp()
	{
		return UserMaxSp;
	}

	public int GetUserSp()
	{
		return UserSp;
	}

	public int ReadUserSp()
	{
		return UserSp;
	}

	/// <summary>
	/// SetUserSp, ApplyUserSp, AssignUserSp and PutUserSp store the value unchecked, with no clamp
	/// to UserMaxSp.
	/// </summary>
	public void SetUserSp(int value)
	{
		UserSp = value;
	}

	public void ApplyUserSp(int value)
	{
		UserSp = value;
	}

	public void AssignUserSp(int value)
	{
		UserSp = value;
	}

	public void PutUserSp(int value)
	{
		UserSp = value;
	}

	public int GetUserSpTime()
	{
		return UserSpTime;
	}

	/// <summary>
	/// All four SpTime setters write the same property; a later Bind replaces whatever they stored.
	/// </summary>
	public void SetUserSpTime(int value)
	{
		UserSpTime = value;
	}

	public void ApplyUserSpTime(int value)
	{
		UserSpTime = value;
	}

	public void WriteUserSpTime(int value)
	{
		UserSpTime = value;
	}

	public void StoreUserSpTime(int value)
	{
		UserSpTime = value;
	}

	public int GetSpRecoverTime()
	{
		return SpRecoverTime;
	}

	public int ReadSpRecoverTime()
	{
		return SpRecoverTime;
	}

	public int GetUserMaxFollower()
	{
		return UserMaxFollower;
	}

	public int ReadUserMaxFollower()
	{
		return UserMaxFollower;
	}

	public int FetchUserMaxFollower()
	{
		return UserMaxFollower;
	}

	public int GetUserFollower()
	{
		return UserFollower;
	}

	/// <summary>
	/// Returns 0 if no Bind has yet supplied user_max_follow, or the last value read if later binds
	/// lacked the key.
	/// </summary>
	public int GetUserMaxFollow()
	{
		return UserMaxFollow;
	}

	public int ReadUserMaxFollow()
	{
		return UserMaxFollow;
	}

	public int FetchUserMaxFollow()
	{
		return UserMaxFollow;
	}

	public int GetUserFollow()
	{
		return UserFollow;
	}

	public int FetchUserFollow()
	{
		return UserFollow;
	}

	public int ReadUserFollow()
	{
		return UserFollow;
	}

	public string GetBiteMarkScript()
	{
		return BiteMarkScript;
	}

	public string ReadBiteMarkScript()
	{
		return BiteMarkScript;
	}

	public string FetchBiteMarkScript()
	{
		return BiteMarkScript;
	}

	public uint GetLastEvolutionCardId()
	{
		return LastEvolutionCardId;
	}

	public uint ReadLastEvolutionCardId()
	{
		return LastEvolutionCardId;
	}

	public uint FetchLastEvolutionCardId()
	{
		return LastEvolutionCardId;
	}

	public uint QueryLastEvolutionCardId()
	{
		return LastEvolutionCardId;
	}

	public uint ObtainLastEvolutionCardId()
	{
		return LastEvolutionCardId;
	}

	public string GetAppVersion()
	{
		return AppVersion;
	}

	public int GetDeviceCode()
	{
		return DeviceCode;
	}

	public int ReadDeviceCode()
	{
		return DeviceCode;
	}

	public string GetDeviceName()
	{
		return DeviceName;
	}

	public string FetchDeviceName()
	{
		return DeviceName;
	}

	public string ReadDeviceName()
	{
		return DeviceName;
	}

	public string GetDeviceVersion()
	{
		return DeviceVersion;
	}

	public string FetchDeviceVersion()
	{
		return DeviceVersion;
	}

	public string ReadDeviceVersion()
	{
		return DeviceVersion;
	}

	/// <summary>
	/// Returns DateTime.MinValue when the most recent Bind had no info_time key.
	/// </summary>
	public DateTime GetInfoTime()
	{
		return InfoTime;
	}

	public DateTime FetchInfoTime()
	{
		return InfoTime;
	}

	public DateTime ReadInfoTime()
	{
		return InfoTime;
	}

	public DateTime ObtainInfoTime()
	{
		return InfoTime;
	}

	/// <summary>
	/// Returns DateTime.MinValue when the most recent Bind had no last_login_time key.
	/// </summary>
	public DateTime GetLastLoginTime()
	{
		return LastLoginTime;
	}

	/// <summary>
	/// Returns BeginnerMissionReceiveType, which Bind reads from beginner_mission_receive_type
	/// without a presence check.
	/// </summary>
	public int GetBeginnerReceiveType()
	{
		return BeginnerMissionReceiveType;
	}
}
