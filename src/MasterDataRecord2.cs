/*
 * Holds an unsigned item id and a signed count read from a keyed source through the SettingsReader
 * base. Bind and each Read method first hand the source object to a base method, then fill both
 * fields with ReadValue under two string keys. Because the keys differ per method, what the fields
 * hold depends on which method ran last. Setters are private, so only these methods change the
 * values.
 */
using System.Diagnostics;

public class MasterDataRecord2 : SettingsReader
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint itemId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int count;

	public uint ItemId
	{
		get
		{
			return itemId;
		}
		private set
		{
			itemId = value;
		}
	}

	public int Count
	{
		get
		{
			return count;
		}
		private set
		{
			count = value;
		}
	}

	/// <summary>
	/// Both fields stay zero until Bind or a Read method runs.
	/// </summary>
	public MasterDataRecord2()
	{
	}

	/// <summary>
	/// This constructor passes the source to the base and reads no keys itself.
	/// </summary>
	public MasterDataRecord2(object IKBIJCEGAAI) : base(IKBIJCEGAAI)
	{
	}

	/// <summary>
	/// Every Get method returns one of the two fields unchanged, with no limit or calculation, so
	/// GetCountLimit and GetCountStock always return the same number.
	/// </summary>
	public int GetCountPrimary()
	{
		return count;
	}

	public int GetCountSecondary()
	{
		return count;
	}

	public int GetCountSnapshot()
	{
		return count;
	}

	public int GetCountLimit()
	{
		return count;
	}

	public int GetCountCurrent()
	{
		return count;
	}

	public uint GetIdFallback()
	{
		return itemId;
	}

	public uint GetIdDisplay()
	{
		return itemId;
	}

	public int GetCountTotal()
	{
		return count;
	}

	public uint GetIdStored()
	{
		return itemId;
	}

	public uint GetIdRequired()
	{
		return itemId;
	}

	public int GetCountBase()
	{
		return count;
	}

	public uint GetIdMaximum()
	{
		return itemId;
	}

	public int GetCountStock()
	{
		return count;
	}

	public int GetCountAmount()
	{
		return count;
	}

	public uint GetIdMinimum()
	{
		return itemId;
	}

	public int GetCountRemaining()
	{
		return count;
	}

	public uint GetIdOffset()
	{
		return itemId;
	}

	public int GetCountReserved()
	{
		return count;
	}

	public int GetCountHeld()
	{
		return count;
	}

	public int GetCountPending()
	{
		return count;
	}

	public int GetCountSlot()
	{
		return count;
	}

	public uint GetIdBonus()
	{
		return itemId;
	}

	public uint GetIdExtra()
	{
		return itemId;
	}

	public uint GetIdVisible()
	{
		return itemId;
	}

	/// <summary>
	/// The source goes to base.Bind before either key is read, so ReadValue reads from the object
	/// just passed.
	/// </summary>
	public override void Bind(object IKBIJCEGAAI)
	{
		base.Bind(IKBIJCEGAAI);
		ItemId = ReadValue<uint>("mst_item_id");
		Count = ReadValue<int>("count");
	}

	/// <summary>
	/// Reads the same two keys as Bind, but hands the source over through ReplaceSource instead of
	/// Bind.
	/// </summary>
	public virtual void ReadDefaultValues(object IKBIJCEGAAI)
	{
		base.ReplaceSource(IKBIJCEGAAI);
		ItemId = ReadValue<uint>("mst_item_id");
		Count = ReadValue<int>("count");
	}

	public virtual void ReadDeviceData(object IKBIJCEGAAI)
	{
		base.SetSource(IKBIJCEGAAI);
		// Unlike Bind, the read routines below take ItemId and Count from other keys, so
		// the same two fields can hold values that are not an item id and a quantity.
		ItemId = ReadValue<uint>("mst_roulette_box_phase_id");
		Count = ReadValue<int>("deviceCode");
	}

	public virtual void ReadPvpBattleData(object IKBIJCEGAAI)
	{
		base.ResetSource(IKBIJCEGAAI);
		ItemId = ReadValue<uint>("battle_raidlose_message");
		Count = ReadValue<int>("mstPvpID");
	}

	public virtual void ReadMenuSelectData(object IKBIJCEGAAI)
	{
		base.ApplySource(IKBIJCEGAAI);
		ItemId = ReadValue<uint>("MenuPvPBattleSelect");
		Count = ReadValue<int>("DeleteDirectory");
	}

	public virtual void ReadRewardData(object IKBIJCEGAAI)
	{
		// Uses the same base call as ReadSkillRankingData, with different keys.
		base.HCDOAAOEFCI(IKBIJCEGAAI);
		ItemId = ReadValue<uint>("name");
		Count = ReadValue<int>("rewardDataList");
	}

	public virtual void ReadSkillRankingData(object IKBIJCEGAAI)
	{
		base.HCDOAAOEFCI(IKBIJCEGAAI);
		ItemId = ReadValue<uint>("skillEff");
		Count = ReadValue<int>("ranking_delivery_time");
	}

	public virtual void ReadShopBannerData(object IKBIJCEGAAI)
	{
		base.ResetSource(IKBIJCEGAAI);
		ItemId = ReadValue<uint>("banner_image");
		Count = ReadValue<int>("mst_shop_id");
	}

	public virtual void ReadStaminaUnlockData(object IKBIJCEGAAI)
	{
		base.ReplaceSource(IKBIJCEGAAI);
		ItemId = ReadValue<uint>("common_stamina_lack_title");
		Count = ReadValue<int>("ef_story_unlock_01");
	}
}
