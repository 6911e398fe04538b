/*
 * Runs a card grid screen in one of three modes (unit edit, card story or skinship), chosen by the
 * "type" entry that Init reads from its argument hash. Init stores the mode, the back menu, the
 * replaced card ID and the editing cards in static fields, starts the list coroutines and sets the
 * title and button layout. CreateCardList reshapes userCardList for the mode and builds the grid
 * through CardList, wiring OnInitCardGridItem, OnSelectCard and OnLongClickSelectCard to each
 * item. The Leave and Album buttons switch a selection mode, shown by whether the Run button is
 * active, and pick what Run does: GetSelectCard gathers the chosen cards, and on success
 * RemoveSelectingCard rebuilds the grid. In skinship mode, break-away card IDs are listed in a
 * popup, and releasing a card goes from a confirm popup to a server request to the story scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// カード選択画面のベース.
/// </summary>
public partial class CardSelectBase : CharaSelectBase
{
	#region SerializeField
	/// <summary>
	/// カード一覧プレハブ.
	/// </summary>
	[SerializeField, Header("--カード一覧プレハブ")]
	private CardList m_CardListPrefab = default;

	/// <summary>
	/// カード一覧の親オブジェ.
	/// </summary>
	[SerializeField, Header("--カード一覧の親オブジェ")]
	private Transform m_CardListRoot = default;

	/// <summary>
	/// メニューボタン管理.
	/// </summary>
	[SerializeField, Header("--メニューボタン管理")]
	private MenuButtonGroup m_ButtonGroup = default;

	/// <summary>
	/// 実行ボタン.
	/// </summary>
	[SerializeField, Header("--実行ボタン")]
	private Button m_RunButton = default;

	/// <summary>
	/// 表示するカードがない時の表示.
	/// </summary>
	[SerializeField, Header("--表示するカードがない時の表示")]
	private GameObject m_NoneShowObj = default;

	/// <summary>
	/// カード枚数.
	/// </summary>
	[SerializeField, Header("--カード枚数")]
	private Text m_NowCardNum = default;

	/// <summary>
	/// 脱退選択スイッチオブジェクト.
	/// </summary>
	[Header("--脱退選択スイッチオブジェクト")]
	[SerializeField]
	private SwitchObject m_LeaveSwitchObject = default;

	/// <summary>
	/// アルバム登録スイッチオブジェクト.
	/// </summary>
	[SerializeField, Header("--アルバム登録スイッチオブジェクト")]
	private SwitchObject m_AddAlbumSwitchObject = default;
	#endregion

	/// <summary>
	/// 選择卡片列表.
	/// </summary>
	private List<CardData3> m_SelectCardParams = new List<CardData3>();

	/// <summary>
	/// 解除羁绊申请的卡ID列表.
	/// </summary>
	private List<uint> m_BreakAwayIdList = new List<uint>();

	/// <summary>
	/// 更新したカードのID.
	/// </summary>
	private static uint m_ReplaceID = default;

	/// <summary>
	/// 選択中判定がtrueかどうか.
	/// </summary>
	private bool isSelectMode
	{
		// The Run button's active state in the hierarchy is the selection-mode flag itself, so
		// showing or hiding that button switches the mode.
		get
		{
			// activeInHierarchy is also false when a parent is inactive, so the flag reads false
			// while the screen root is hidden.
			return m_RunButton.gameObject.activeInHierarchy;
		}
		set
		{
			m_RunButton.gameObject.SetActive(value);
		}
	}

	/// <summary>
	/// カード一覧の表示.
	/// </summary>
	private CardList m_CardList = default;

	/// <summary>
	/// 編集中のカード.
	/// </summary>
	private static List<CardData3> m_EditingCards = default;

	/// <summary>
	/// 編集中のカード全て.
	/// </summary>
	private List<uint> m_EditingCardsAll = default;

	/// <summary>
	/// 実行ボタン押下処理.
	/// </summary>
	private Action m_OnClickRun = default;

	/// <summary>
	/// ボタン処理の配列.
	/// </summary>
	private Action[] m_ButtonFuncs = default;

	/// <summary>
	/// カード画面の表示用.
	/// </summary>
	private static CardSelectMode m_Type = default;

	/// <summary>
	/// メニュー番号.
	/// </summary>
	private static SceneId m_BackMenu = default;

	/// <summary>
	/// フィルター初期化処理かどうか.
	/// </summary>
	private bool m_FilterInit = true;

	/// <summary>
	/// カード最大一覧数.
	/// </summary>
	private const int CARD_LIST_MAX_COUNT = 200;

	/// <summary>
	/// カード一覧生成時の初期数.
	/// </summary>
	private const int CARD_LIST_CREATE_INIT_COUNT = 8;

	/// <summary>
	/// Set by GetSelectCard: the selected cards' display names, joined with TextKeys.NameSeparator.
	/// </summary>
	private string m_SelectAddCardNames;

	/// <summary>
	/// Set by GetSelectCard: the sum of SelfSaleCount over the selected cards that are found in the
	/// master table.
	/// </summary>
	private int m_SelectTotalPrice;

	/// <summary>
	/// Set by GetSelectCard: the IDs of every selected card, including any with no master entry.
	/// </summary>
	private List<uint> m_SelectMstCardIds = new List<uint>();

	/// <summary>
	/// Start.
	/// </summary>
	private void Start()
	{
		// The order of this array is the contract with m_ButtonGroup: button index 0 sorts, 1 sets
		// sort order, 2 filters, 3 switches display, 4 runs, 5 leaves and 6 adds to the album.
		m_ButtonFuncs = new Action[]
		{
			OnClickSort,
			OnClickSortOrder,
			OnClickFilter,
			OnClickSwitchDisp,
			OnClickRun,
			OnClickLeave,
			OnClickAlbum,
		};

		m_ButtonGroup.onClickEvent += (n) =>
		{
			// n indexes m_ButtonFuncs directly, so an index of 7 or more throws
			// IndexOutOfRangeException.
			m_ButtonFuncs[n]();
		};
	}

	/// <summary>
	/// 初期化.
	/// </summary>
	/// <param name="hash">引数.</param>
	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);

		// Set back to true on every entry, so Filtering only prepares the list while it stays
		// true.
		m_FilterInit = true;

		// On the first Init m_CardList is still null, so the drag reset and the sound switch are
		// skipped until CreateCardList instantiates it.
		if (m_CardList != null &&
			m_CardList.GetItemListCreator.GetScrollRectEx() != null)
		{
			m_CardList.GetItemListCreator.GetScrollRectEx().DragReset();
		}

		if (m_CardList != null)
		{
			// Scroll sound stays off until CreateCardList decides from the card count whether it
			// may play.
			m_CardList.GetScrollRectSe.SeAllowed = false;
		}

		// Both mode switches start off, matching a hidden Run button.
		m_LeaveSwitchObject.IsOn = false;
		m_AddAlbumSwitchObject.IsOn = false;

		// On a return from card status or skinship screens the static fields below are not
		// re-read, so the mode, back menu, replaced ID and editing cards from the previous Init
		// stay in effect.
		if (hash.ContainsKey("cardStatus") || hash.ContainsKey("skinshipStatus"))
		{
			StartCoroutine(UnitEditStep1());
		}
		else
		{
			// Missing keys fall back to the defaults: back to MainMenu, type UnitEdit, replaced ID
			// 0 and editing list null.
			m_BackMenu = ParamReader.GetValue(hash, "back", SceneId.MainMenu);
			m_Type = ParamReader.GetValue(hash, "type", CardSelectMode.UnitEdit);

			m_ReplaceID = ParamReader.GetValue<uint>(hash, "replace_card_id", 0);
			// In UnitEdit mode OnInitCardGridItem loops over this list, so a null value there
			// throws once the grid initialises items.
			m_EditingCards = ParamReader.GetValue(hash, "editing_card_List", (List<CardData3>)null);

			if (m_Type == CardSelectMode.SkinShip)
			{
				StartCoroutine(new BreakAwayListCoroutine { Owner = this });

				// Locks the back key for the skinship separation tutorial step.
				TutorialManager.SeccondTutorialBackKeyLock(TutorialManager.GuardStep.SkinshipSeparation);
			}

			StartCoroutine(UnitEditStep1());
		}

		switch (m_Type)
		{
			case CardSelectMode.SkinShip:
				CommonUI.ShowTitle(CommonUI.TitleKind.Relation, TextLocalizer.GetText(TextKeys.SkinshipTitle, string.Empty));
				break;
			case CardSelectMode.CardStory:
				CommonUI.ShowTitle(CommonUI.TitleKind.Story, TextLocalizer.GetText(TextKeys.CardStoryTitle, string.Empty));
				break;
			case CardSelectMode.UnitEdit:
				CommonUI.ShowTitle(CommonUI.TitleKind.Other, TextLocalizer.GetText(TextKeys.UnitEditTitle, string.Empty));
				break;
			default:
				break;
		}

		// Only SkinShip gets the skinship-only layout; UnitEdit and CardStory both get the other
		// layout.
		CommonUI.SetButtonLayout((m_Type == CardSelectBase.CardSelectMode.SkinShip) ? CommonUI.ButtonLayout.CardEditSkinshipOnlyBackAndHome : CommonUI.ButtonLayout.CardEditSkinshipAbleOnlyBackAndHome);
		CommonUI.HideFooter();
		CommonUI.ShowHome();
	}

	/// <summary>
	/// Sends the "storage" request; the coroutine ends at once and the reply is handled later in
	/// the callback.
	/// </summary>
	private IEnumerator CheckBreakAwayList()
	{
		Hashtable hashtable = new Hashtable();
		hashtable["skillEff"] = UserSession.CurrentSession;

		Api.Request("storage", hashtable, delegate (object result)
		{
			SettingsReader responseResult = new SettingsReader(result);
			// m_BreakAwayIdList is replaced only when the reply has this key, so otherwise the
			// earlier contents remain.
			if (responseResult.IsKeyPresent("PopupNews"))
			{
				m_BreakAwayIdList = new List<uint>();

				List<object> breakAwayCardList = responseResult.ReadValue<List<object>>("deckID");
				if (breakAwayCardList != null)
				{
					for (int i = 0; i < breakAwayCardList.Count; i++)
					{
						// Null entries are skipped; every other entry is parsed from its string
						// form, so a non-numeric value throws FormatException.
						if (breakAwayCardList[i] != null)
						{
							m_BreakAwayIdList.Add(uint.Parse(breakAwayCardList[i].ToString()));
						}
					}
				}
			}
		}, BreakAwayListCheckFaild, true);

		yield break;
	}

	/// <summary>
	/// Failure handler for the request above; it does nothing, so a failed request leaves
	/// m_BreakAwayIdList as it was.
	/// </summary>
	private IEnumerator BreakAwayListCheckFaild()
	{
		yield break;
	}

	/// <summary>
	/// カード一覧を作成.
	/// </summary>
	/// <returns>コルーチン.</returns>
	private IEnumerator CreateList()
	{
		// カード一覧作成
		CreateCardList(() =>
		{
			PopupBreakAwayList();
		});

		yield break;
	}

	/// <summary>
	/// 解除羁绊列表.
	/// </summary>
	private void PopupBreakAwayList()
	{
		if (m_BreakAwayIdList != null)
		{
			if (m_BreakAwayIdList.Count > 0)
			{
				StringBuilder breakAwayCardNamesBuilder = new StringBuilder();

				for (int i = 0; i < m_BreakAwayIdList.Count; i++)
				{
					// IDs with no master entry add no name to the list.
					CardMaster snsCard = MasterTable<CardMaster>.Find(m_BreakAwayIdList[i].ToString());
					if (snsCard != null)
					{
						if (i != 0)
						{
							breakAwayCardNamesBuilder.Append(TextKeys.NameSeparator + snsCard.GetDisplayName());
						}
						else
						{
							breakAwayCardNamesBuilder.Append(snsCard.GetDisplayName());
						}
					}
				}

				// Clearing the list when the popup closes keeps a later CreateList from showing
				// the same names again.
				PopupManager.ShowSkinShipBreakAwayList(TextLocalizer.GetText(TextKeys.BreakAwayListTitle, string.Empty), breakAwayCardNamesBuilder.ToString(), delegate
				{
					m_BreakAwayIdList.Clear();
				});
			}
		}
	}

	/// <summary>
	/// 戻るボタンの処理.
	/// </summary>
	protected override void OnBack()
	{
		base.OnBack();

		// SkinShip returns with a null hash; the other modes pass "cardSelectBase" = 1 to the back
		// menu.
		if (m_Type == CardSelectBase.CardSelectMode.SkinShip)
		{
			ScreenManager.FadeOut(delegate
			{
				UnitySceneManager.LoadMenu(m_BackMenu, null, true);
			});
		}
		else
		{
			Dictionary<string, object> optionalHash = new Dictionary<string, object>();
			optionalHash.Add("cardSelectBase", 1);

			ScreenManager.FadeOut(delegate
			{
				UnitySceneManager.LoadMenu(m_BackMenu, optionalHash, true);
			});
		}
	}

	/// <summary>
	/// 置き換えるカードの前にシフトさせる.
	/// </summary>
	/// <param name="cardID">カードID.</param>
	private void ShiftReplaceCard(uint cardID)
	{
		// Moves the first card with this ID to the front; for example [A, B, C] with C's ID
		// becomes [C, A, B]. With no match, as when the ID is 0 and no card has ID 0, the order
		// stays the same.
		for (int i = 0; i < userCardList.Count; ++i)
		{
			if (userCardList[i].CardId == cardID)
			{
				CardData3 card = userCardList[i];

				userCardList.RemoveAt(i);
				userCardList.Insert(0, card);

				break;
			}
		}
	}

	/// <summary>
	/// ストーリー視聴できないカードの削除.
	/// </summary>
	private void RemoveNoStoryCard()
	{
		// Walks a copy because removing from userCardList while indexing it would skip the element
		// that slides into the removed slot.
		List<CardData3> userCardCopy = new List<CardData3>(userCardList);
		for (int i = 0; i < userCardCopy.Count; ++i)
		{
			if (userCardCopy[i].MaxStoryCount == 0)
			{
				userCardList.Remove(userCardCopy[i]);
			}
		}
	}

	/// <summary>
	/// カード一覧作成.
	/// </summary>
	/// <param name="createEndCallback">作成が終わった時の処理.</param>
	protected override void CreateCardList(Action createEndCallback = null)
	{
		// Clears the sort-order change flag before each rebuild.
		isChangeSortOrder = false;

		// The base is given null so createEndCallback runs only once, when UserListCreate below
		// finishes.
		base.CreateCardList(null);

		// Counts every owned card, not the filtered list; 57 cards read "57", the separator, then
		// "200".
		m_NowCardNum.text = UserSession.UserCardList.Count + TextKeys.CardCountSeparator + CARD_LIST_MAX_COUNT;

		switch (m_Type)
		{
			case CardSelectBase.CardSelectMode.UnitEdit:
				ShiftReplaceCard(m_ReplaceID);
				break;

			case CardSelectBase.CardSelectMode.CardStory:
				RemoveNoStoryCard();
				break;

			default:
				break;
		}

		// The empty-list object shows only when the mode changes above leave no cards.
		m_NoneShowObj.SetActive(userCardList.Count <= 0);

		// UserListCreate takes one handler per card, so the list holds the same handler once for
		// each entry.
		List<Action<CardGridItem>> onSelectCard = new List<Action<CardGridItem>>();
		for (int i = 0; i < userCardList.Count; i++)
		{
			onSelectCard.Add(OnSelectCard);
		}

		// The CardList is created once and reused; later rebuilds only refill it.
		if (m_CardList == null)
		{
			// 生成
			m_CardList = Instantiate<CardList>(m_CardListPrefab);
			m_CardList.transform.SetParent(m_CardListRoot, false);
			m_CardList.transform.localPosition = Vector3.zero;
		}

		m_CardList.GetScrollRectSe.SeAllowed = (userCardList.Count > 0);

		List<Action<CardGridItem>> onLongClickCard = new List<Action<CardGridItem>>();
		if (TutorialManager.IsTutorialPending)
		{
			// While a tutorial is pending, every entry is null, so no long-press handler is
			// supplied.
			for (int i = 0; i < userCardList.Count; i++)
			{
				onLongClickCard.Add(null);
			}
		}
		else
		{
			for (int i = 0; i < userCardList.Count; i++)
			{
				onLongClickCard.Add(OnLongClickSelectCard);
			}
		}

		// カード一覧作成
		m_CardList.UserListCreate(userCardList, onSelectCard, OnInitCardGridItem, CARD_LIST_CREATE_INIT_COUNT, onLongClickCard, delegate
		{
			CreateCardNoneEndProccess();

			if (createEndCallback != null)
			{
				createEndCallback();
			}
		});
	}

	/// <summary>
	/// カードアイテムを長押しの処理.
	/// </summary>
	/// <param name="gridItem">グリッドアイテム.</param>
	private void OnLongClickSelectCard(CardGridItem gridItem)
	{
		// A null callbackData still opens card status, only without the card and user entries.
		CardData3 param = gridItem.callbackData as CardData3;

		Dictionary<string, object> optionalHash = new Dictionary<string, object>();
		optionalHash.Add("back_menu", SceneId.DeckUnitStatus);
		if (param != null)
		{
			optionalHash.Add("mstCardId", param.CardId);
			optionalHash.Add("targetUserId", UserSession.CurrentSession);
		}

		ScreenManager.FadeEnabled = true;
		ScreenManager.FadeOut(delegate
		{
			UnitySceneManager.LoadMenu(SceneId.CardStatus, optionalHash, true);
		});
	}

	/// <summary>
	/// カードアイテムの初期化.
	/// </summary>
	/// <param name="index">インデックス.</param>
	/// <param name="gridItem">グリッドアイテム.</param>
	private void OnInitCardGridItem(int index, CardGridItem gridItem)
	{
		// Grid items beyond the current list length are left untouched.
		if (userCardList.Count <= index)
		{
			return;
		}

		uint userCardID = userCardList[index].CardId;
		CardData3 param = gridItem.callbackData as CardData3;

		switch (m_Type)
		{
			case CardSelectBase.CardSelectMode.UnitEdit:
				// The remove mask marks the card being replaced; ID 0 means no card is replaced.
				gridItem.SetRemoveMaskEnbale(m_ReplaceID != 0 && m_ReplaceID == userCardID);

				bool isInUnit = false;
				for (int i = 0; i < m_EditingCards.Count; i++)
				{
					// A card counts as in the unit when it is in the editing cards, is not an
					// empty slot (ID 0) and is not the card being replaced, which is free to be
					// picked.
					if (m_EditingCards[i].CardId != 0 && m_EditingCards[i].CardId != m_ReplaceID && m_EditingCards[i].CardId == userCardID)
					{
						isInUnit = true;
						break;
					}
				}

				gridItem.SetEditingMaskEnbale(isInUnit);
				gridItem.SetLock(userCardList[index].IsLocked);
				break;

			case CardSelectBase.CardSelectMode.CardStory:
				gridItem.SetEditingMaskEnbale(false);
				gridItem.SetLock(false);
				// The lock is cleared first, then shown only for locked cards while in selection
				// mode.
				gridItem.SetLock(userCardList[index].IsLocked && isSelectMode);
				break;

			case CardSelectBase.CardSelectMode.SkinShip:
				gridItem.SetEditingMaskEnbale(false);
				gridItem.SetLock(false);

				if (param != null)
				{
					// State 2 is the release-application state, which shows the release icon.
					gridItem.SetBreakAwayReleseIcon(param.BreakawayState == 2);
				}

				gridItem.SetLock(userCardList[index].IsLocked && isSelectMode);
				break;

			default:
				break;
		}

		bool isSelected = false;
		// Selection is only shown in selection mode; outside it, no item gets the selecting mask.
		for (int i = 0; i < m_SelectCardParams.Count; i++)
		{
			if (isSelectMode)
			{
				if (m_SelectCardParams[i].CardId == userCardID)
				{
					isSelected = true;

					break;
				}
			}
		}
		gridItem.SetSelectingMaskEnbale(isSelected);


		if (isSelectMode)
		{
			bool isEditingInAll = false;
			for (int i = 0; i < m_EditingCardsAll.Count; i++)
			{
				if (userCardList[index].CardId == m_EditingCardsAll[i])
				{
					isEditingInAll = true;
					break;
				}
			}

			// In skinship selection, a card that is being edited loses its release icon.
			if (m_Type == CardSelectBase.CardSelectMode.SkinShip &&
				isEditingInAll)
			{
				if (param != null &&
					param.BreakawayState == 2)
				{
					gridItem.SetBreakAwayReleseIcon(false);
				}
			}
			gridItem.SetEditingMaskEnbale(isEditingInAll);

			// Sound is off for items that are editing or locked, which OnSelectCard also ignores.
			gridItem.SetSeEnable((!gridItem.isEditing) && (!gridItem.isLocking));
		}
		else
		{
			if (m_Type == CardSelectBase.CardSelectMode.SkinShip)
			{
				if (param != null)
				{
					// State 1 is the cannot-equip state, so its tap sound is off; OnSelectCard
					// does nothing for it.
					if (param.BreakawayState == 1)
					{
						gridItem.SetSeEnable(false);
					}
					else
					{
						gridItem.SetSeEnable(true);
					}

					gridItem.SetBreakAwayReleseIcon(param.BreakawayState == 2);
				}
				else
				{
					gridItem.SetSeEnable(true);
				}
			}
			else
			{
				gridItem.SetSeEnable(true);
			}
		}
	}

	/// <summary>
	/// カードを選択した時の処理.
	/// </summary>
	/// <param name="item">グリッドアイテム.</param>
	private void OnSelectCard(CardGridItem item)
	{
		CardData3 param = item.callbackData as CardData3;

		if (isSelectMode)
		{
			// Editing and locked items cannot be selected; other taps toggle the mask and keep
			// m_SelectCardParams in step with it.
			if (!item.isEditing && !item.isLocking)
			{
				item.SetSelectingMaskEnbale(!item.isSelecting);

				if (item.isSelecting)
				{
					m_SelectCardParams.Add(param);
				}
				else
				{
					m_SelectCardParams.Remove(param);
				}

				// Run is enabled exactly while at least one card is selected.
				m_RunButton.interactable = (m_SelectCardParams.Count > 0);
			}
		}
		else
		{
			Dictionary<string, object> optionalHash = new Dictionary<string, object>();

			switch (m_Type)
			{
				case CardSelectBase.CardSelectMode.UnitEdit:
					// Returns to the back menu with the chosen card, under the same
					// "cardSelectBase" = 1 flag that OnBack uses.
					optionalHash.Add("cardSelectBase", 1);
					optionalHash.Add("selected_card", param);

					ScreenManager.FadeOut(delegate
					{
						UnitySceneManager.LoadMenu(m_BackMenu, optionalHash, true);
					});
					break;

				case CardSelectBase.CardSelectMode.CardStory:
					optionalHash.Add("selected_card_param", param);

					ScreenManager.FadeOut(delegate
					{
						UnitySceneManager.LoadMenu(SceneId.CardStoryList, optionalHash, true);
					});
					break;

				case CardSelectBase.CardSelectMode.SkinShip:

					// A tap also advances any pending tutorial before the card's state is handled.
					if (TutorialManager.IsTutorialPending)
					{
						TutorialManager.TutorialProcessRun();
					}

					// State 1 ignores the tap, state 2 asks to release the engagement, and any
					// other state opens the card detail screen.
					switch (param.BreakawayState)
					{
						case 1:
							// 装備不可ステート
							break;
						case 2:
							// 解放申請状態（解除申請ボタン表示）
							BreakAwayRelease(param);
							break;
						default:
							optionalHash.Add("userCardParamData", param);
							optionalHash.Add("skinshipCardList", 1);

							ScreenManager.FadeOut(delegate
							{
								UnitySceneManager.LoadMenu(SceneId.CardDetailClaiming, optionalHash, true);
							});
							break;
					}
					break;

				default:
					break;
			}
		}
	}

	/// <summary>
	/// 羁绊解除.
	/// </summary>
	/// <param name="cardParam"></param>
	private void BreakAwayRelease(CardData3 cardParam)
	{
		// A card missing from the master table gets an empty name in the message.
		CardMaster snsCard = MasterTable<CardMaster>.Find(cardParam.CardId.ToString());
		string cardName = string.Empty;

		if (snsCard != null)
		{
			cardName = snsCard.GetDisplayName();
		}

		string message = string.Format(TextLocalizer.GetText(TextKeys.BreakAwayConfirmMessage, string.Empty), cardName);

		PopupManager.ShowSkinShipBreakAwayConfirm(TextLocalizer.GetText(TextKeys.BreakAwayConfirmTitle, string.Empty), message, delegate
		{
			// The request starts only when the confirm popup invokes this callback.
			StartCoroutine(BreakAwayReleaseRequest(cardParam.CardId));
		});
	}

	/// <summary>
	/// 解除婚约申请请求成功.
	/// </summary>
	/// <param name="result"></param>
	private void BreakAwayReleaseRequestSuccess(object result)
	{
		if (result != null)
		{
			SettingsReader responseResult = new SettingsReader(result);
			if (responseResult != null)
			{
				// 変転用パラメータ作成
				Dictionary<string, object> storyHash = new Dictionary<string, object>();
				// The story to play is named by the reply's "scriptName" value.
				storyHash.Add("story_name", responseResult.ReadValue<string>("scriptName"));
				storyHash.Add("type", StoryScene.StoryType.AWAY);
				storyHash.Add("back_menu", SceneId.CardSelectBase);

				// 戻り先のパラメータ作成
				Dictionary<string, object> backData = new Dictionary<string, object>();
				// back_data makes the story return to this screen in SkinShip mode.
				backData.Add("type", CardSelectBase.CardSelectMode.SkinShip);
				storyHash.Add("back_data", backData);

				// ストーリー用パラメータ作成
				StoryScene.Hash = storyHash;

				// ストーリーへ
				ScreenManager.FadeOut(delegate
				{
					UnitySceneManager.LoadScene(SceneName.Story, storyHash, true);
				});
			}
		}
	}

	/// <summary>
	/// 解除婚约申请请求失败.
	/// </summary>
	/// <returns></returns>
	private IEnumerator BreakAwayReleaseRequestFailed()
	{
		yield break;
	}

	/// <summary>
	/// 解除婚约申请: asks the server to release the card's engagement; the reply opens the
	/// breakaway story.
	/// </summary>
	private IEnumerator BreakAwayReleaseRequest(uint mstCardId)
	{
		Hashtable hashtable = new Hashtable();
		hashtable["userID"] = UserSession.CurrentSession;
		hashtable["mstCardID"] = mstCardId;
		// The reply goes to BreakAwayReleaseRequestSuccess; the coroutine ends right after
		// sending.
		Api.Request("skinship/breakawayRelease", hashtable, BreakAwayReleaseRequestSuccess, BreakAwayReleaseRequestFailed, true);
		yield break;
	}

	/// <summary>
	/// カード一覧作成終了: the list is built, so the screen fades in.
	/// </summary>
	private void CreateCardNoneEndProccess()
	{
		// Runs from the UserListCreate end callback, so the fade-in waits for the grid.
		ScreenManager.FadeIn(null);
	}

	/// <summary>
	/// After the separation tutorial, the cards that left are listed.
	/// </summary>
	private void TutorialBreakAway()
	{
		PopupBreakAwayList();
	}

	/// <summary>
	/// フィルターボタンの処理.
	/// </summary>
	private void OnClickFilter()
	{
		SoundManager.PlaySE(2, false);

		// Offers every owned card's ID, not only those now shown, so a filter can bring back
		// hidden cards.
		PopupManager.ShowPopupCardFilter(UserSession.UserCardList.Select(c => c.CardId).ToList(), Filtering);
	}

	/// <summary>
	/// フィルタリング処理.
	/// </summary>
	/// <param name="filterList">フィルター一覧.</param>
	private void Filtering(List<uint> filterList)
	{
		// Rebuilds the list in the filter's ID order, then re-sorts it. First throws if an ID is
		// not among the owned cards.
		userCardList.Clear();
		for (int i = 0; i < filterList.Count; ++i)
		{
			userCardList.Add(UserSession.UserCardList.First(c => c.CardId == filterList[i]));
		}
		userCardList = PopupCardSort.Sort(userCardList);

		// While m_FilterInit is true the list is only prepared; otherwise the sort order is
		// updated and the grid rebuilt.
		if (!m_FilterInit)
		{
			SortOrderListUpdate(userCardList);
			CreateCardList(null);
		}
	}

	/// <summary>
	/// 所持と編集中で切り替わる時の処理.
	/// </summary>
	private void OnClickSwitchDisp()
	{
		m_CardList.OnDispAddChange(true);
	}

	/// <summary>
	/// 実行ボタンの処理.
	/// </summary>
	private void OnClickRun()
	{
		SoundManager.PlaySE(2, false);

		if (m_OnClickRun != null)
		{
			m_OnClickRun();
		}
	}

	/// <summary>
	/// 脱退選択ボタンの処理.
	/// </summary>
	private void OnClickLeave()
	{
		SoundManager.PlaySE(2, false);

		// State 0 is leave; it is also checked by OnSwitchSelectMode, so both values must match.
		OnSwitchSelectMode(0);
		m_OnClickRun = OnRunLeave;
	}

	/// <summary>
	/// アルバム登録ボタンの処理.
	/// </summary>
	private void OnClickAlbum()
	{
		SoundManager.PlaySE(2, false);

		// State 1 is album registration.
		OnSwitchSelectMode(1);
		m_OnClickRun = OnRunAlbum;
	}

	/// <summary>
	/// 選択モードの切り替え.
	/// </summary>
	/// <param name="selectState">選択状態.</param>
	private void OnSwitchSelectMode(int selectState)
	{
		// Each switch starts with an empty selection and a disabled Run button.
		m_SelectCardParams.Clear();
		m_RunButton.interactable = false;

		// The mode toggles rather than being set: pressing Album while in Leave selection turns
		// selection off and both switches off, though Run is still set to the album action.
		isSelectMode = !isSelectMode;
		m_LeaveSwitchObject.IsOn = (selectState == 0 && isSelectMode);
		m_AddAlbumSwitchObject.IsOn = (selectState == 1 && isSelectMode);

		// Re-runs OnInitCardGridItem on the shown items so masks, locks and sounds follow the new
		// mode.
		m_CardList.UpdataDispItem(OnInitCardGridItem);
	}

	/// <summary>
	/// 脱退実行処理.
	/// </summary>
	private void OnRunLeave()
	{
		// GetSelectCard must run first to fill the names, price and IDs passed on.
		GetSelectCard();

		StartCoroutine(CharaLeave.LeaveMemberCoroutine(m_SelectAddCardNames, m_SelectTotalPrice, m_SelectMstCardIds, (success) =>
		{
			if (success)
			{
				// Only a successful leave removes the cards from the grid.
				RemoveSelectingCard();
			}
		}));
	}

	/// <summary>
	/// アルバム実行処理.
	/// </summary>
	private void OnRunAlbum()
	{
		GetSelectCard();

		// Album registration passes names and IDs but no price.
		StartCoroutine(AddAlbum.AddAlbumCoroutine(m_SelectAddCardNames, m_SelectMstCardIds, (success) =>
		{
			if (success)
			{
				RemoveSelectingCard();
			}
		}));
	}

	/// <summary>
	/// 選択カード取得.
	/// </summary>
	private void GetSelectCard()
	{
		m_SelectMstCardIds.Clear();
		m_SelectTotalPrice = 0;
		m_SelectAddCardNames = string.Empty;

		StringBuilder stringBuilder = new StringBuilder();

		// Names join with the separator and prices add up; for example cards with SelfSaleCount
		// 100 and 50 give a total of 150.
		for (int i = 0; i < m_SelectCardParams.Count; i++)
		{
			m_SelectMstCardIds.Add(m_SelectCardParams[i].CardId);
			CardMaster card = MasterTable<CardMaster>.Find(m_SelectCardParams[i].CardId.ToString());

			if (card != null)
			{
				if (i != 0)
				{
					stringBuilder.Append(TextKeys.NameSeparator + card.GetDisplayName());
				}
				else
				{
					stringBuilder.Append(card.GetDisplayName());
				}

				m_SelectTotalPrice += card.SelfSaleCount;
			}
		}

		m_SelectAddCardNames = stringBuilder.ToString();
	}

	/// <summary>
	/// 選択してるカードのみ削除.
	/// </summary>
	private void RemoveSelectingCard()
	{
		// The IDs are copied into an array before RemoveAll, since m_SelectCardParams is cleared
		// after the rebuild.
		uint[] selectMstCardIds = new uint[m_SelectCardParams.Count];
		for (int i = 0; i < m_SelectCardParams.Count; i++)
		{
			selectMstCardIds[i] = m_SelectCardParams[i].CardId;
		}

		userCardList.RemoveAll(c => selectMstCardIds.Contains(c.CardId));

		// The grid is rebuilt while selection mode stays on, then the selection and Run button are
		// reset.
		CreateCardList(null);
		m_RunButton.interactable = false;
		m_SelectCardParams.Clear();
	}

	/// <summary>
	/// 終了前の処理.
	/// </summary>
	public override void OnExit()
	{
		// Adds nothing to the base exit handling.
		base.OnExit();
	}
}
