/*
 * Reads one unsigned number and one list of integers from a source object through the
 * SettingsReader base, and exposes them under many accessor names. Every uint getter and setter,
 * and ParamId, reads or writes the single paramId field. Every List<int> getter and setter, and
 * IdList, reads or writes the single idList field, so the different names never select different
 * storage. Bind, UpdateSource and each Apply method pass the source to a base method, overwrite
 * paramId from one key, install a new list, then fill it by parsing each element of a list read
 * from a second key. A later call replaces whatever state an earlier call left.
 */
using System.Collections.Generic;
using System.Diagnostics;

public class ApiRequestModel : SettingsReader
{
	/// <summary>
	/// Backing store for every uint accessor. The attribute hides it from debugger variable views,
	/// so inspect the value through ParamId instead.
	/// </summary>
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint paramId;

	/// <summary>
	/// Backing store for every List&lt;int&gt; accessor. Getters return this same instance rather
	/// than a copy, so a caller that adds to a returned list changes the model's state.
	/// </summary>
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private List<int> idList;

	/// <summary>
	/// Writes the shared paramId, so it overwrites any value stored through a differently named
	/// setter.
	/// </summary>
	public void SetStoryId(uint value)
	{
		paramId = value;
	}

	/// <summary>
	/// The list must be replaced before the loop. GetDeviceIds2 returns idList, so without that
	/// step the parsed numbers would be appended to the previous list, or the Add would throw if
	/// idList were still null.
	/// </summary>
	public virtual void ApplyMainStoryRequest(object source)
	{
		base.SetSource(source);
		SetFileListId(ReadValue<uint>("tutorial/selectMainStory"));
		SetTermsIds(new List<int>());
		List<object> list = ReadValue<List<object>>("userID");
		// Each element goes through ToString and then int.Parse. A boxed 12 and the string "12"
		// both become 12. Text such as "3.5" throws FormatException, "3000000000" throws
		// OverflowException, and a null element, or a null list from ReadValue, throws
		// NullReferenceException. After such a throw, paramId is already updated and the list is
		// partly filled.
		foreach (object item in list)
		{
			GetDeviceIds2().Add(int.Parse(item.ToString()));
		}
	}

	public uint GetStoryIdValue()
	{
		return paramId;
	}

	public void SetStoryIds(List<int> value)
	{
		idList = value;
	}

	public uint GetFileIdValue()
	{
		return paramId;
	}

	public void SetFileIds(List<int> value)
	{
		idList = value;
	}

	public void SetUnionIds(List<int> value)
	{
		idList = value;
	}

	public virtual void ApplyFileListRequest(object source)
	{
		// This calls base.Bind directly, so the Bind override in this class does not run here. The
		// uint read still lands in paramId, here through SetCardParamId.
		base.Bind(source);
		SetCardParamId(ReadValue<uint>("download/fileList"));
		SetStoryIds(new List<int>());
		List<object> list = ReadValue<List<object>>("user_sp");
		foreach (object item in list)
		{
			GetFileIds().Add(int.Parse(item.ToString()));
		}
	}

	public uint GetUnionIdValue()
	{
		return paramId;
	}

	public uint GetDamageIdValue()
	{
		return paramId;
	}

	public uint GetRetryFlagValue()
	{
		return paramId;
	}

	public void SetDamageIds(List<int> value)
	{
		idList = value;
	}

	public uint GetSkillRateValue()
	{
		return paramId;
	}

	public void SetFileListId(uint value)
	{
		paramId = value;
	}

	public virtual void ApplyUnionRequest(object source)
	{
		base.ResetSource(source);
		SetMstUnionId(ReadValue<uint>("mstUnionID"));
		SetStoryIds(new List<int>());
		List<object> list = ReadValue<List<object>>("rejectHealCallback");
		foreach (object item in list)
		{
			GetFriendIds().Add(int.Parse(item.ToString()));
		}
	}

	public void SetRetryIds(List<int> value)
	{
		idList = value;
	}

	public void SetUnionId(uint value)
	{
		paramId = value;
	}

	public virtual void ApplyDamageListRequest(object source)
	{
		base.HCDOAAOEFCI(source);
		SetDamageListId(ReadValue<uint>("damageList"));
		SetUnionIds(new List<int>());
		List<object> list = ReadValue<List<object>>("areaID");
		foreach (object item in list)
		{
			GetDamageIds().Add(int.Parse(item.ToString()));
		}
	}

	public List<int> GetStoryIds()
	{
		return idList;
	}

	public uint GetTermsIdValue()
	{
		return paramId;
	}

	public List<int> GetFileIds()
	{
		return idList;
	}

	public uint GetUserIdValue()
	{
		return paramId;
	}

	public List<int> GetUnionIds()
	{
		return idList;
	}

	public void SetDamageId(uint value)
	{
		paramId = value;
	}

	public uint GetDamageListValue()
	{
		return paramId;
	}

	public virtual void ApplyCardParamRequest(object source)
	{
		base.HCDOAAOEFCI(source);
		SetCardParamId(ReadValue<uint>("userCardParamData"));
		SetDefaultIds(new List<int>());
		List<object> list = ReadValue<List<object>>("gacha_consume_confirm_popup_not_billing_item_count");
		foreach (object item in list)
		{
			GetTermsIds().Add(int.Parse(item.ToString()));
		}
	}

	public uint GetCardIdValue()
	{
		return paramId;
	}

	public void SetSkillIds(List<int> value)
	{
		idList = value;
	}

	public void SetTermsIds(List<int> value)
	{
		idList = value;
	}

	public uint GetGachaIdValue()
	{
		return paramId;
	}

	public virtual void ApplyPvpBattleRequest(object source)
	{
		// base.UpdateSource reaches the base implementation, not the override at the end of this
		// class. The reads in that override therefore do not happen here.
		base.UpdateSource(source);
		SetBattleSkillId(ReadValue<uint>("skill_rate"));
		SetUnionIds(new List<int>());
		List<object> list = ReadValue<List<object>>("pvp/battlePlayerList");
		foreach (object item in list)
		{
			GetPvpIdsPlaceholder().Add(int.Parse(item.ToString()));
		}
	}

	public void SetPvpId(uint value)
	{
		paramId = value;
	}

	public List<int> GetDamageIds()
	{
		return idList;
	}

	public List<int> GetRetryIds()
	{
		return idList;
	}

	public List<int> GetSkillIds()
	{
		return idList;
	}

	/// <summary>
	/// Hands the source to the base constructor and reads nothing itself.
	/// </summary>
	public ApiRequestModel(object source)
		: base(source)
	{
	}

	public void SetDefaultId(uint value)
	{
		paramId = value;
	}

	public List<int> GetTermsIds()
	{
		return idList;
	}

	public void SetFriendLimit(uint value)
	{
		paramId = value;
	}

	public uint GetUserIds()
	{
		return paramId;
	}

	public uint GetEvolutionIdValue()
	{
		return paramId;
	}

	/// <summary>
	/// Override that runs when Bind is called on this type through a SettingsReader reference.
	/// base.Bind runs first. Then both fields are rebuilt the same way the Apply methods rebuild
	/// them, but through the ParamId and IdList properties instead of the named setters.
	/// </summary>
	public override void Bind(object source)
	{
		base.Bind(source);
		ParamId = ReadValue<uint>("mst_unit_skill_id");
		IdList = new List<int>();
		List<object> list = ReadValue<List<object>>("position");
		foreach (object item in list)
		{
			IdList.Add(int.Parse(item.ToString()));
		}
	}

	public uint GetPointTimeValue()
	{
		return paramId;
	}

	public uint GetCardIdValue2()
	{
		return paramId;
	}

	public List<int> GetEvolutionIds()
	{
		return idList;
	}

	public uint GetDamageListIds()
	{
		return paramId;
	}

	public uint GetIdValue()
	{
		return paramId;
	}

	public void SetRetryFlag(uint value)
	{
		paramId = value;
	}

	public void SetSkillRate(uint value)
	{
		paramId = value;
	}

	/// <summary>
	/// IdList and GetStoryIds both refer to idList, so the parsed numbers land in the list created
	/// on the line before.
	/// </summary>
	public virtual void ApplyAlbumReleaseRequest(object source)
	{
		base.ApplySource(source);
		SetCardParamId(ReadValue<uint>("album/releaseAlbum"));
		IdList = new List<int>();
		List<object> list = ReadValue<List<object>>("eventName");
		foreach (object item in list)
		{
			GetStoryIds().Add(int.Parse(item.ToString()));
		}
	}

	public uint GetAlbumIdValue2()
	{
		return paramId;
	}

	/// <summary>
	/// Property view of the same list as every Get...Ids and Set...Ids method. Assigning null here
	/// leaves the list getters returning null until Bind, UpdateSource or an Apply method installs
	/// a new list.
	/// </summary>
	public List<int> IdList
	{
		get
		{
			return idList;
		}
		set
		{
			idList = value;
		}
	}

	public List<int> GetPointIds()
	{
		return idList;
	}

	public uint GetOpenUrlIdValue()
	{
		return paramId;
	}

	public virtual void ApplyActivityRequest(object source)
	{
		base.HCDOAAOEFCI(source);
		SetActivityId(ReadValue<uint>("currentActivity"));
		SetStoryIds(new List<int>());
		List<object> list = ReadValue<List<object>>("mst_personal_status");
		foreach (object item in list)
		{
			GetTermsIds().Add(int.Parse(item.ToString()));
		}
	}

	public void SetTermsId(uint value)
	{
		paramId = value;
	}

	public virtual void ApplyEvolutionRequest(object source)
	{
		base.ReplaceSource(source);
		SetPointTime(ReadValue<uint>("evolution_state"));
		SetPvpIds(new List<int>());
		List<object> list = ReadValue<List<object>>("com_icon_rank_{0}");
		foreach (object item in list)
		{
			GetUnionIds().Add(int.Parse(item.ToString()));
		}
	}

	public void SetUserId(uint value)
	{
		paramId = value;
	}

	public void SetEvolutionIds(List<int> value)
	{
		idList = value;
	}

	public uint GetCharacterIdValue()
	{
		return paramId;
	}

	public uint GetRaidIdValue()
	{
		return paramId;
	}

	public List<int> GetCardIds()
	{
		return idList;
	}

	public uint GetMstUnionIdValue()
	{
		return paramId;
	}

	public void SetEvolutionId(uint value)
	{
		paramId = value;
	}

	public virtual void ApplyOpenUrlRequest(object source)
	{
		base.Bind(source);
		SetDamageId(ReadValue<uint>("open_URL"));
		SetPointIds(new List<int>());
		List<object> list = ReadValue<List<object>>("presentList");
		foreach (object item in list)
		{
			GetSkillIds().Add(int.Parse(item.ToString()));
		}
	}

	public void SetPointIds(List<int> value)
	{
		idList = value;
	}

	public List<int> GetDeviceIds()
	{
		return idList;
	}

	public void SetCardIds(List<int> value)
	{
		idList = value;
	}

	public virtual void ApplyPointReceiveRequest(object source)
	{
		base.ReplaceSource(source);
		SetPointTime(ReadValue<uint>("point_receive_time"));
		SetUnionIds(new List<int>());
		List<object> list = ReadValue<List<object>>("raid_boss_image");
		foreach (object item in list)
		{
			GetCardIds().Add(int.Parse(item.ToString()));
		}
	}

	public void SetDamageListIds(List<int> value)
	{
		idList = value;
	}

	public void SetDeviceId(uint value)
	{
		paramId = value;
	}

	public uint GetButtonIdValue()
	{
		return paramId;
	}

	public uint GetLastIdValue()
	{
		return paramId;
	}

	/// <summary>
	/// A retry request ends with the same shape of state as any other request: paramId holds the
	/// uint read, and idList holds the parsed list. The method names it calls do not mark which
	/// request filled them.
	/// </summary>
	public virtual void ApplyRetryRequest(object source)
	{
		base.ReplaceSource(source);
		SetRetryFlag(ReadValue<uint>("retryFlag"));
		SetTermsIds(new List<int>());
		List<object> list = ReadValue<List<object>>("user_max_bp");
		foreach (object item in list)
		{
			GetSkillIds().Add(int.Parse(item.ToString()));
		}
	}

	public void SetGachaId(uint value)
	{
		paramId = value;
	}

	public uint GetFrameIdValue()
	{
		return paramId;
	}

	public void SetGachaIds(List<int> value)
	{
		idList = value;
	}

	public void SetCardParamId(uint value)
	{
		paramId = value;
	}

	public void SetDamageListId(uint value)
	{
		paramId = value;
	}

	public List<int> GetDeviceIds2()
	{
		return idList;
	}

	public virtual void ApplyUserCardRequest(object source)
	{
		base.Bind(source);
		SetUserId(ReadValue<uint>("user_id"));
		SetPointIds(new List<int>());
		List<object> list = ReadValue<List<object>>("card_no");
		foreach (object item in list)
		{
			GetCardIds().Add(int.Parse(item.ToString()));
		}
	}

	public virtual void ApplyCommonButtonRequest(object source)
	{
		base.ReplaceSource(source);
		SetUserId(ReadValue<uint>("#,0"));
		SetTermsIds(new List<int>());
		List<object> list = ReadValue<List<object>>("com_btn_m_off_red");
		foreach (object item in list)
		{
			GetStoryIds().Add(int.Parse(item.ToString()));
		}
	}

	public void SetDefaultIds(List<int> value)
	{
		idList = value;
	}

	public void SetButtonId(uint value)
	{
		paramId = value;
	}

	public virtual void ApplyFrameRequest(object source)
	{
		base.ResetSource(source);
		SetStoryId(ReadValue<uint>("gch_frame_{0}"));
		SetFileIds(new List<int>());
		List<object> list = ReadValue<List<object>>("(");
		foreach (object item in list)
		{
			GetFileIds().Add(int.Parse(item.ToString()));
		}
	}

	public void SetBattleSkillId(uint value)
	{
		paramId = value;
	}

	/// <summary>
	/// Leaves paramId at 0 and idList null, so list getters return null and direct Adds through
	/// them throw until a list is assigned.
	/// </summary>
	public ApiRequestModel()
	{
	}

	public virtual void ApplyDeviceCodeRequest(object source)
	{
		base.UpdateSource(source);
		SetDeviceId(ReadValue<uint>("device_code"));
		SetGachaIds(new List<int>());
		List<object> list = ReadValue<List<object>>("pvp_icon_victory");
		foreach (object item in list)
		{
			GetDeviceIds().Add(int.Parse(item.ToString()));
		}
	}

	public uint GetLastIdValue2()
	{
		return paramId;
	}

	/// <summary>
	/// SetPointTime, SetDamageListIds and GetStoryIds look like separate slots, but they touch only
	/// the two shared fields. The net effect matches every other Apply method.
	/// </summary>
	public virtual void ApplyFriendLimitRequest(object source)
	{
		base.SetSource(source);
		SetPointTime(ReadValue<uint>("friend_follower_limit"));
		SetDamageListIds(new List<int>());
		List<object> list = ReadValue<List<object>>("enemy_spr");
		foreach (object item in list)
		{
			GetStoryIds().Add(int.Parse(item.ToString()));
		}
	}

	public void SetCharacterId(uint value)
	{
		paramId = value;
	}

	public List<int> GetFriendIds()
	{
		return idList;
	}

	public void SetPointTime(uint value)
	{
		paramId = value;
	}

	public void SetMstUnionId(uint value)
	{
		paramId = value;
	}

	public List<int> GetActivityIds()
	{
		return idList;
	}

	public uint GetBattleSkillIdValue()
	{
		return paramId;
	}

	public virtual void ApplyBackMenuRequest(object source)
	{
		base.SetSource(source);
		ParamId = ReadValue<uint>("gacha_union_change_popup_title");
		SetSkillIds(new List<int>());
		List<object> list = ReadValue<List<object>>("back_menu");
		foreach (object item in list)
		{
			GetFileIds().Add(int.Parse(item.ToString()));
		}
	}

	public virtual void ApplyRaidBossRequest(object source)
	{
		base.SetSource(source);
		SetDeviceId(ReadValue<uint>("Base Layer.Bushou_Roop_B"));
		SetRetryIds(new List<int>());
		List<object> list = ReadValue<List<object>>("card_btl_thum/ca_btl_thum_");
		foreach (object item in list)
		{
			GetCardIds().Add(int.Parse(item.ToString()));
		}
	}

	public uint GetAlbumIdValue()
	{
		return paramId;
	}

	public void SetCoopId(uint value)
	{
		paramId = value;
	}

	public List<int> GetDefaultIds()
	{
		return idList;
	}

	public List<int> GetPvpIdsPlaceholder()
	{
		return idList;
	}

	public void SetActivityId(uint value)
	{
		paramId = value;
	}

	public virtual void ApplyDefaultRequest(object source)
	{
		base.ResetSource(source);
		SetDefaultId(ReadValue<uint>("def"));
		SetDefaultIds(new List<int>());
		List<object> list = ReadValue<List<object>>("data_regist_popup_title");
		foreach (object item in list)
		{
			GetDefaultIds().Add(int.Parse(item.ToString()));
		}
	}

	public virtual void ApplyCustomCharacterRequest(object source)
	{
		base.ApplySource(source);
		SetCharacterId(ReadValue<uint>("Custom/ToonCharacter"));
		SetGachaIds(new List<int>());
		List<object> list = ReadValue<List<object>>("mst_card");
		foreach (object item in list)
		{
			GetUnionIds().Add(int.Parse(item.ToString()));
		}
	}

	public virtual void ApplyGachaDisplayRequest(object source)
	{
		base.HCDOAAOEFCI(source);
		SetGachaId(ReadValue<uint>("gachaDisplayId"));
		SetStoryIds(new List<int>());
		List<object> list = ReadValue<List<object>>("battle_retire_title");
		foreach (object item in list)
		{
			GetUnionIds().Add(int.Parse(item.ToString()));
		}
	}

	public void SetPvpIds(List<int> value)
	{
		idList = value;
	}

	public List<int> GetCoopIds()
	{
		return idList;
	}

	public virtual void ApplyCoopRequest(object source)
	{
		base.ResetSource(source);
		SetCoopId(ReadValue<uint>("coop_title"));
		SetCardIds(new List<int>());
		List<object> list = ReadValue<List<object>>("voice_union");
		foreach (object item in list)
		{
			GetSkillIds().Add(int.Parse(item.ToString()));
		}
	}

	public void SetCoopIds(List<int> value)
	{
		idList = value;
	}

	/// <summary>
	/// Calls base.ResetSource rather than base.UpdateSource, so any base UpdateSource logic is
	/// skipped whenever this override is used. The new list comes from SetCardIds and is filled
	/// through GetDeviceIds2, which both use idList.
	/// </summary>
	public override void UpdateSource(object source)
	{
		base.ResetSource(source);
		SetTermsId(ReadValue<uint>("PopupTermsOfService"));
		SetCardIds(new List<int>());
		List<object> list = ReadValue<List<object>>("PopupGachaDisChargeList");
		foreach (object item in list)
		{
			GetDeviceIds2().Add(int.Parse(item.ToString()));
		}
	}

	/// <summary>
	/// Equivalent to every Get...Value method and every uint setter. Bind and ApplyBackMenuRequest
	/// write through this property.
	/// </summary>
	public uint ParamId
	{
		get
		{
			return paramId;
		}
		set
		{
			paramId = value;
		}
	}

	/// <summary>
	/// Stores into the shared paramId. GetLastIdValue, GetLastIdValue2 and all other uint getters
	/// then return whatever value any setter, Bind, UpdateSource or Apply method wrote last.
	/// </summary>
	public void SetLastId(uint value)
	{
		paramId = value;
	}
}
