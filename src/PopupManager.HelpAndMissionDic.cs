/*
 * Builds and opens popups from four nested holder classes of PopupManager: ADV reward, help
 * select, battle mission dictionary and gacha consume confirm. Every Show method follows the same
 * three steps. First, PopupManager.InstantiatePopup creates an instance of the class's popup type
 * from a string key, the manager and a bool flag, and the instance is stored in the class's popup
 * field. Second, the instance is opened with whatever the class's fields hold at that moment.
 * Third, it is appended to the shared static list PopupManager.openPopups. Callers must fill the
 * fields before calling Show, because they are read only once, at the Open call. Within one class
 * the methods differ only in key and flag, and in HelpSelectState also in which opening method
 * they call.
 */
using System;
using UnityEngine;

public partial class PopupManager : CommonBehaviour<PopupManager> {
  private sealed partial class AdvRewardOpener {
    /// <summary>
    /// AdvRewardPopup is reassigned on every call of the six methods here. After two calls only the
    /// newer popup is reachable through this field, while both remain in openPopups.
    /// </summary>
    internal void ShowPasswordReward(PopupManager manager) {
      // The field is set before Open runs. If Open throws, AdvRewardPopup still refers to the new
      // instance, but it is never added to openPopups.
      AdvRewardPopup = PopupManager.InstantiatePopup<PopupADVReward>("password", manager, true);
      // Title, Description, Options and OnClose are read at this point. Reassigning those fields
      // later does not change the arguments this popup already received.
      AdvRewardPopup.Open(Title, Description, Options, OnClose);
      // Appending only after Open returns means every entry this method adds to openPopups has
      // been opened.
      PopupManager.openPopups.Add(AdvRewardPopup);
    }

    /// <summary>
    /// Same three steps as ShowPasswordReward. Only the key differs, and the flag is the same true.
    /// </summary>
    internal void ShowCorrelationReadReward(PopupManager manager) {
      AdvRewardPopup = PopupManager.InstantiatePopup<PopupADVReward>("PopupCorrelationRead", manager, true);
      AdvRewardPopup.Open(Title, Description, Options, OnClose);
      PopupManager.openPopups.Add(AdvRewardPopup);
    }

    /// <summary>
    /// Passes the same "userID" key as ShowUserMission and ShowUserIdMission in MissionDicState.
    /// Here the generic argument is PopupADVReward, so the result is typed and opened as a reward
    /// popup rather than a mission popup.
    /// </summary>
    internal void ShowUserIdReward(PopupManager manager) {
      AdvRewardPopup = PopupManager.InstantiatePopup<PopupADVReward>("userID", manager, true);
      AdvRewardPopup.Open(Title, Description, Options, OnClose);
      PopupManager.openPopups.Add(AdvRewardPopup);
    }

    /// <summary>
    /// This is one of the two reward methods that pass false as the third InstantiatePopup
    /// argument; the other is ShowSkinshipReward. The remaining four pass true.
    /// </summary>
    internal void ShowBgmPlayReward(PopupManager manager) {
      AdvRewardPopup = PopupManager.InstantiatePopup<PopupADVReward>("bgm_play", manager, false);
      AdvRewardPopup.Open(Title, Description, Options, OnClose);
      PopupManager.openPopups.Add(AdvRewardPopup);
    }

    /// <summary>
    /// The key is handed to InstantiatePopup exactly as written, and no string formatting happens
    /// in this method.
    /// </summary>
    internal void ShowFormattedReward(PopupManager manager) {
      AdvRewardPopup = PopupManager.InstantiatePopup<PopupADVReward>("{0}<size=20>{1}</size>", manager, true);
      AdvRewardPopup.Open(Title, Description, Options, OnClose);
      PopupManager.openPopups.Add(AdvRewardPopup);
    }

    /// <summary>
    /// Second of the two reward methods using false. Apart from that, it matches ShowBgmPlayReward
    /// step for step.
    /// </summary>
    internal void ShowSkinshipReward(PopupManager manager) {
      AdvRewardPopup = PopupManager.InstantiatePopup<PopupADVReward>("skinshipPoint4", manager, false);
      AdvRewardPopup.Open(Title, Description, Options, OnClose);
      PopupManager.openPopups.Add(AdvRewardPopup);
    }
  }

  /// <summary>
  /// Holds the inputs for a PopupHelpSelect. SelectedIndex and the two callbacks go unchanged to
  /// whichever opening method a Show call picks. The ten methods below use four opening methods:
  /// OpenPersonal three times, OpenFriendFlow four times, Init twice and OpenRare once.
  /// </summary>
  private sealed class HelpSelectState {
    /// <summary>
    /// Overwritten by each Show call, so it refers only to the most recently created help-select
    /// popup.
    /// </summary>
    internal PopupHelpSelect SelectPopup;

    /// <summary>
    /// Passed as the first argument of every opening call in this class. This class applies no
    /// range check, so a negative or out-of-range index is forwarded as is.
    /// </summary>
    internal int SelectedIndex;

    /// <summary>
    /// Receives the chosen FriendUser. This class only hands it to the popup and never invokes it,
    /// so a null value is simply forwarded.
    /// </summary>
    internal Action<FriendUser> OnSelected;

    /// <summary>
    /// Forwarded alongside OnSelected as the third argument. It is never invoked in this class.
    /// </summary>
    internal Action OnCancel;

    /// <summary>
    /// Uses OpenPersonal with flag false. ShowGraySelect makes the same pair of choices, and
    /// ShowUserSelect uses OpenPersonal with true.
    /// </summary>
    internal void ShowEnemyCardSelect(PopupManager manager) {
      SelectPopup = PopupManager.InstantiatePopup<PopupHelpSelect>("enemyCardDataList", manager, false);
      SelectPopup.OpenPersonal(SelectedIndex, OnSelected, OnCancel);
      PopupManager.openPopups.Add(SelectPopup);
    }

    /// <summary>
    /// The only OpenPersonal caller that passes true to InstantiatePopup.
    /// </summary>
    internal void ShowUserSelect(PopupManager manager) {
      SelectPopup = PopupManager.InstantiatePopup<PopupHelpSelect>("user_id", manager, true);
      SelectPopup.OpenPersonal(SelectedIndex, OnSelected, OnCancel);
      PopupManager.openPopups.Add(SelectPopup);
    }

    /// <summary>
    /// First of the four OpenFriendFlow callers. Three of them pass true; ShowTotalPowerSelect is
    /// the exception with false.
    /// </summary>
    internal void ShowZeroSelect(PopupManager manager) {
      SelectPopup = PopupManager.InstantiatePopup<PopupHelpSelect>("00", manager, true);
      SelectPopup.OpenFriendFlow(SelectedIndex, OnSelected, OnCancel);
      PopupManager.openPopups.Add(SelectPopup);
    }

    /// <summary>
    /// OpenFriendFlow with flag false, unlike the other three OpenFriendFlow methods.
    /// </summary>
    internal void ShowTotalPowerSelect(PopupManager manager) {
      SelectPopup = PopupManager.InstantiatePopup<PopupHelpSelect>("totalPower", manager, false);
      SelectPopup.OpenFriendFlow(SelectedIndex, OnSelected, OnCancel);
      PopupManager.openPopups.Add(SelectPopup);
    }

    /// <summary>
    /// Calls Init instead of an Open method, with the same three values. ShowBattleHelpSelect is
    /// the only other Init caller, and both pass false.
    /// </summary>
    internal void ShowSuccessSelect(PopupManager manager) {
      SelectPopup = PopupManager.InstantiatePopup<PopupHelpSelect>("Success", manager, false);
      SelectPopup.Init(SelectedIndex, OnSelected, OnCancel);
      PopupManager.openPopups.Add(SelectPopup);
    }

    /// <summary>
    /// The only method in this class that calls OpenRare.
    /// </summary>
    internal void ShowEventSelect(PopupManager manager) {
      SelectPopup = PopupManager.InstantiatePopup<PopupHelpSelect>("event/", manager, true);
      SelectPopup.OpenRare(SelectedIndex, OnSelected, OnCancel);
      PopupManager.openPopups.Add(SelectPopup);
    }

    /// <summary>
    /// Identical to ShowEnemyCardSelect apart from the key string.
    /// </summary>
    internal void ShowGraySelect(PopupManager manager) {
      SelectPopup = PopupManager.InstantiatePopup<PopupHelpSelect>("com_btn_s_gray", manager, false);
      SelectPopup.OpenPersonal(SelectedIndex, OnSelected, OnCancel);
      PopupManager.openPopups.Add(SelectPopup);
    }

    /// <summary>
    /// OpenFriendFlow with flag true, matching ShowZeroSelect and ShowFrameSelect.
    /// </summary>
    internal void ShowConsumeConfirmSelect(PopupManager manager) {
      SelectPopup = PopupManager.InstantiatePopup<PopupHelpSelect>("gacha_consume_confirm_popup_not_item", manager, true);
      SelectPopup.OpenFriendFlow(SelectedIndex, OnSelected, OnCancel);
      PopupManager.openPopups.Add(SelectPopup);
    }

    /// <summary>
    /// Second Init caller. Since Init takes the same arguments as the Open variants, SelectedIndex
    /// and both callbacks must already be set.
    /// </summary>
    internal void ShowBattleHelpSelect(PopupManager manager) {
      SelectPopup = PopupManager.InstantiatePopup<PopupHelpSelect>("PopupBattleHelpSelect", manager, false);
      SelectPopup.Init(SelectedIndex, OnSelected, OnCancel);
      PopupManager.openPopups.Add(SelectPopup);
    }

    /// <summary>
    /// Last OpenFriendFlow caller. It replaces SelectPopup, just as every other Show method here
    /// does.
    /// </summary>
    internal void ShowFrameSelect(PopupManager manager) {
      SelectPopup = PopupManager.InstantiatePopup<PopupHelpSelect>("gch_frame_{0}", manager, true);
      SelectPopup.OpenFriendFlow(SelectedIndex, OnSelected, OnCancel);
      PopupManager.openPopups.Add(SelectPopup);
    }
  }

  /// <summary>
  /// Holds Text and Options for a PopupBattleMissionDic. All 37 Show methods below make the same
  /// Open(Text, Options) call and differ only in the key and flag: 18 pass true and 19 pass false.
  /// </summary>
  private sealed class MissionDicState {
    /// <summary>
    /// Reassigned by every Show call. Earlier mission popups stay reachable only through
    /// openPopups.
    /// </summary>
    internal PopupBattleMissionDic MissionPopup;

    /// <summary>
    /// Passed as the first Open argument unchanged, so a null or empty string reaches the popup as
    /// is.
    /// </summary>
    internal string Text;

    /// <summary>
    /// Read at each Show call, so a single assignment serves any number of later Show calls until
    /// it is replaced.
    /// </summary>
    internal ScreenModel Options;

    /// <summary>
    /// Template for the methods below: create, store in MissionPopup, open with Text and Options,
    /// then append to openPopups, in that order.
    /// </summary>
    internal void ShowSizeMission(PopupManager manager) {
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("size", manager, false);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowGachaDischargeMission(PopupManager manager) {
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("gacha_discharge", manager, false);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowMultiSelectMission(PopupManager manager) {
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("PopupMultiSelect", manager, false);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowActivityMission(PopupManager manager) {
      // First of the true-flag mission methods. Flags are not grouped by position, so each
      // method's flag has to be checked individually.
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("currentActivity", manager, true);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowOfficialSiteMission(PopupManager manager) {
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("option_menu_button_officialsite", manager, false);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    /// <summary>
    /// Passes the same key and flag as ShowUserIdMission, so the two methods behave identically.
    /// </summary>
    internal void ShowUserMission(PopupManager manager) {
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("userID", manager, true);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowPayMission(PopupManager manager) {
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("common_pay_sengokuishi", manager, false);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowGachaListMission(PopupManager manager) {
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("gachaListParam", manager, false);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowSimpleUserMission(PopupManager manager) {
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("simpleUserData", manager, true);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    /// <summary>
    /// The key is forwarded to InstantiatePopup literally, like every other key in this class.
    /// </summary>
    internal void ShowFileMission(PopupManager manager) {
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("FileIO::{0}(path={1})", manager, false);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowBillingMission(PopupManager manager) {
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("gacha_consume_confirm_popup_not_billing_item", manager, true);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowChipMasterMission(PopupManager manager) {
      // The non-ASCII key is passed through unchanged, just like the ASCII keys.
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("チップスマスタは読み込まれていない", manager, false);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowLimitBreakMission(PopupManager manager) {
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("limit_break_num", manager, false);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowUnionSelectMission(PopupManager manager) {
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("unionSelectIndex", manager, false);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowWeekMission(PopupManager manager) {
      // Uses true. Its neighbours ShowUnionSelectMission and ShowReceiveAllMission both use false.
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("common_week_monday", manager, true);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowReceiveAllMission(PopupManager manager) {
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("menu_prebox_btn_recieve_all", manager, false);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowBattleDataMission(PopupManager manager) {
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("battleData", manager, false);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowMasterMission(PopupManager manager) {
      // Starts a run of eight consecutive methods that all pass true, from ShowMasterMission
      // through ShowBlurMission.
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("master/", manager, true);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowOffMission(PopupManager manager) {
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("off", manager, true);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowLineTextMission(PopupManager manager) {
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("line_text", manager, true);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowAttackTypeMission(PopupManager manager) {
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("atk_type", manager, true);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowIconTypeMission(PopupManager manager) {
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("cad_icon_type_{0}", manager, true);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowBlurMission(PopupManager manager) {
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("ef_adv_blur", manager, true);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowRareDischargeMission(PopupManager manager) {
      // Pass false, which ends the run of true-flag methods above.
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("gacha_discharge_rare_item", manager, false);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowTypeMission(PopupManager manager) {
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("type", manager, true);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowCharaMission(PopupManager manager) {
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("chara_{0}_{1}_{2}_1", manager, false);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowSnsMission(PopupManager manager) {
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("option_sns_popuptitle", manager, false);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    /// <summary>
    /// Duplicates ShowUserMission: same key, same flag and same Open call.
    /// </summary>
    internal void ShowUserIdMission(PopupManager manager) {
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("userID", manager, true);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowStoryMission(PopupManager manager) {
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("story_id", manager, true);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowZeroMission(PopupManager manager) {
      // "00" also appears as a key in ShowZeroSelect and ShowZeroConfirm, where the flag is true.
      // Here it is false, and the popup type is PopupBattleMissionDic.
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("00", manager, false);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowAlbumMission(PopupManager manager) {
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("unitedit_addalbum_popup_title", manager, true);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowRareRateMission(PopupManager manager) {
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("rare_rate", manager, true);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowBattleMissionDic(PopupManager manager) {
      // The key string matches the popup class name. The call still goes through InstantiatePopup
      // with the generic argument, like every other method.
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("PopupBattleMissionDic", manager, false);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowPngMission(PopupManager manager) {
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>(".png", manager, false);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowSkpLabelMission(PopupManager manager) {
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("skp_label_number_{0}", manager, false);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowStartTimeMission(PopupManager manager) {
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("start_time", manager, true);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }

    internal void ShowNullMission(PopupManager manager) {
      // "null" is a string literal, so InstantiatePopup receives a non-null four-character key,
      // not a null reference.
      MissionPopup = PopupManager.InstantiatePopup<PopupBattleMissionDic>("null", manager, true);
      MissionPopup.Open(Text, Options);
      PopupManager.openPopups.Add(MissionPopup);
    }
  }

  private sealed partial class GachaConsumeState {
    /// <summary>
    /// Replaced on every Show call in this class, so it holds only the latest confirm popup.
    /// </summary>
    internal PopupGachaConsumeConfirm ConfirmPopup;

    internal string Title;

    /// <summary>
    /// An enum nested in PopupGachaConsumeConfirm, passed as the second Open argument.
    /// </summary>
    internal PopupGachaConsumeConfirm.ConfirmMode ConsumeType;

    /// <summary>
    /// Being uint, it cannot hold a negative cost. A caller that casts -1 in an unchecked context
    /// stores 4294967295 here.
    /// </summary>
    internal uint Cost;

    /// <summary>
    /// ItemCount, Rarity and Level are consecutive int arguments to Open. If they are swapped at a
    /// call site, the compiler cannot detect it.
    /// </summary>
    internal int ItemCount;

    internal int Rarity;

    internal int Level;

    internal string Description;

    /// <summary>
    /// Passed eighth, between Description and OnConfirm.
    /// </summary>
    internal int Duration;

    /// <summary>
    /// Handed to the popup as the ninth argument and never invoked by this class.
    /// </summary>
    internal Action OnConfirm;

    internal string Caption;

    /// <summary>
    /// Passed last to Open. This class does not interpret its bits.
    /// </summary>
    internal int Flags;

    /// <summary>
    /// Open receives eleven values in a fixed order: Title, ConsumeType, Cost, ItemCount, Rarity,
    /// Level, Description, Duration, OnConfirm, Caption, Flags. Every method here uses exactly this
    /// argument list.
    /// </summary>
    internal void ShowSkillInfoConfirm(PopupManager manager) {
      ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>("skillInfo", manager, true);
      ConfirmPopup.Open(Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags);
      PopupManager.openPopups.Add(ConfirmPopup);
    }

    internal void ShowEvilutionConfirm(PopupManager manager) {
      ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>("evilution", manager, true);
      ConfirmPopup.Open(Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags);
      PopupManager.openPopups.Add(ConfirmPopup);
    }

    internal void ShowLockTypeConfirm(PopupManager manager) {
      // First of the three false-flag confirm methods, alongside ShowGameOptionConfirm and
      // ShowTimesConfirm. The other five pass true.
      ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>("lockType", manager, false);
      ConfirmPopup.Open(Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags);
      PopupManager.openPopups.Add(ConfirmPopup);
    }

    internal void ShowZeroConfirm(PopupManager manager) {
      ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>("00", manager, true);
      ConfirmPopup.Open(Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags);
      PopupManager.openPopups.Add(ConfirmPopup);
    }

    internal void ShowSortOldConfirm(PopupManager manager) {
      ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>("menu_prebox_btn_sort_old", manager, true);
      ConfirmPopup.Open(Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags);
      PopupManager.openPopups.Add(ConfirmPopup);
    }

    internal void ShowGameOptionConfirm(PopupManager manager) {
      ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>("OptionGameOption", manager, false);
      ConfirmPopup.Open(Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags);
      PopupManager.openPopups.Add(ConfirmPopup);
    }

    internal void ShowKeyFailedConfirm(PopupManager manager) {
      // The key contains spaces and is passed verbatim.
      ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>("Get Key Failed", manager, true);
      ConfirmPopup.Open(Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags);
      PopupManager.openPopups.Add(ConfirmPopup);
    }

    internal void ShowTimesConfirm(PopupManager manager) {
      // Last false-flag method. Like the others, it appends the popup to openPopups only after
      // Open returns.
      ConfirmPopup = PopupManager.InstantiatePopup<PopupGachaConsumeConfirm>("×{0}", manager, false);
      ConfirmPopup.Open(Title, ConsumeType, Cost, ItemCount, Rarity, Level, Description, Duration, OnConfirm, Caption, Flags);
      PopupManager.openPopups.Add(ConfirmPopup);
    }
  }
}
