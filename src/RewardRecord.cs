/*
 * Reads a record of three uint ids and a list of GameDataRecord entries out of a settings source
 * through SettingsReader. Each read method hands the source to a base-class source method,
 * replaces the id list with a new one, and opens a nested SettingsReader on one object value. It
 * then appends three uints from that nested reader and sets the reward list from an object list in
 * the outer source. Every id getter returns the one ids field and every reward accessor uses the
 * one rewards field, so the differing names select nothing different.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public class RewardRecord : SettingsReader
{
	/// <summary>
	/// Neither constructor body assigns this, so it stays null until a read method, Ids or SetIds
	/// sets it.
	/// </summary>
	private List<uint> ids;

	/// <summary>
	/// Each read method replaces this list with the list it reads, so a list fetched before a read
	/// is not the one held after it.
	/// </summary>
	private List<GameDataRecord> rewards;

	public RewardRecord()
	{
	}

	[SpecialName]
	public List<uint> GetProductIds()
	{
		return ids;
	}

	[SpecialName]
	public List<GameDataRecord> GetRewardInfo()
	{
		return rewards;
	}

	[SpecialName]
	public void SetRewardInfo(List<GameDataRecord> value)
	{
		rewards = value;
	}

	[SpecialName]
	public List<uint> GetEventIds()
	{
		return ids;
	}

	[SpecialName]
	public List<GameDataRecord> GetMstItems()
	{
		return rewards;
	}

	public List<GameDataRecord> Rewards
	{
		get
		{
			return rewards;
		}
		set 
		{
			rewards = value;
		}
	}

	[SpecialName]
	public List<uint> GetParamIds()
	{
		return ids;
	}

	/// <summary>
	/// After Bind, Ids[0], Ids[1] and Ids[2] hold the values under keys "1", "2" and "3" of the
	/// nested "achievement" object.
	/// </summary>
	public override void Bind(object source)
	{
		base.Bind(source);
		// A new list keeps a repeated Bind from appending to the ids of an earlier read.
		Ids = new List<uint>();
		// The three ids are read from this nested object, not from the outer source.
		SettingsReader reader = new SettingsReader(ReadValue<object>("achievement"));
		Ids.Add(reader.ReadValue<uint>("1"));
		Ids.Add(reader.ReadValue<uint>("2"));
		Ids.Add(reader.ReadValue<uint>("3"));
		// The reward list is read from the outer source.
		Rewards = ReadObjectList<GameDataRecord>("rewardInfo", null);
	}

	[SpecialName]
	public List<GameDataRecord> GetCorrelationRewards()
	{
		return rewards;
	}

	[SpecialName]
	public List<GameDataRecord> GetDecorRewards()
	{
		return rewards;
	}

    public List<uint> Ids
	{
		get
		{
			return ids;
		}
		set 
		{
			ids = value;
		}
	}

	public virtual void ReadCharaThumbnail(object source)
	{
		// Calling through base runs SettingsReader's ReplaceSource, not this class's override, so
		// the "common_decision" read does not happen here.
		base.ReplaceSource(source);
		SetIds(new List<uint>());
		SettingsReader reader = new SettingsReader(ReadValue<object>("chara_thum/chara_thum_"));
		// These three getters all return ids, so the values land at indices 0, 1 and 2 in call
		// order.
		GetCardIds().Add(reader.ReadValue<uint>("followResultType"));
		GetProductIds().Add(reader.ReadValue<uint>("productId"));
		GetDescriptionIds().Add(reader.ReadValue<uint>("item_description"));
		SetCharaSprRewards(ReadObjectList<GameDataRecord>("mstItemID", null));
	}

	[SpecialName]
	public List<uint> GetBackDataIds()
	{
		return ids;
	}

	[SpecialName]
	public void SetCorrelationRewards(List<GameDataRecord> value)
	{
		rewards = value;
	}

	public virtual void ReadEventType(object source)
	{
		base.Bind(source);
		Ids = new List<uint>();
		SettingsReader reader = new SettingsReader(ReadValue<object>("eventType"));
		GetDescriptionIds().Add(reader.ReadValue<uint>("mstCardID"));
		GetParamIds().Add(reader.ReadValue<uint>("cardParam"));
		GetTypeIds().Add(reader.ReadValue<uint>("type"));
		Rewards = ReadObjectList<GameDataRecord>("getDecorView", null);
	}

	[SpecialName]
	public void SetIds(List<uint> value)
	{
		ids = value;
	}

	[SpecialName]
	public List<uint> GetTypeIds()
	{
		return ids;
	}

	[SpecialName]
	public List<GameDataRecord> GetSortRewards()
	{
		return rewards;
	}

	public virtual void ReadBattleEffect(object source)
	{
		base.UpdateSource(source);
		SetIds(new List<uint>());
		SettingsReader reader = new SettingsReader(ReadValue<object>("battle_effect/ef_battle_cardskill_op_"));
		GetBackDataIds().Add(reader.ReadValue<uint>("back_data"));
		// Both GetTypeIds calls append to the same list, filling Ids[1] and then Ids[2].
		GetTypeIds().Add(reader.ReadValue<uint>("voice_all_card_story"));
		GetTypeIds().Add(reader.ReadValue<uint>("price_count"));
		SetItemRewards(ReadObjectList<GameDataRecord>("event/raid/", null));
	}

	/// <summary>
	/// A ReplaceSource call on a RewardRecord runs this read instead of SettingsReader's version.
	/// </summary>
	public override void ReplaceSource(object source)
	{
		base.ApplySource(source);
		SetIds(new List<uint>());
		SettingsReader reader = new SettingsReader(ReadValue<object>("common_decision"));
		GetEventIds().Add(reader.ReadValue<uint>("eventList"));
		GetLogIds().Add(reader.ReadValue<uint>("Log Register"));
		// This value becomes Ids[2], after the "eventList" and "Log Register" values.
		GetTypeIds().Add(reader.ReadValue<uint>("/"));
		SetItemRewards(ReadObjectList<GameDataRecord>("item", null));
	}

	public virtual void ReadCharaSprite(object source)
	{
		base.SetSource(source);
		SetIds(new List<uint>());
		SettingsReader reader = new SettingsReader(ReadValue<object>("00"));
		GetLogIds().Add(reader.ReadValue<uint>("."));
		GetTypeIds().Add(reader.ReadValue<uint>(""));
		GetBackDataIds().Add(reader.ReadValue<uint>("mission_complete_title"));
		SetCharaSprRewards(ReadObjectList<GameDataRecord>("chara_spr", null));
	}
    
    [SpecialName]
    public List<uint> GetLogIds()
    {
        return ids;
    }

    /// <summary>
    /// The source goes only to the base constructor; this body assigns neither field.
    /// </summary>
    public RewardRecord(object source)
		: base(source)
	{
	}

	[SpecialName]
	public void SetItemRewards(List<GameDataRecord> value)
	{
		rewards = value;
	}

	public virtual void ReadScriptCorrelation(object source)
	{
		// As in ReadCharaThumbnail, base skips this class's ReplaceSource override.
		base.ReplaceSource(source);
		Ids = new List<uint>();
		SettingsReader reader = new SettingsReader(ReadValue<object>("scriptName"));
		// Ids[0] and Ids[1] both come from GetTypeIds calls, and Ids[2] comes from
		// "correlationTitle".
		GetTypeIds().Add(reader.ReadValue<uint>("accessToken"));
		GetTypeIds().Add(reader.ReadValue<uint>("cdf_icon_type_s_{0}"));
		GetParamIds().Add(reader.ReadValue<uint>("correlationTitle"));
		SetCorrelationRewards(ReadObjectList<GameDataRecord>("correlation", null));
	}

    [SpecialName]
    public List<uint> GetCardIds()
    {
        return ids;
    }

    public virtual void ReadPopupMultiSelect(object source)
	{
		base.ApplySource(source);
		Ids = new List<uint>();
		SettingsReader reader = new SettingsReader(ReadValue<object>("PopupMultiSelect"));
		GetCardIds().Add(reader.ReadValue<uint>("CardSelectBase"));
		GetBackDataIds().Add(reader.ReadValue<uint>("min_level"));
		GetDescriptionIds().Add(reader.ReadValue<uint>("- コンティニュー"));
		// The reward list is taken from "sort" in the outer source, not from the
		// "PopupMultiSelect" object.
		SetItemRewards(ReadObjectList<GameDataRecord>("sort", null));
	}

	[SpecialName]
	public List<GameDataRecord> GetChildRewards()
	{
		return rewards;
	}

    [SpecialName]
    public List<uint> GetDescriptionIds()
    {
        return ids;
    }

    [SpecialName]
    public void SetCharaSprRewards(List<GameDataRecord> value)
	{
		rewards = value;
	}

	[SpecialName]
	public List<GameDataRecord> GetRewardList()
	{
		return rewards;
	}
}
