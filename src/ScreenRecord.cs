/*
 * Holds one record of two strings and two integers, filled from a source object by loaders that
 * each pass the source to a base-class method and then read four keyed values through ReadValue.
 * Every loader writes all four fields, so the latest load wins and nothing from an earlier load
 * survives. Values change only through private setters. Many public accessors return the same
 * stored values.
 */
using System.Diagnostics;

public class ScreenRecord : SettingsReader
{
	/// <summary>
	/// Hiding the backing fields from the debugger leaves only the properties visible, so each
	/// value shows once while debugging.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string primaryText;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string secondaryText;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int variant;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int index;

	/// <summary>
	/// Like every private Set method here, this stores its argument unchecked, so negative integers
	/// and null strings go straight into the field.
	/// </summary>
	private void SetStoryIndex(int value)
	{
		index = value;
	}

	private void SetSoundText(string value)
	{
		secondaryText = value;
	}

	/// <summary>
	/// Each public Get, Read and Peek accessor returns a field exactly as last stored, with no
	/// defaulting, so callers must handle a null string or a zero integer.
	/// </summary>
	public string GetPrimaryText()
	{
		return primaryText;
	}

	public int GetVariant()
	{
		return variant;
	}

	public string GetSecondaryText()
	{
		return secondaryText;
	}

	public int ReadVariant()
	{
		return variant;
	}

	public string ReadSecondaryText()
	{
		return secondaryText;
	}

	private void SetMediaIndex(int value)
	{
		index = value;
	}

	public int PeekVariant()
	{
		return variant;
	}

	/// <summary>
	/// The source goes to the base method first and the four reads follow, so any state the base
	/// call sets is in place before ReadValue runs.
	/// </summary>
	public virtual void LoadMenuFields(object source)
	{
		base.ApplySource(source);
		PrimaryText = this.ReadValue<string>("open_menu");
		SetMenuText(this.ReadValue<string>("skillName"));
		Variant = this.ReadValue<int>("cdf_icon_type_{0}_evolution");
		SetMenuIndex(this.ReadValue<int>("option_gameoption_category_notice"));
	}

	public virtual void LoadStoryFields(object source)
	{
		// This is the only loader that hands the source to HCDOAAOEFCI rather than to ApplySource,
		// Bind or SetSource.
		base.HCDOAAOEFCI(source);
		PrimaryText = this.ReadValue<string>("story/selectMain");
		SetStoryText(this.ReadValue<string>("currentActivity"));
		Variant = this.ReadValue<int>("off");
		SetStoryIndex(this.ReadValue<int>(" path="));
	}

	public int GetIndex()
	{
		return index;
	}

	public int ReadIndex()
	{
		return index;
	}

	private void SetUpdatedIndex(int value)
	{
		index = value;
	}

	public int GetVariantValue()
	{
		return variant;
	}

	public string GetSecondaryValue()
	{
		return secondaryText;
	}

	public int GetIndexValue()
	{
		return index;
	}

	public int PeekIndex()
	{
		return index;
	}

	/// <summary>
	/// The base update runs first, then the four fields are read again and overwritten, replacing
	/// values from any earlier load.
	/// </summary>
	public override void UpdateSource(object source)
	{
		base.UpdateSource(source);
		PrimaryText = this.ReadValue<string>("levelUpReward");
		SetUpdatedText(this.ReadValue<string>("#,0"));
		SetUpdatedVariant(this.ReadValue<int>("PopupCommonCustomeMessage"));
		SetUpdatedIndex(this.ReadValue<int>("未処理の戦刻石を購入しました"));
	}

	public string GetPrimaryValue()
	{
		return primaryText;
	}

	private void SetPrimaryText(string value)
	{
		primaryText = value;
	}

	private void SetSkillVariant(int value)
	{
		variant = value;
	}

	public virtual void LoadTutorialFields(object source)
	{
		base.ApplySource(source);
		SetPrimaryText(this.ReadValue<string>("tutorial_text"));
		SetListText(this.ReadValue<string>("ranking"));
		Variant = this.ReadValue<int>("h");
		SetTutorialIndex(this.ReadValue<int>("user_max_bp"));
	}

	/// <summary>
	/// The private setter lets loaders such as LoadBattleFields assign Index directly, while
	/// outside code can only read it.
	/// </summary>
	public int Index
	{
		get
		{
			return index;
		}
		private set
		{
			index = value;
		}
	}

	public int Variant
	{
		get
		{
			return variant;
		}
		private set
		{
			variant = value;
		}
	}

	public virtual void LoadSkillFields(object source)
	{
		base.Bind(source);
		PrimaryText = this.ReadValue<string>("mst_skill");
		SetListText(this.ReadValue<string>("userItemDataList"));
		SetSkillVariant(this.ReadValue<int>("type"));
		SetMenuIndex(this.ReadValue<int>("followResultType"));
	}

	private void SetRetryVariant(int value)
	{
		variant = value;
	}

	private void SetBannerVariant(int value)
	{
		variant = value;
	}

	private void SetMenuText(string value)
	{
		secondaryText = value;
	}

	private void SetTutorialIndex(int value)
	{
		index = value;
	}

	private void SetUpdatedText(string value)
	{
		secondaryText = value;
	}

	private void SetBannerText(string value)
	{
		secondaryText = value;
	}

	public int GetIndexFromStore()
	{
		return index;
	}

	/// <summary>
	/// Leaves every field at its default, null strings and zero integers, until a loader, Bind or
	/// UpdateSource runs.
	/// </summary>
	public ScreenRecord()
	{
	}

	public int GetVariantRecord()
	{
		return variant;
	}

	public string GetPrimaryCopy()
	{
		return primaryText;
	}

	public string PrimaryText
	{
		get
		{
			return primaryText;
		}
		private set
		{
			primaryText = value;
		}
	}

	/// <summary>
	/// Only forwards the source to the base constructor; this constructor itself assigns none of
	/// the four fields.
	/// </summary>
	public ScreenRecord(object source) : base(source)
	{
	}

	private void SetListText(string value)
	{
		secondaryText = value;
	}

	public virtual void LoadSoundFields(object source)
	{
		base.SetSource(source);
		PrimaryText = this.ReadValue<string>("/sound");
		SetSoundText(this.ReadValue<string>("selected_card_id"));
		SetSoundVariant(this.ReadValue<int>("card_list_thum/ca_list_thum_"));
		SetMediaIndex(this.ReadValue<int>("damageList"));
	}

	public string GetPrimaryFromData()
	{
		return primaryText;
	}

	public string GetSecondaryFromData()
	{
		return secondaryText;
	}

	public virtual void LoadBannerFields(object source)
	{
		base.Bind(source);
		PrimaryText = this.ReadValue<string>("banner_image");
		SetBannerText(this.ReadValue<string>("name"));
		SetBannerVariant(this.ReadValue<int>("border_count"));
		SetMediaIndex(this.ReadValue<int>("]"));
	}

	private void SetUpdatedVariant(int value)
	{
		variant = value;
	}

	private void SetStoryText(string value)
	{
		secondaryText = value;
	}

	private void SetMenuIndex(int value)
	{
		index = value;
	}

	public int GetIndexFromLookup()
	{
		return index;
	}

	public string GetPrimaryFromLookup()
	{
		return primaryText;
	}

	public string SecondaryText
	{
		get
		{
			return secondaryText;
		}
		private set
		{
			secondaryText = value;
		}
	}

	public virtual void LoadBattleFields(object source)
	{
		base.SetSource(source);
		PrimaryText = this.ReadValue<string>("mstCardID");
		SetStoryText(this.ReadValue<string>("battleComeBackID"));
		SetBattleVariant(this.ReadValue<int>("reward_count"));
		Index = this.ReadValue<int>("mst_event_id");
	}

	/// <summary>
	/// Because base.Bind is a non-virtual call, LoadSkillFields and LoadBannerFields reach the base
	/// Bind and skip this override's reads. Calling Bind on a ScreenRecord runs the base first,
	/// then fills all four fields.
	/// </summary>
	public override void Bind(object source)
	{
		base.Bind(source);
		PrimaryText = this.ReadValue<string>("charaMessage");
		SecondaryText = this.ReadValue<string>("charaVoiceFileName");
		Variant = this.ReadValue<int>("face");
		Index = this.ReadValue<int>("form");
	}

	private void SetBattleVariant(int value)
	{
		variant = value;
	}

	/// <summary>
	/// Mixes properties and a private Set method, but both write the same backing fields.
	/// </summary>
	public virtual void LoadRetryFields(object source)
	{
		base.ApplySource(source);
		PrimaryText = this.ReadValue<string>("retryFlag");
		SecondaryText = this.ReadValue<string>("level");
		SetRetryVariant(this.ReadValue<int>("userCardList"));
		Index = this.ReadValue<int>("common_no");
	}

	private void SetSoundVariant(int value)
	{
		variant = value;
	}
}
