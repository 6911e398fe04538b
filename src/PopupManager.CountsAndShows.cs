/*
 * Keeps one static list of open popups, answers count queries over it, and offers static Show
 * methods that each open one kind of popup. Counting filters the list with a cached predicate:
 * ActivePopupCount tests activeInHierarchy, while CountActivePopups and CountOpenPopups both apply
 * IsPopupActive. Most Show methods follow one pattern: create a fresh state object, copy the
 * arguments into its fields, pass one of that object's methods to Access, then return the popup
 * field the object holds afterward. The exceptions call another Show overload and then resize or
 * reformat before returning. RemovePopup2 is the only method here that takes entries out of the
 * list.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
	/// <summary>
	/// Static, so one list is shared by every PopupManager instance and all the static methods: the
	/// three counting members read it and RemovePopup2 removes from it. It is created when the
	/// class loads, so it is not null unless something reassigns it.
	/// </summary>
	private static List<PopupBase> openPopups = new List<PopupBase>();

	/// <summary>
	/// Predicate cached on first use so counting does not build a new delegate each call;
	/// CountActivePopups and CountOpenPopups share it, while ActivePopupCount keeps its own.
	/// </summary>
	private static System.Func<PopupBase, bool> activeFilter;
	/// <summary>
	/// Cached activeInHierarchy predicate for ActivePopupCount. It is built on the first read and
	/// reused on every later read.
	/// </summary>
	private static System.Func<PopupBase, bool> hierarchyFilter;

	/// <summary>
	/// Counts popups whose GameObject is active in the Unity hierarchy, meaning the object and
	/// every parent are active. An enabled popup under an inactive parent object is not counted.
	/// Example: with three entries and one of them under an inactive parent, the result is 2.
	/// </summary>
	public static int ActivePopupCount
	{
		get
		{
			// Once set, this cached filter is kept; it is separate from the one used by
			// CountActivePopups and CountOpenPopups, so neither changes the other's test.
			if( hierarchyFilter == null ){
				// The lambda reads c.gameObject, so every entry must be a live, non-null popup. A
				// null entry or a destroyed component throws while counting.
				hierarchyFilter = c => c.gameObject.activeInHierarchy;
			}
			// Enumerable.Count walks the whole list on every call, so the cost grows with the
			// number of open popups. An empty list gives 0.
			return openPopups.Count( hierarchyFilter );
		}
	}

	/// <summary>
	/// Counts the entries for which IsPopupActive returns true, using the delegate it shares with
	/// CountOpenPopups.
	/// </summary>
	public static int CountActivePopups()
	{
		if( activeFilter == null ){
			// Turning a method group into a delegate allocates a new object. Caching it means this
			// happens once, in whichever of the two counting methods runs first.
			activeFilter = IsPopupActive;
		}
		return openPopups.Count( activeFilter );
	}

	/// <summary>
	/// Applies exactly the same filter as CountActivePopups, so both return the same number for the
	/// same list.
	/// </summary>
	public static int CountOpenPopups()
	{
		if( activeFilter == null ){
			activeFilter = IsPopupActive;
		}
		return openPopups.Count( activeFilter );
	}

	public static PopupCheckList ShowPopupCheckRare( string title, string message, System.Action<bool> callback )
	{
		PopupManager.CheckListPopupLoader state = new PopupManager.CheckListPopupLoader();
		state.Caption = title;
		state.Message = message;
		state.Callback = callback;
		// Set explicitly to null, so the caller gets null unless AddOpenCheckList assigns a popup
		// before Access returns. If Access defers the call, the return value is null.
		state.CurrentPopup = null;
		// A bound method group is passed, so the handler runs against this particular state object
		// and sees the fields set above.
		Access( state.AddOpenCheckList );
		return state.CurrentPopup;
	}

	/// <summary>
	/// The party index is stored in FormatArgument and the message in DefaultText. The opened list
	/// comes back through state.NameList.
	/// </summary>
	public static PopupNameList ShowNameListWithLimit( string message, int partyIndex, System.Action<bool> callback )
	{
		PopupManager.LeaveMemberRequest state = new PopupManager.LeaveMemberRequest();
		state.FormatArgument = partyIndex;
		state.DefaultText = message;
		state.OnResult = callback;
		state.NameList = null;
		Access( state.OpenNameList );
		return state.NameList;
	}

	/// <summary>
	/// Same pattern without an index, using AddSimplePopup02 as the handler.
	/// </summary>
	public static PopupNameList ShowNameListSimple( string message, System.Action<bool> callback )
	{
		PopupManager.NameListState state = new PopupManager.NameListState();
		state.Message = message;
		state.Callback = callback;
		state.CurrentPopup = null;
		Access( state.AddSimplePopup02 );
		return state.CurrentPopup;
	}

	/// <summary>
	/// Opens the two-button select through the overload without a size, then resizes the result. If
	/// that overload returns null, SetWindowSize throws NullReferenceException, so this overload
	/// relies on the popup being created before the inner call returns.
	/// </summary>
	public static PopupMultiSelect ShowTwoSelect( Vector2 windowSize, string title, string message, System.Action<bool, System.Action> callback, string btn_neg_lbl, string btn_pos_lbl )
	{
		PopupMultiSelect ret = ShowTwoSelect( title, message, callback, btn_neg_lbl, btn_pos_lbl );
		ret.SetWindowSize(windowSize);
		return ret;
	}

	/// <summary>
	/// Same as the overload above but without button labels. The resize step depends on a non-null
	/// result in the same way.
	/// </summary>
	public static PopupMultiSelect ShowTwoSelect( Vector2 windowSize, string title, string message, System.Action<bool, System.Action> callback )
	{
		PopupMultiSelect ret = ShowTwoSelect( title, message, callback );
		ret.SetWindowSize(windowSize);
		return ret;
	}

	/// <summary>
	/// unitId is stored in SelectedIndex. This method and ShowHelpSelectPanel fill HelpSelectState
	/// the same way and differ only in which handler Access receives.
	/// </summary>
	public static PopupHelpSelect ShowPopupHelpSelect( int unitId, System.Action<FriendUser> onSelected, System.Action onCancel )
	{
		PopupManager.HelpSelectState state = new PopupManager.HelpSelectState();
		state.SelectedIndex = unitId;
		state.OnSelected = onSelected;
		state.OnCancel = onCancel;
		state.SelectPopup = null;
		Access( state.ShowBattleHelpSelect );
		return state.SelectPopup;
	}

	public static PopupHelpSelect ShowHelpSelectPanel( int unitId, System.Action<FriendUser> onSelected, System.Action onCancel )
	{
		PopupManager.HelpSelectState state = new PopupManager.HelpSelectState();
		state.SelectedIndex = unitId;
		state.OnSelected = onSelected;
		state.OnCancel = onCancel;
		state.SelectPopup = null;
		Access( state.ShowUserSelect );
		return state.SelectPopup;
	}

	/// <summary>
	/// This method and ShowDescriptionList fill identical DescriptionState fields. They differ only
	/// in the handler: ShowLoginBonusPopup here and ShowCadRibbonPopup below.
	/// </summary>
	public static PopupDescription ShowDescription2( string message, System.Action callback, string[] arguments )
	{
		PopupManager.DescriptionState state = new PopupManager.DescriptionState();
		state.Message = message;
		state.CloseCallback = callback;
		state.Arguments = arguments;
		state.Description = null;
		Access( state.ShowLoginBonusPopup );
		return state.Description;
	}

	public static PopupDescription ShowDescriptionList( string message, System.Action callback, string[] arguments )
	{
		PopupManager.DescriptionState state = new PopupManager.DescriptionState();
		state.Message = message;
		state.CloseCallback = callback;
		state.Arguments = arguments;
		state.Description = null;
		Access( state.ShowCadRibbonPopup );
		return state.Description;
	}

	/// <summary>
	/// The helper list and the sprite dictionary are stored by reference, not copied. Changes the
	/// caller makes afterward are therefore visible through state.Helpers and state.Icons.
	/// </summary>
	public static PopupRaidHelpSelect ShowRaidHelpSelect( List<FriendUser> helpers, Dictionary<uint, Sprite> spriteDictionary, System.Action<int> onClickHelp )
	{
		PopupManager.RaidHelpSelectState state = new PopupManager.RaidHelpSelectState();
		state.Helpers = helpers;
		state.Icons = spriteDictionary;
		state.Callback = onClickHelp;
		state.Popup = null;
		Access( state.ShowRaidHelpSelect );
		return state.Popup;
	}

	/// <summary>
	/// Takes no input. The state object only carries the created popup back to the caller.
	/// </summary>
	public static PopupOptionHelp ShowOptionHelp()
	{
		PopupManager.OptionHelpState state = new PopupManager.OptionHelpState();
		state.Popup = null;
		Access( state.ShowSkinshipCardListPopup );
		return state.Popup;
	}

	/// <summary>
	/// fixCallback becomes state.onItemsChosen, which receives a List&lt;CardData3&gt;.
	/// </summary>
	public static PopupAutoUnitEdit ShowAutoUnitEdit( System.Action<List<CardData3>> fixCallback )
	{
		PopupManager.AutoUnitEditState state = new PopupManager.AutoUnitEditState();
		state.onItemsChosen = fixCallback;
		state.popup = null;
		Access( state.ShowDefaultUnitEdit );
		return state.popup;
	}

	/// <summary>
	/// Fills RewardItemState and runs ShowReward. ShowRewardItemSimple performs the same steps with
	/// the same handler.
	/// </summary>
	public static PopupRewardItem ShowRewardItemDetail( string title, string message, GameDataRecord mst )
	{
		PopupManager.RewardItemState state = new PopupManager.RewardItemState();
		state.Title = title;
		state.Subtitle = message;
		state.Data = mst;
		state.Popup = null;
		Access( state.ShowReward );
		return state.Popup;
	}

	/// <summary>
	/// Builds the subtitle from localized text, then delegates to ShowPopupRewardItem with the
	/// title and record unchanged.
	/// </summary>
	public static PopupRewardItem ShowPopupLoginReward( string title, GameDataRecord mst, string name )
	{
		string msg = string.Empty;
		// A null or empty name selects the plain "received" text. Any other name selects the text
		// that names the sender.
		if( !string.IsNullOrEmpty(name) ){
			string text = TextLocalizer.GetText("loginbonus_reward_from_chara", string.Empty);
			// name fills {0}, and the literal strings "{0}" and "{1}" replace the text's {1} and
			// {2}, which leaves fresh placeholders for a later format. Example: "From {0}: {1}
			// x{2}" with name "Hero" becomes "From Hero: {0} x{1}". string.Format throws
			// FormatException if the localized text uses an index above 2.
			msg = string.Format(text, name, "{0}", "{1}");
		}else{
			// This branch does not format, so any placeholders in the text pass through unchanged.
			msg = TextLocalizer.GetText("loginbonus_reward_received", string.Empty);
		}
		return ShowPopupRewardItem(title, msg, mst);
	}

	public static PopupRewardItem ShowRewardItemSimple( string title, string message, GameDataRecord mst )
	{
		PopupManager.RewardItemState state = new PopupManager.RewardItemState();
		state.Title = title;
		state.Subtitle = message;
		state.Data = mst;
		state.Popup = null;
		Access( state.ShowReward );
		return state.Popup;
	}

	/// <summary>
	/// The three event-rule methods all store the URL list in Keys. They differ only in the handler
	/// passed to Access.
	/// </summary>
	public static PopupEventRule ShowPopupEventRule( List<string> urlList )
	{
		PopupManager.EventRuleState state = new PopupManager.EventRuleState();
		state.Keys = urlList;
		state.Rule = null;
		Access( state.ShowEventRule );
		return state.Rule;
	}

	public static PopupEventRule ShowEventRuleList( List<string> urlList )
	{
		PopupManager.EventRuleState state = new PopupManager.EventRuleState();
		state.Keys = urlList;
		state.Rule = null;
		Access( state.ShowRibbonFormatRule );
		return state.Rule;
	}

	public static PopupEventRule ShowEventRuleSimple( List<string> urlList )
	{
		PopupManager.EventRuleState state = new PopupManager.EventRuleState();
		state.Keys = urlList;
		state.Rule = null;
		Access( state.ShowNullPlaceholderRule );
		return state.Rule;
	}

	/// <summary>
	/// No inputs. The popup comes back through state.OptionSnsReceived.
	/// </summary>
	public static PopupOptionSnsRecieved ShowOptionSnsReceived()
	{
		PopupManager.OptionSnsReceivedOpener state = new PopupManager.OptionSnsReceivedOpener();
		state.OptionSnsReceived = null;
		Access( state.OpenPreboxFilterCard );
		return state.OptionSnsReceived;
	}

	/// <summary>
	/// title is stored as Message and quantity as Quantity.
	/// </summary>
	public static PopupLackCube ShowPopupLackCube( string title, int quantity )
	{
		PopupManager.LackCubeOpener state = new PopupManager.LackCubeOpener();
		state.Message = title;
		state.Quantity = quantity;
		state.Cube = null;
		Access( state.ShowLackCube );
		return state.Cube;
	}

	/// <summary>
	/// The message, the parsed response and the priority are copied into the state object unchanged
	/// before the handler runs.
	/// </summary>
	public static PopupGachaDisChargeList ShowGachaDischargeList( string message, ResponseParser info, int priority )
	{
		PopupManager.GachaDisChargeListState state = new PopupManager.GachaDisChargeListState();
		state.Message = message;
		state.Info = info;
		state.Priority = priority;
		state.Popup = null;
		Access( state.CreateGachaDisChargeListPopup );
		return state.Popup;
	}

	/// <summary>
	/// This method and ShowSkinShipBreakAwayConfirm3 fill the same request fields. They differ only
	/// in the handler passed to Access.
	/// </summary>
	public static PopupSkinShipBreakAwayList ShowSkinShipBreakAwayList2( string title, string message, System.Action unitinfoupdate )
	{
		PopupManager.SkinShipBreakAwayListRequest state = new PopupManager.SkinShipBreakAwayListRequest();
		state.Title = title;
		state.Message = message;
		state.OnClose = unitinfoupdate;
		state.SkinPopup = null;
		Access( state.ShowTermsAndPrivacy );
		return state.SkinPopup;
	}

	public static PopupSkinShipBreakAwayList ShowSkinShipBreakAwayConfirm3( string title, string message, System.Action unitinfoupdate )
	{
		PopupManager.SkinShipBreakAwayListRequest state = new PopupManager.SkinShipBreakAwayListRequest();
		state.Title = title;
		state.Message = message;
		state.OnClose = unitinfoupdate;
		state.SkinPopup = null;
		Access( state.ShowSkinShipBreakAwayList3 );
		return state.SkinPopup;
	}

	/// <summary>
	/// ShowBattleMenu and ShowBattleMenuSimple perform identical steps with the same handler, so
	/// they behave the same.
	/// </summary>
	public static PopupBattleMenu ShowBattleMenu( BattleManager.BattleType battleType, System.Action onConfirm, System.Action onCancel )
	{
		PopupManager.BattleMenuState state = new PopupManager.BattleMenuState();
		state.BattleStart = battleType;
		state.OnConfirm = onConfirm;
		state.OnCancel = onCancel;
		state.Menu = null;
		Access( state.ShowBattleMenu );
		return state.Menu;
	}

	public static PopupBattleMenu ShowBattleMenuSimple( BattleManager.BattleType battleType, System.Action onConfirm, System.Action onCancel )
	{
		PopupManager.BattleMenuState state = new PopupManager.BattleMenuState();
		state.BattleStart = battleType;
		state.OnConfirm = onConfirm;
		state.OnCancel = onCancel;
		state.Menu = null;
		Access( state.ShowBattleMenu );
		return state.Menu;
	}

	/// <summary>
	/// onClose defaults to null and is stored as given. The item and banner lists are stored by
	/// reference.
	/// </summary>
	public static PopupShopList ShowShopList( string title, List<ShopItem2> data, System.Action<uint, int, string> callback, List<ShopBanner> regalCubeDic, System.Action onClose = null )
	{
		PopupManager.ShopListState state = new PopupManager.ShopListState();
		state.text = title;
		state.items = data;
		state.onSelected = callback;
		state.entries = regalCubeDic;
		state.onClose = onClose;
		state.popup = null;
		Access( state.ShowStandList );
		return state.popup;
	}

	/// <summary>
	/// The ID list is stored by reference. The callback receives a List&lt;uint&gt; when a
	/// selection is made.
	/// </summary>
	public static PopupCardFilter ShowCardFilter( List<uint> filterCardIds, System.Action<List<uint>> callback )
	{
		PopupManager.CardFilterState state = new PopupManager.CardFilterState();
		state.Ids = filterCardIds;
		state.OnSelected = callback;
		state.Filter = null;
		Access( state.ShowDefaultCardFilter );
		return state.Filter;
	}

	/// <summary>
	/// placeUnionIndex is stored as Index next to the union name list it refers to.
	/// </summary>
	public static PopupGachaUnionChange ShowGachaUnionChange( string title, int placeUnionIndex, List<RemoteDataRecord> unionNameList, System.Action<int> callback )
	{
		PopupManager.GachaUnionChangeState state = new PopupManager.GachaUnionChangeState();
		state.Text = title;
		state.Index = placeUnionIndex;
		state.Items = unionNameList;
		state.OnSelected = callback;
		state.UnionPopup = null;
		Access( state.ShowUnionChangePopup );
		return state.UnionPopup;
	}

	public static PopupUnionSelect ShowUnionSelect( string title, string message, System.Action callback )
	{
		PopupManager.UnionSelectState state = new PopupManager.UnionSelectState();
		state.FirstLabel = title;
		state.SecondLabel = message;
		state.OnSelected = callback;
		state.Select = null;
		Access( state.OpenNumberFormatPopup );
		return state.Select;
	}

	/// <summary>
	/// The eleven arguments are copied, in parameter order, into GachaConsumeState fields. message
	/// defaults to null and savedBonusIndex to 0.
	/// </summary>
	public static PopupGachaConsumeConfirm ShowGachaConsumeConfirm( string title, PopupGachaConsumeConfirm.ConfirmMode mode, uint gachaId, int icon, int num, int ownedNum, string consumeItemName, int tabIndex, System.Action exInfo, string message = null, int savedBonusIndex = 0 )
	{
		PopupManager.GachaConsumeState state = new PopupManager.GachaConsumeState();
		state.Title = title;
		state.ConsumeType = mode;
		state.Cost = gachaId;
		state.ItemCount = icon;
		state.Rarity = num;
		state.Level = ownedNum;
		state.Description = consumeItemName;
		state.Duration = tabIndex;
		state.OnConfirm = exInfo;
		state.Caption = message;
		state.Flags = savedBonusIndex;
		state.ConfirmPopup = null;
		Access( state.ShowSePopup );
		return state.ConfirmPopup;
	}

	public static PopupGachaDisChargeDetail ShowGachaDischargeDetail( string title, uint itemId, string upUnitName, string extraUpUnitName )
	{
		PopupManager.DetailPopupLauncher state = new PopupManager.DetailPopupLauncher();
		state.Title = title;
		state.Id = itemId;
		state.Message = upUnitName;
		state.Caption = extraUpUnitName;
		state.Popup = null;
		Access( state.ShowDetail );
		return state.Popup;
	}

	public static PopupMultiSelect ShowMultiSelect3( string title, string message, System.Action<bool, System.Action> callback )
	{
		PopupManager.MultiSelectState state = new PopupManager.MultiSelectState();
		state.ConfirmCallback = callback;
		state.Title = title;
		state.Message = message;
		state.Popup = null;
		// Unlike the other openers, this one also points the state's OnSelect at its own
		// RelayPositiveResult11. This assignment must come before Access so the delegate is in
		// place when the handler runs.
		state.OnSelect = state.RelayPositiveResult11;
		Access( state.OpenNotApplicablePopup );
		return state.Popup;
	}

	/// <summary>
	/// This method and ShowCommonConfirmMessage fill CommonConfirmState2 identically and both run
	/// ShowAppExitPopup. okButtonType is stored as Layout and cancelButtonType as Layer, and both
	/// default to 1.
	/// </summary>
	public static PopupCommonConfirmMessage ShowPopupAppExit( string title, string message, string okBtnCaption = null, int okButtonType = 1, System.Action okCallback = null, System.Action cnlCallback = null, int cancelButtonType = 1 )
	{
		PopupManager.CommonConfirmState2 state = new PopupManager.CommonConfirmState2();
		state.Title = title;
		state.Message = message;
		state.Body = okBtnCaption;
		state.Layout = okButtonType;
		state.OnConfirm = okCallback;
		state.OnCancel = cnlCallback;
		state.Layer = cancelButtonType;
		state.Popup = null;
		Access( state.ShowAppExitPopup );
		return state.Popup;
	}

	public static PopupCommonConfirmMessage ShowCommonConfirmMessage( string title, string message, string okBtnCaption = null, int okButtonType = 1, System.Action okCallback = null, System.Action cnlCallback = null, int cancelButtonType = 1 )
	{
		PopupManager.CommonConfirmState2 state = new PopupManager.CommonConfirmState2();
		state.Title = title;
		state.Message = message;
		state.Body = okBtnCaption;
		state.Layout = okButtonType;
		state.OnConfirm = okCallback;
		state.OnCancel = cnlCallback;
		state.Layer = cancelButtonType;
		state.Popup = null;
		Access( state.ShowAppExitPopup );
		return state.Popup;
	}

	/// <summary>
	/// This method and ShowEvolutionConfirmWithCallback perform the same steps with the same
	/// handler.
	/// </summary>
	public static PopupEvolutionConfirmation ShowEvolutionConfirmation( string title, string message, System.Action callback )
	{
		PopupManager.EvolutionConfirmState state = new PopupManager.EvolutionConfirmState();
		state.Title = title;
		state.Message = message;
		state.OnClose = callback;
		state.Popup = null;
		Access( state.ShowEvolutionConfirmPopup );
		return state.Popup;
	}

	public static PopupEvolutionConfirmation ShowEvolutionConfirmWithCallback( string title, string message, System.Action callback )
	{
		PopupManager.EvolutionConfirmState state = new PopupManager.EvolutionConfirmState();
		state.Title = title;
		state.Message = message;
		state.OnClose = callback;
		state.Popup = null;
		Access( state.ShowEvolutionConfirmPopup );
		return state.Popup;
	}

	/// <summary>
	/// Uses the smaller CommonConfirmState, which holds only a title, a message and an optional
	/// callback that defaults to null.
	/// </summary>
	public static PopupCommonConfirmMessage ShowCommonConfirm( string title, string message, System.Action callback = null )
	{
		PopupManager.CommonConfirmState state = new PopupManager.CommonConfirmState();
		state.Title = title;
		state.Message = message;
		state.OnConfirm = callback;
		state.Popup = null;
		Access( state.ShowUserIdPopup );
		return state.Popup;
	}

	/// <summary>
	/// The cancel callback is the only input. The terms popup comes back through state.TermsPopup.
	/// </summary>
	public static PopupTermsOfService ShowTermsOfService( System.Action cnlCallback )
	{
		PopupManager.PopupCreator state = new PopupManager.PopupCreator();
		state.Callback = cnlCallback;
		state.TermsPopup = null;
		Access( state.OpenZeroPointTerms );
		return state.TermsPopup;
	}

	/// <summary>
	/// This method and ShowRegistForm fill UserRegistCall the same way. They differ only in the
	/// handler, CreateUserRegistPopup here and CreatePlaceholderPopup below.
	/// </summary>
	public static PopupUserRegist ShowPopupUserRegist( string title, System.Action<string, string, string> callback )
	{
		PopupManager.UserRegistCall state = new PopupManager.UserRegistCall();
		state.Message = title;
		state.Callback = callback;
		state.Popup = null;
		Access( state.CreateUserRegistPopup );
		return state.Popup;
	}

	public static PopupUserRegist ShowRegistForm( string title, System.Action<string, string, string> callback )
	{
		PopupManager.UserRegistCall state = new PopupManager.UserRegistCall();
		state.Message = title;
		state.Callback = callback;
		state.Popup = null;
		Access( state.CreatePlaceholderPopup );
		return state.Popup;
	}

	/// <summary>
	/// The reward list is stored as Options, by reference, together with the close callback.
	/// </summary>
	public static PopupADVReward ShowPopupADVReward( string title, string description, List<GameDataRecord> rewards, System.Action callback )
	{
		PopupManager.AdvRewardOpener state = new PopupManager.AdvRewardOpener();
		state.Title = title;
		state.Description = description;
		state.Options = rewards;
		state.OnClose = callback;
		state.AdvRewardPopup = null;
		Access( state.ShowAdvReward );
		return state.AdvRewardPopup;
	}

	/// <summary>
	/// The current, maximum and step values are stored as Level, MaxLevel and Step. No range check
	/// is made here, so any combination of values reaches the handler unchanged.
	/// </summary>
	public static PopupTransferPerfumeSlider ShowSkinShipPerfumeSlider( string title, int nowParam, int maxParm, int addParam, Sprite[] spriteArr, System.Action<int> callback )
	{
		PopupManager.PerfumeSliderState state = new PopupManager.PerfumeSliderState();
		state.Text = title;
		state.Level = nowParam;
		state.MaxLevel = maxParm;
		state.Step = addParam;
		state.Icons = spriteArr;
		state.OnSelected = callback;
		state.Popup = null;
		Access( state.ShowPerfumeSlider );
		return state.Popup;
	}

	/// <summary>
	/// The character name is stored as Message. The close callback is optional and defaults to
	/// null.
	/// </summary>
	public static PopupSkinShipParamUpResult ShowSkinShipParamUp( string title, string slideCharaName, System.Action callback = null )
	{
		PopupManager.SkinShipParamUpState state = new PopupManager.SkinShipParamUpState();
		state.Title = title;
		state.Message = slideCharaName;
		state.OnClose = callback;
		state.Popup = null;
		Access( state.ShowSkinShipParamUpPopup );
		return state.Popup;
	}

	/// <summary>
	/// type is stored as Sort and num as SortIndex.
	/// </summary>
	public static PopupRankingSort ShowPopupRankingSort( RankingListPage type, int num, System.Action<int> callback )
	{
		PopupManager.RankingPopupLauncher state = new PopupManager.RankingPopupLauncher();
		state.Sort = type;
		state.SortIndex = num;
		state.Callback = callback;
		state.Popup = null;
		Access( state.ShowRanking );
		return state.Popup;
	}

	/// <summary>
	/// The three ints are stored, in order, as firstValue, secondValue and thirdValue. The cancel
	/// callback defaults to null.
	/// </summary>
	public static PopupShopStoneBreakDown ShowPopupShopStoneBreakDown( string title, int happening, int currentLimitAccessory, int currentLimitCharge, System.Action cancelCallback = null )
	{
		PopupManager.StoneBreakDownOpener state = new PopupManager.StoneBreakDownOpener();
		state.text = title;
		state.firstValue = happening;
		state.secondValue = currentLimitAccessory;
		state.thirdValue = currentLimitCharge;
		state.onClose = cancelCallback;
		state.popup = null;
		Access( state.ShowStoneBreakDown );
		return state.popup;
	}

	public PopupManager()
	{
	}

	/// <summary>
	/// Plays sound effect 6u before running the action, so the sound starts even if the action then
	/// throws. A null action throws NullReferenceException after the sound has played.
	/// </summary>
	private static void PlaySoundAndInvoke( System.Action action )
	{
		SoundManager.PlaySE( 6u, true );
		action();
	}

	/// <summary>
	/// List.Remove drops only the first matching entry and does nothing if the popup is not in the
	/// list. Removing the same popup twice has no further effect.
	/// </summary>
	private static void RemovePopup2( PopupBase popup )
	{
		openPopups.Remove( popup );
	}
}
