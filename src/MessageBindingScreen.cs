/*
 * Holds one list of MasterDataRecord4 records and refills it from a source object through many
 * bind methods built on SettingsReader. Each bind method runs the same three steps: it hands the
 * source to one of the base class's source methods, asks a base key test about one key, and only
 * if that test passes reads an object list and stores it. Every setter, the UserItemList property
 * and the Bind override write the same userItemList field, and every getter reads it. So whichever
 * bind call last passed its test decides what all getters return. A failed test keeps the earlier
 * list rather than clearing it.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The only state this class adds is userItemList. The key tests, the source methods and
/// ReadObjectList are defined outside this class, so what happens on a missing or empty key is
/// decided there.
/// </summary>
public class MessageBindingScreen : SettingsReader
{
	/// <summary>
	/// Hides the backing field from debugger variable windows, so while debugging the list is seen
	/// through UserItemList or a getter instead.
	/// </summary>
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private List<MasterDataRecord4> userItemList;

	/// <summary>
	/// Public read, private write, so outside code can read the list but only members of this class
	/// replace it. Bind assigns through this property while the other bind methods use SetItemList
	/// methods, yet both end in the same field.
	/// </summary>
	public List<MasterDataRecord4> UserItemList
	{
		get
		{
			return userItemList;
		}
		private set
		{
			userItemList = value;
		}
	}

	/// <summary>
	/// Like each BindX method, this is virtual and runs its base call before the key test and the
	/// read, so whatever that base method does with the source is done first. When the test is
	/// false it returns early and the current list is kept. Here a passing test on "userName" leads
	/// to a read under a different key, "mst_personal_id".
	/// </summary>
	public virtual void BindUserName(object source)
	{
		base.ApplySource(source);
		if (!IsKeyPresent("userName"))
		{
			return;
		}
		// SetItemList19, like every SetItemList method, only assigns userItemList. The number in a
		// setter's name does not select a separate slot.
		SetItemList19(this.ReadObjectList<MasterDataRecord4>("mst_personal_id", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList01()
	{
		return userItemList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList02()
	{
		return userItemList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList03()
	{
		return userItemList;
	}

	/// <summary>
	/// The tested key begins with a space and is passed unchanged. The result is read under "_" and
	/// stored through SetItemList01, the same setter BindRetreatPrompt uses.
	/// </summary>
	public virtual void BindObjectLabel(object source)
	{
		base.UpdateSource(source);
		if (!HasKeyStrict(" Object"))
		{
			return;
		}
		SetItemList01(this.ReadObjectList<MasterDataRecord4>("_", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList04()
	{
		return userItemList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList05()
	{
		return userItemList;
	}

	/// <summary>
	/// This calls base.Bind, the method the Bind override below also forwards to. Because it names
	/// base explicitly, C# calls the base implementation directly and does not re-enter that
	/// override.
	/// </summary>
	public virtual void BindMainTexture(object source)
	{
		base.Bind(source);
		if (!HasKeyOrUnset("_MainTex"))
		{
			return;
		}
		SetItemList02(this.ReadObjectList<MasterDataRecord4>("SR", null));
	}

	/// <summary>
	/// BindHealAmount and BindReplaceCardId both read under "#,0" and both store through
	/// SetItemList03. They differ only in the base source method and the key test they use.
	/// </summary>
	public virtual void BindHealAmount(object source)
	{
		base.ResetSource(source);
		if (!HasKey("APIHeal"))
		{
			return;
		}
		SetItemList03(this.ReadObjectList<MasterDataRecord4>("#,0", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList06()
	{
		return userItemList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList07()
	{
		return userItemList;
	}

	/// <summary>
	/// BindEventRaidId and BindCoopTitle share ReplaceSource, KeyAbsentOrPresent and SetItemList04
	/// but read under different keys. BindBirthday and BindTroopPrefabPath also store through
	/// SetItemList04.
	/// </summary>
	public virtual void BindEventRaidId(object source)
	{
		base.ReplaceSource(source);
		if (!KeyAbsentOrPresent("mstEventRaidID"))
		{
			return;
		}
		SetItemList04(this.ReadObjectList<MasterDataRecord4>("_", null));
	}

	public virtual void BindConfirmUserId(object source)
	{
		base.SetSource(source);
		if (!HasKeyStrict("確認"))
		{
			return;
		}
		SetItemList05(this.ReadObjectList<MasterDataRecord4>("userID", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList08()
	{
		return userItemList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList09()
	{
		return userItemList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetItemList04(List<MasterDataRecord4> value)
	{
		userItemList = value;
	}

	/// <summary>
	/// The key passed to ReadObjectList is a long literal of letters, digits and punctuation, used
	/// exactly as written. The result goes through SetItemList06, the setter BindSkinshipPath also
	/// uses.
	/// </summary>
	public virtual void BindSkillCharset(object source)
	{
		base.ResetSource(source);
		if (!PresentOrUnset("skillName"))
		{
			return;
		}
		SetItemList06(this.ReadObjectList<MasterDataRecord4>("abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789<>=/().,", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList10()
	{
		return userItemList;
	}

	/// <summary>
	/// This override fills the list from the "userItemList" field. base.Bind must run first,
	/// because the key test and the read below depend on the state it sets up from the source.
	/// Moving this call after the read, or dropping it, would change what IsKeyPresent and
	/// ReadObjectList see.
	/// </summary>
	public override void Bind(object source)
	{
		// Unlike the BindX methods, this override is reached by virtual dispatch from code holding
		// a SettingsReader reference. It is the only method here that tests and reads the same
		// key.
		base.Bind(source);
		if (!IsKeyPresent("userItemList"))
		{
			return;
		}
		// Goes through the private property setter, which ends in the same field the SetItemList
		// methods assign.
		UserItemList = this.ReadObjectList<MasterDataRecord4>("userItemList", null);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList11()
	{
		return userItemList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetItemList05(List<MasterDataRecord4> value)
	{
		userItemList = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetItemList08(List<MasterDataRecord4> value)
	{
		userItemList = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList12()
	{
		return userItemList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList13()
	{
		return userItemList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList14()
	{
		return userItemList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList15()
	{
		return userItemList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetItemList14(List<MasterDataRecord4> value)
	{
		userItemList = value;
	}

	/// <summary>
	/// The test uses HasKeyNonNull on "0000", and the list is read under "back_menu". SetItemList07
	/// is called only from here.
	/// </summary>
	public virtual void BindBackMenu(object source)
	{
		base.ApplySource(source);
		if (!HasKeyNonNull("0000"))
		{
			return;
		}
		SetItemList07(this.ReadObjectList<MasterDataRecord4>("back_menu", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList16()
	{
		return userItemList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList17()
	{
		return userItemList;
	}

	public virtual void BindFileNotExistsPath(object source)
	{
		base.ApplySource(source);
		if (!PresentOrUnset("File not Exists["))
		{
			return;
		}
		SetItemList08(this.ReadObjectList<MasterDataRecord4>(".", null));
	}

	/// <summary>
	/// Same base method, test and setter as BindEventRaidId, so after either call the getters
	/// cannot tell which of the two stored the list.
	/// </summary>
	public virtual void BindCoopTitle(object source)
	{
		base.ReplaceSource(source);
		if (!KeyAbsentOrPresent("coop_title"))
		{
			return;
		}
		SetItemList04(this.ReadObjectList<MasterDataRecord4>("title", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList18()
	{
		return userItemList;
	}

	/// <summary>
	/// The test is on "spd" but the read is under "waveReward". A source that fails the "spd" test
	/// leaves whatever list an earlier bind stored.
	/// </summary>
	public virtual void BindWaveReward(object source)
	{
		base.ReplaceSource(source);
		if (!HasKey("spd"))
		{
			return;
		}
		SetItemList05(this.ReadObjectList<MasterDataRecord4>("waveReward", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetItemList02(List<MasterDataRecord4> value)
	{
		userItemList = value;
	}

	/// <summary>
	/// Stores through SetItemList09, as BindDeckDownload and BindIdTokenLookup also do.
	/// </summary>
	public virtual void BindBattleComeback(object source)
	{
		base.UpdateSource(source);
		if (!IsKeyPresent("pvp/battleComeback"))
		{
			return;
		}
		SetItemList09(this.ReadObjectList<MasterDataRecord4>("mstDailyMissionDetailID", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList19()
	{
		return userItemList;
	}

	/// <summary>
	/// Forwards the source to base.HCDOAAOEFCI before its key test. BindUnitSkillList,
	/// BindEventRaidReward and BindCharaForm make the same base call.
	/// </summary>
	public virtual void BindBirthday(object source)
	{
		base.HCDOAAOEFCI(source);
		if (!HasKeyOrNull("#b4b4b4ff"))
		{
			return;
		}
		SetItemList04(this.ReadObjectList<MasterDataRecord4>("birthday", null));
	}

	/// <summary>
	/// Reads "rankingList" only when HasKeyOrUnset accepts "mstEventStoryID". It is the only caller
	/// of SetItemList10.
	/// </summary>
	public virtual void BindRankingList(object source)
	{
		base.SetSource(source);
		if (!HasKeyOrUnset("mstEventStoryID"))
		{
			return;
		}
		SetItemList10(this.ReadObjectList<MasterDataRecord4>("rankingList", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList20()
	{
		return userItemList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList21()
	{
		return userItemList;
	}

	/// <summary>
	/// The read key is a fixed literal passed unchanged. The result goes through SetItemList02, the
	/// same setter BindMainTexture uses.
	/// </summary>
	public virtual void BindCdnUrl(object source)
	{
		base.ApplySource(source);
		if (!HasKeyOrUnset("new_flg"))
		{
			return;
		}
		SetItemList02(this.ReadObjectList<MasterDataRecord4>("https://assets-staging.example", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList22()
	{
		return userItemList;
	}

	/// <summary>
	/// The tested key contains a "{0}" placeholder, but nothing formats it. The key test receives
	/// the braces literally, as written.
	/// </summary>
	public virtual void BindQuestTitle(object source)
	{
		base.ApplySource(source);
		if (!HasKeyOrNull("skp_btn_skpmap_{0}_on"))
		{
			return;
		}
		SetItemList11(this.ReadObjectList<MasterDataRecord4>("quest_title", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetItemList11(List<MasterDataRecord4> value)
	{
		userItemList = value;
	}

	/// <summary>
	/// The read key is a path-like literal passed unchanged. The result is stored through
	/// SetItemList04.
	/// </summary>
	public virtual void BindTroopPrefabPath(object source)
	{
		base.ApplySource(source);
		if (!HasKey("Read"))
		{
			return;
		}
		SetItemList04(this.ReadObjectList<MasterDataRecord4>("MenuPrefabs/TroopItemMini", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetItemList16(List<MasterDataRecord4> value)
	{
		userItemList = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetItemList18(List<MasterDataRecord4> value)
	{
		userItemList = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList40()
	{
		return userItemList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList41()
	{
		return userItemList;
	}

	/// <summary>
	/// Stores through SetItemList05, shared with BindConfirmUserId and BindWaveReward, so any of
	/// the three can overwrite the others' result.
	/// </summary>
	public virtual void BindUnitSkillList(object source)
	{
		base.HCDOAAOEFCI(source);
		if (!HasKeyOrNull("message_end_time"))
		{
			return;
		}
		SetItemList05(this.ReadObjectList<MasterDataRecord4>("unitskillDaraList", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetItemList09(List<MasterDataRecord4> value)
	{
		userItemList = value;
	}

	public virtual void BindReplaceCardId(object source)
	{
		base.SetSource(source);
		if (!HasKeyOrUnset("replace_card_id"))
		{
			return;
		}
		SetItemList03(this.ReadObjectList<MasterDataRecord4>("#,0", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetItemList10(List<MasterDataRecord4> value)
	{
		userItemList = value;
	}

	/// <summary>
	/// Calls base.Bind like BindMainTexture but tests with HasKeyStrict and stores through
	/// SetItemList03.
	/// </summary>
	public virtual void BindTutorialCharaId(object source)
	{
		base.Bind(source);
		if (!HasKeyStrict("tutorial/tul_bg_"))
		{
			return;
		}
		SetItemList03(this.ReadObjectList<MasterDataRecord4>("charaID", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetItemList01(List<MasterDataRecord4> value)
	{
		userItemList = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList23()
	{
		return userItemList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetItemList12(List<MasterDataRecord4> value)
	{
		userItemList = value;
	}

	/// <summary>
	/// This passes the source straight to the base constructor. No item list is read here, so the
	/// list starts null until Bind or a bind method assigns it.
	/// </summary>
	public MessageBindingScreen(object source)
		: base(source)
	{
	}

	/// <summary>
	/// Uses ReplaceSource and HasKeyOrNull on "/movie". It is the only caller of SetItemList12.
	/// </summary>
	public virtual void BindSkinshipWindowTitle(object source)
	{
		base.ReplaceSource(source);
		if (!HasKeyOrNull("/movie"))
		{
			return;
		}
		SetItemList12(this.ReadObjectList<MasterDataRecord4>("skinship_window_title", null));
	}

	/// <summary>
	/// The test key and read key differ. The list is stored through SetItemList13, which has no
	/// other caller.
	/// </summary>
	public virtual void BindEventRaidReward(object source)
	{
		base.HCDOAAOEFCI(source);
		if (!HasKeyOrNull("eventRaid/allReward"))
		{
			return;
		}
		SetItemList13(this.ReadObjectList<MasterDataRecord4>("mstEventID", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList24()
	{
		return userItemList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList25()
	{
		return userItemList;
	}

	/// <summary>
	/// Both the test key and the read key are literal text strings passed unchanged. On success the
	/// list is stored through SetItemList01.
	/// </summary>
	public virtual void BindRetreatPrompt(object source)
	{
		base.ReplaceSource(source);
		if (!HasKeyNonNull("購入がキャンセルされました。"))
		{
			return;
		}
		SetItemList01(this.ReadObjectList<MasterDataRecord4>("- バトルから撤退しますか？", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList26()
	{
		return userItemList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList27()
	{
		return userItemList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList28()
	{
		return userItemList;
	}

	/// <summary>
	/// Reads "download_cd" only when HasKeyOrNull accepts "deckID". The result goes through
	/// SetItemList09.
	/// </summary>
	public virtual void BindDeckDownload(object source)
	{
		base.SetSource(source);
		if (!HasKeyOrNull("deckID"))
		{
			return;
		}
		SetItemList09(this.ReadObjectList<MasterDataRecord4>("download_cd", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetItemList13(List<MasterDataRecord4> value)
	{
		userItemList = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList29()
	{
		return userItemList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList30()
	{
		return userItemList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList31()
	{
		return userItemList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList32()
	{
		return userItemList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetItemList19(List<MasterDataRecord4> value)
	{
		userItemList = value;
	}

	/// <summary>
	/// Tests "enable_continue_flg" and reads "skinship/", storing through SetItemList06 like
	/// BindSkillCharset.
	/// </summary>
	public virtual void BindSkinshipPath(object source)
	{
		base.ApplySource(source);
		if (!HasKey("enable_continue_flg"))
		{
			return;
		}
		SetItemList06(this.ReadObjectList<MasterDataRecord4>("skinship/", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList33()
	{
		return userItemList;
	}

	/// <summary>
	/// The test key contains "%20" and is passed as written, without any decoding here. The result
	/// is read under "0000".
	/// </summary>
	public virtual void BindIdTokenLookup(object source)
	{
		base.UpdateSource(source);
		if (!HasKey("id_token%20token"))
		{
			return;
		}
		SetItemList09(this.ReadObjectList<MasterDataRecord4>("0000", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetItemList17(List<MasterDataRecord4> value)
	{
		userItemList = value;
	}

	/// <summary>
	/// With the parameterless constructor the list stays null until a bind method or Bind
	/// sets it. Callers of any getter must allow for null.
	/// </summary>
	public MessageBindingScreen()
	{
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList34()
	{
		return userItemList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList35()
	{
		return userItemList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList36()
	{
		return userItemList;
	}

	/// <summary>
	/// Tests the same "skillName" key as BindSkillCharset, but with IsKeyPresent instead of
	/// PresentOrUnset. It stores through SetItemList14.
	/// </summary>
	public virtual void BindCharaForm(object source)
	{
		base.HCDOAAOEFCI(source);
		if (!IsKeyPresent("skillName"))
		{
			return;
		}
		SetItemList14(this.ReadObjectList<MasterDataRecord4>("chara_form", null));
	}

	/// <summary>
	/// Reads "mstCardStoryID" after HasKeyOrNull accepts "coopBattleData". It is the only caller of
	/// SetItemList15.
	/// </summary>
	public virtual void BindCoopBattleData(object source)
	{
		base.ApplySource(source);
		if (!HasKeyOrNull("coopBattleData"))
		{
			return;
		}
		SetItemList15(this.ReadObjectList<MasterDataRecord4>("mstCardStoryID", null));
	}

	/// <summary>
	/// The read key is a single "/". The result is stored through SetItemList16.
	/// </summary>
	public virtual void BindGachaDisplay(object source)
	{
		base.UpdateSource(source);
		if (!KeyAbsentOrPresent("gachaDisplayId"))
		{
			return;
		}
		SetItemList16(this.ReadObjectList<MasterDataRecord4>("/", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList37()
	{
		return userItemList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetItemList15(List<MasterDataRecord4> value)
	{
		userItemList = value;
	}

	/// <summary>
	/// Uses SetSource and PresentOrUnset, then reads "max_level" into the shared field through
	/// SetItemList17.
	/// </summary>
	public virtual void BindMaxLevel(object source)
	{
		base.SetSource(source);
		if (!PresentOrUnset("com_icon_areadisplay_story"))
		{
			return;
		}
		SetItemList17(this.ReadObjectList<MasterDataRecord4>("max_level", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList38()
	{
		return userItemList;
	}

	/// <summary>
	/// Reads "mainstory_unlock_title" after the "battle/" test passes. It is the only caller of
	/// SetItemList18.
	/// </summary>
	public virtual void BindMainStoryUnlockTitle(object source)
	{
		base.UpdateSource(source);
		if (!HasKeyOrNull("battle/"))
		{
			return;
		}
		SetItemList18(this.ReadObjectList<MasterDataRecord4>("mainstory_unlock_title", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetItemList06(List<MasterDataRecord4> value)
	{
		userItemList = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetItemList03(List<MasterDataRecord4> value)
	{
		userItemList = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public List<MasterDataRecord4> GetItemList39()
	{
		return userItemList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetItemList07(List<MasterDataRecord4> value)
	{
		userItemList = value;
	}
}
