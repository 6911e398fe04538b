/*
 * Holds one unsigned number, one list of ScreenModel entries and one string, all read from a
 * settings source through the SettingsReader base class. Each Load method, and each override,
 * first hands the source to a base-class method, then reads one uint key, one object-list key and
 * one string key into those three slots. Every getter, setter and property of a given type shares
 * a single backing field, whatever its name. So the last load that ran decides what every getter
 * of that type returns, and a later load replaces the values an earlier one stored.
 */
using System.Collections.Generic;

public class PresetParameters : SettingsReader {
  /// <summary>
  /// Numeric slot written by every private uint setter and by CurrentQuestId, and returned by every
  /// uint getter.
  /// </summary>
  private uint _fieldA;
  /// <summary>
  /// List slot behind AreaEntries and every Get...Entries method; setters store the reference they
  /// receive, so the caller's list and this slot are the same object.
  /// </summary>
  private List<ScreenModel> _fieldB;
  /// <summary>
  /// String slot behind ListImageName and every string getter.
  /// </summary>
  private string _fieldC;
  /// <summary>
  /// Like every uint getter here it returns the shared numeric slot, so after Bind it equals
  /// CurrentQuestId and after LoadRaidParams it holds the mstEventRaidID value.
  /// </summary>
  public uint GetSortIndex() {
    return _fieldA;
  }
  /// <summary>
  /// Private, so only this class's load methods change the list slot; like every list setter it
  /// replaces the previous list rather than merging with it.
  /// </summary>
  private void SetEffectEntries(List<ScreenModel> value) {
    _fieldB = value;
  }
  public uint GetLevelCode() {
    return _fieldA;
  }
  public string GetTitleText() {
    return _fieldC;
  }
  private void SetNoticeText(string value) {
    _fieldC = value;
  }
  public uint GetStageNumber() {
    return _fieldA;
  }
  public uint GetSlotCount() {
    return _fieldA;
  }
  public string GetBodyText() {
    return _fieldC;
  }
  private void SetHostText(string value) {
    _fieldC = value;
  }
  private void SetMusicEntries(List<ScreenModel> value) {
    _fieldB = value;
  }
  public List<ScreenModel> GetPrimaryEntries() {
    return _fieldB;
  }
  public string GetLabelText() {
    return _fieldC;
  }
  public uint GetTimerValue() {
    return _fieldA;
  }
  /// <summary>
  /// Writes the same slots Bind uses, so AreaEntries is replaced and ListImageName afterwards
  /// returns the string stored here by SetTitleText.
  /// </summary>
  public virtual void LoadSumPointParams(object source) {
    base.UpdateSource(source);
    SetHelpNumber(this.ReadValue<uint>("http://faq.example/faq/"));
    AreaEntries = this.ReadObjectList<ScreenModel>("sumPoint", null);
    SetTitleText(this.ReadValue<string>("/"));
  }
  public List<ScreenModel> GetRewardEntries() {
    return _fieldB;
  }
  public virtual void LoadShopPopupParams(object source) {
    // Calls the base Bind directly, so the quest reads in this class's own override do not
    // run.
    base.Bind(source);
    SetShopNumber(this.ReadValue<uint>("shop_minor_popup_content1"));
    // This list replaces whatever AreaEntries held before, including a list stored by Bind.
    SetIconEntries(this.ReadObjectList<ScreenModel>("cad_icon_type_{0}", null));
    SetUnionText(this.ReadValue<string>("mstUnionID"));
  }
  private void SetNumberValue(uint value) {
    _fieldA = value;
  }
  public PresetParameters() {}
  private void SetUnionText(string value) {
    _fieldC = value;
  }
  /// <summary>
  /// Starts from base ResetSource, then overwrites all three slots, so values from any earlier load
  /// are lost.
  /// </summary>
  public virtual void LoadBattleSpeedParams(object source) {
    base.ResetSource(source);
    SetLoopNumber(this.ReadValue<uint>("loop"));
    SetEffectEntries(this.ReadObjectList<ScreenModel>("battle_hispeed_button", null));
    SetNameText(this.ReadValue<string>("name"));
  }
  public uint GetRankIndex() {
    return _fieldA;
  }
  /// <summary>
  /// Calls the base HCDOAAOEFCI, so this class's override of it, with its own three reads, does not
  /// run here.
  /// </summary>
  public virtual void LoadNoticeParams(object source) {
    base.HCDOAAOEFCI(source);
    SetShopNumber(this.ReadValue<uint>("00000"));
    SetIconEntries(this.ReadObjectList<ScreenModel>("https://cdn.game.example", null));
    SetNoticeText(this.ReadValue<string>("option_gameoption_section_notice_operation"));
  }
  /// <summary>
  /// Runs the base binding first, then reads its three values after it, under the named properties.
  /// Any Load method run afterwards overwrites CurrentQuestId, AreaEntries and ListImageName,
  /// because they share their fields with the setters used there.
  /// </summary>
  public override void Bind(object source) {
    base.Bind(source);
    CurrentQuestId = this.ReadValue<uint>("questID");
    AreaEntries = this.ReadObjectList<ScreenModel>("areaList", null);
    ListImageName = this.ReadValue<string>("listImage");
  }
  public string GetHintText() {
    return _fieldC;
  }
  private void SetColorText(string value) {
    _fieldC = value;
  }
  private void SetEventText(string value) {
    _fieldC = value;
  }
  private void SetRarityEntries(List<ScreenModel> value) {
    _fieldB = value;
  }
  public List<ScreenModel> GetSecondaryEntries() {
    return _fieldB;
  }
  /// <summary>
  /// Named view of the numeric slot; only Bind and the ReplaceSource override assign it directly,
  /// but any uint setter changes what it returns.
  /// </summary>
  public uint CurrentQuestId { get {
    return _fieldA;
  } private set {
    _fieldA = value;
  }}
  public uint GetScoreBase() {
    return _fieldA;
  }
  private void SetAreaNumber(uint value) {
    _fieldA = value;
  }
  /// <summary>
  /// Starts from base ApplySource, like LoadRewardParams, then fills the three slots with its own
  /// keys.
  /// </summary>
  public virtual void LoadAchieveParams(object source) {
    base.ApplySource(source);
    SetPlayerNumber(this.ReadValue<uint>("playerID"));
    SetRewardList(this.ReadObjectList<ScreenModel>("achieveID", null));
    SetEventText(this.ReadValue<string>("_"));
  }
  public List<ScreenModel> GetMemberEntries() {
    return _fieldB;
  }
  public virtual void LoadMessageWeightParams(object source) {
    // Calls the base Bind rather than this class's override, so questID, areaList and
    // listImage are not read here.
    base.Bind(source);
    SetLoopNumber(this.ReadValue<uint>("chara_message_weight"));
    SetRewardList(this.ReadObjectList<ScreenModel>("se_play", null));
    SetTitleText(this.ReadValue<string>("data_takeover_popup_title"));
  }
  public string GetCaptionText() {
    return _fieldC;
  }
  private void SetRaidNumber(uint value) {
    _fieldA = value;
  }
  /// <summary>
  /// Calls base ReplaceSource, so this class's ReplaceSource override and its currentActivity read
  /// are skipped before the three reads below.
  /// </summary>
  public virtual void LoadSpawnInfoParams(object source) {
    base.ReplaceSource(source);
    SetSpawnNumber(this.ReadValue<uint>("battlemenu_ereainfo_spawninfo"));
    SetIconEntries(this.ReadObjectList<ScreenModel>("skinship_magic_quartz_green", null));
    SetLoopText(this.ReadValue<string>("loop_time"));
  }
  private void SetShopNumber(uint value) {
    _fieldA = value;
  }
  private void SetNameText(string value) {
    _fieldC = value;
  }
  /// <summary>
  /// Overrides the base hook but starts from base ResetSource, not base HCDOAAOEFCI.
  /// LoadNoticeParams and LoadRaidParams go straight to the base version and never reach this
  /// override.
  /// </summary>
  public override void HCDOAAOEFCI(object source) {
    base.ResetSource(source);
    SetShopNumber(this.ReadValue<uint>("735516963089"));
    SetUnionEntries(this.ReadObjectList<ScreenModel>("mst_union_id", null));
    SetFrameText(this.ReadValue<string>("card_frame_name/s_card/ca_name_s_"));
  }
  public string GetFooterText() {
    return _fieldC;
  }
  public uint GetBonusRate() {
    return _fieldA;
  }
  private void SetPlayerNumber(uint value) {
    _fieldA = value;
  }
  private void SetIconEntries(List<ScreenModel> value) {
    _fieldB = value;
  }
  public uint GetTurnLimit() {
    return _fieldA;
  }
  public string GetKeyText() {
    return _fieldC;
  }
  private void SetFrameText(string value) {
    _fieldC = value;
  }
  public uint GetCostAmount() {
    return _fieldA;
  }
  private void SetHelpNumber(uint value) {
    _fieldA = value;
  }
  public string GetNoticeText() {
    return _fieldC;
  }
  public uint GetMaxLevel() {
    return _fieldA;
  }
  public List<ScreenModel> GetTargetEntries() {
    return _fieldB;
  }
  public string GetNameText() {
    return _fieldC;
  }
  /// <summary>
  /// Uses SetNumberValue, SetRarityEntries and SetColorText, which all write the same three slots
  /// as every other load.
  /// </summary>
  public virtual void LoadFriendSearchParams(object source) {
    base.ResetSource(source);
    SetNumberValue(this.ReadValue<uint>("friend_search_result_popup_title"));
    SetRarityEntries(this.ReadObjectList<ScreenModel>("SR", null));
    SetColorText(this.ReadValue<string>("green"));
  }
  /// <summary>
  /// After this runs, CurrentQuestId returns the areaID value and AreaEntries returns the list read
  /// here, since both share their fields with these setters.
  /// </summary>
  public virtual void LoadAreaEventParams(object source) {
    base.ResetSource(source);
    SetAreaNumber(this.ReadValue<uint>("areaID"));
    SetMusicEntries(this.ReadObjectList<ScreenModel>("/", null));
    SetEventText(this.ReadValue<string>("eventType"));
  }
  public List<ScreenModel> GetStageEntries() {
    return _fieldB;
  }
  private void SetLoopText(string value) {
    _fieldC = value;
  }
  /// <summary>
  /// Starts from base SetSource, as LoadRewardPopupParams does, before its reads.
  /// </summary>
  public virtual void LoadDownloadParams(object source) {
    base.SetSource(source);
    SetLoopNumber(this.ReadValue<uint>("download/"));
    SetMusicEntries(this.ReadObjectList<ScreenModel>("Music", null));
    SetTitleText(this.ReadValue<string>("emissions"));
  }
  public uint GetPointTotal() {
    return _fieldA;
  }
  public string GetPathText() {
    return _fieldC;
  }
  /// <summary>
  /// The string read here lands in the same field as ListImageName, so that property returns it
  /// afterwards.
  /// </summary>
  public virtual void LoadRewardParams(object source) {
    base.ApplySource(source);
    SetNumberValue(this.ReadValue<uint>("mstCardID3"));
    SetRewardList(this.ReadObjectList<ScreenModel>("rewardDataList", null));
    SetHostText(this.ReadValue<string>("https://cdn.game.example"));
  }
  private void SetPopupText(string value) {
    _fieldC = value;
  }
  public string GetUrlText() {
    return _fieldC;
  }
  public uint GetSeatNumber() {
    return _fieldA;
  }
  public List<ScreenModel> GetBonusEntries() {
    return _fieldB;
  }
  public string GetIconText() {
    return _fieldC;
  }
  public List<ScreenModel> GetItemEntries() {
    return _fieldB;
  }
  private void SetLevelList(List<ScreenModel> value) {
    _fieldB = value;
  }
  private void SetRewardList(List<ScreenModel> value) {
    _fieldB = value;
  }
  /// <summary>
  /// Goes through base HCDOAAOEFCI, skipping this class's override, then stores the raid number,
  /// download list and notice string.
  /// </summary>
  public virtual void LoadRaidParams(object source) {
    base.HCDOAAOEFCI(source);
    SetRaidNumber(this.ReadValue<uint>("mstEventRaidID"));
    SetDownloadEntries(this.ReadObjectList<ScreenModel>("dllist", null));
    SetNoticeText(this.ReadValue<string>("com_btn_l_special{0}"));
  }
  public List<ScreenModel> GetDropEntries() {
    return _fieldB;
  }
  public uint GetUnitCount() {
    return _fieldA;
  }
  /// <summary>
  /// Calls the base version first, then sets the numeric slot through CurrentQuestId. After this
  /// call CurrentQuestId holds the currentActivity value, not a questID value.
  /// </summary>
  public override void ReplaceSource(object source) {
    base.ReplaceSource(source);
    CurrentQuestId = this.ReadValue<uint>("currentActivity");
    SetDownloadEntries(this.ReadObjectList<ScreenModel>("battle/", null));
    SetTitleText(this.ReadValue<string>("PopupShopStoneBreakDown"));
  }
  private void SetDownloadEntries(List<ScreenModel> value) {
    _fieldB = value;
  }
  public uint GetGridWidth() {
    return _fieldA;
  }
  public virtual void LoadAttackEffectParams(object source) {
    // Calls the base Bind rather than this class's override, so the quest reads are
    // skipped.
    base.Bind(source);
    SetNumberValue(this.ReadValue<uint>("="));
    SetEffectEntries(this.ReadObjectList<ScreenModel>("ef_battle_atk_en_{0}{1}", null));
    SetColorText(this.ReadValue<string>("use_ap"));
  }
  /// <summary>
  /// Starts from base UpdateSource, as LoadSumPointParams does, then fills all three slots.
  /// </summary>
  public virtual void LoadHelpParams(object source) {
    base.UpdateSource(source);
    SetHelpNumber(this.ReadValue<uint>("helpTransition"));
    SetDownloadEntries(this.ReadObjectList<ScreenModel>("raid_popup_retreat_message", null));
    SetFrameText(this.ReadValue<string>("refuseCounts"));
  }
  private void SetLoopNumber(uint value) {
    _fieldA = value;
  }
  /// <summary>
  /// The same list slot as every Get...Entries method; after LoadRaidParams, for example, it
  /// returns the dllist result.
  /// </summary>
  public List<ScreenModel> AreaEntries { get {
    return _fieldB;
  } private set {
    _fieldB = value;
  }}
  public uint GetFrameCount() {
    return _fieldA;
  }
  private void SetBonusNumber(uint value) {
    _fieldA = value;
  }
  public List<ScreenModel> GetUnlockEntries() {
    return _fieldB;
  }
  public string GetMessageText() {
    return _fieldC;
  }
  /// <summary>
  /// This constructor's body reads nothing into the slots; their values come only from the load
  /// methods and overrides.
  /// </summary>
  public PresetParameters(object source) : base(source) {}
  /// <summary>
  /// Shares its field with every string getter, so any load's string read changes it.
  /// </summary>
  public string ListImageName { get {
    return _fieldC;
  } private set {
    _fieldC = value;
  }}
  private void SetSpawnNumber(uint value) {
    _fieldA = value;
  }
  public uint GetDelayTicks() {
    return _fieldA;
  }
  /// <summary>
  /// Of the loads shown, it is the only caller of SetPopupText; the string read here overwrites
  /// ListImageName's value as well.
  /// </summary>
  public virtual void LoadRewardPopupParams(object source) {
    base.SetSource(source);
    SetSpawnNumber(this.ReadValue<uint>("0000"));
    SetRarityEntries(this.ReadObjectList<ScreenModel>("ElnotecMV_{0}", null));
    SetPopupText(this.ReadValue<string>("PopupRewardItem"));
  }
  public string GetTagText() {
    return _fieldC;
  }
  public List<ScreenModel> GetSpawnEntries() {
    return _fieldB;
  }
  public uint GetCharaIndex() {
    return _fieldA;
  }
  /// <summary>
  /// SetLevelList is used only here; it still writes the shared list slot returned by AreaEntries.
  /// </summary>
  public virtual void LoadPersonalBonusParams(object source) {
    base.ResetSource(source);
    SetBonusNumber(this.ReadValue<uint>("personal_bonus_ids"));
    SetLevelList(this.ReadObjectList<ScreenModel>("level", null));
    SetEventText(this.ReadValue<string>("PopupFriendSearchResult"));
  }
  public List<ScreenModel> GetLevelEntries() {
    return _fieldB;
  }
  public string GetSoundText() {
    return _fieldC;
  }
  private void SetUnionEntries(List<ScreenModel> value) {
    _fieldB = value;
  }
  /// <summary>
  /// Called by LoadSumPointParams, LoadMessageWeightParams, LoadDownloadParams and the
  /// ReplaceSource override; like every string setter it also changes what ListImageName returns.
  /// </summary>
  private void SetTitleText(string value) {
    _fieldC = value;
  }
}
