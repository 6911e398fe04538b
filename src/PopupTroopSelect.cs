/*
 * Drives a popup where the player picks a deck before starting a quest battle. Init fills
 * localized labels, the mission flag images and one reward item, then starts DeckInit as a
 * coroutine. DeckInit loads a sprite for every card in every deck plus the friend card, waits
 * until every load has called back, and hands the sprites to the deck view at the page last saved
 * in player prefs. Disp and Hide toggle visibility through one canvas group, and OnGoBattle checks
 * battle points and deck contents before passing the chosen page on. Resource keys gathered from
 * the loads are released in OnDestroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupTroopSelect : MonoBehaviour
{
	[SerializeField]
	private CanvasGroup RootCanvas;

	/// <summary>
	/// Write-only switch that hides the popup by alpha, interactability and raycast blocking. The
	/// GameObject stays active, so coroutines started here keep running while it is hidden.
	/// </summary>
	private bool RootActive
	{
		set
		{
			this.RootCanvas.alpha = (float) (value ? 1 : 0);
			this.RootCanvas.interactable = value;
			this.RootCanvas.blocksRaycasts = value;
		}
	}

	[SerializeField]
	private Image[] m_MissionImage;

	[SerializeField]
	private UnityUIAtlas m_Atlas;

	[SerializeField]
	private PagingGrid m_Page;

	[SerializeField]
	[Header("--デッキ表示の親")]
	private Transform m_DeckParent;

	[SerializeField]
	[Header("--ミッションタイトル")]
	private Text m_MissionTitle;

	[SerializeField]
	[Header("--ミッション詳細ボタンテキスト")]
	private Text m_DetailsText;

	[SerializeField]
	[Header("--クリア報酬タイトル")]
	private Text m_RewardTitle;

	[Header("--報酬表示")]
	[SerializeField]
	private GameObject m_RewardItem;

	[Header("--報酬表示の親")]
	[SerializeField]
	private GameObject m_RewardParent;

	[Header("--消費BP")]
	[SerializeField]
	private Text m_BPText;

	[Header("--エリア名")]
	[SerializeField]
	private Text m_AreaText;

	[SerializeField]
	[Header("--デッキ")]
	private BattleDeck m_Deck;

	[SerializeField]
	[Header("--下の点々")]
	private PagePointerSwitch m_PagePointerSwitch;

	/// <summary>
	/// Receives the deck page index chosen when the battle starts.
	/// </summary>
	private Action<int> m_goBattleCallback;

	private Action m_backCallback;

	private int m_DeckIndex;

	private Image m_NowSelectTroopButton;

	/// <summary>
	/// Maps card master id to sprite. DeckInit fills it before it is passed to m_Deck.Init.
	/// </summary>
	private Dictionary<uint, Sprite> m_CardList;

	/// <summary>
	/// Resource keys from reward and card loads, released one by one in OnDestroy.
	/// </summary>
	private List<ulong> m_uKeyList = new List<ulong>();

	private ScreenModel m_AreaData;

	/// <summary>
	/// Created on the first reward callback and reused after that.
	/// </summary>
	private GameObject m_ItemObj;

	private const string TEXT_ID_MISSION = "battlemenu_ereainfo_mission";

	private const string TEXT_ID_DETAILS = "battlemenu_questselect_details";

	private const string TEXT_ID_REWARD = "battlemenu_ereainfo_reward";

	private const string TEXT_ID_AREA = "battlemenu_troopselect_area";

	private const string TEXT_ID_BP = "battlemenu_troopselect_bp";

	private const string TEXT_ID_MISSION_DETAILS = "battlemenu_troopselect_missiondetails";

	private const string TEXT_ID_START = "common_start";

	private const string TEXT_ID_ALERT = "common_alert";

	private const string TEXT_ID_BP_UNDER = "battlemenu_troopselect_bp_under";

	private const string TEXT_ID_NON_CARD = "battlemenu_troopselect_non_card";

	private void Start()
	{
		// Stays hidden until Disp is called.
		this.RootActive = false;
		this.m_Deck.DeckInit(10, 0);
	}

	private void OnDestroy()
	{
		for (int i = 0; i < this.m_uKeyList.Count; i++)
		{
			SpriteLoader.ReleaseResource(this.m_uKeyList[i]);
		}
	}

	public void Init(int areaNum, ScreenModel data, List<DeckInfo> deckList, FriendUser friend, Action<int> goBattleCallback, Action backCallback, Action goUnitEditCallback, Action<int> AutoEditCallback, Action InitEndCallback)
	{
		this.m_goBattleCallback = goBattleCallback;
		this.m_backCallback = backCallback;
		this.m_AreaData = data;
		this.m_MissionTitle.text = TextLocalizer.GetText("battlemenu_ereainfo_mission", string.Empty);
		this.m_DetailsText.text = TextLocalizer.GetText("battlemenu_questselect_details", string.Empty);
		for (int i = 0; i < this.m_MissionImage.Length; i++)
		{
			// Flags is indexed per mission image, so it needs at least as many entries as
			// m_MissionImage.
			this.m_MissionImage[i].enabled = this.m_AreaData.Flags[i];
		}
		this.m_RewardTitle.text = TextLocalizer.GetText("battlemenu_ereainfo_reward", string.Empty);
		QuestAreaMaster questAreaMaster = MasterTable<QuestAreaMaster>.Find(data.AreaId.ToString());
		// The reward is shown only when the area is found in the master table and the area data
		// has a DataStore.
		if (questAreaMaster != null && this.m_AreaData.DataStore != null)
		{
			base.StartCoroutine(SpriteLoader.LoadSpriteByKind(this.m_AreaData.DataStore.RewardTypeValue, (GameConfig.ResourceCategory)this.m_AreaData.DataStore.RewardType, delegate(ulong ukey, ResourceHandle resObj, Sprite sprite)
			{
				if (this.m_ItemObj == null)
				{
					this.m_ItemObj = UnityEngine.Object.Instantiate<GameObject>(this.m_RewardItem);
				}
				NumberFormatter.AttachChild(this.m_RewardParent, this.m_ItemObj);
				// Only reward type 3 gets a tap handler that opens the card detail. Other types
				// are display only.
				if (this.m_AreaData.DataStore.RewardType == 3)
				{
					this.m_ItemObj.GetComponent<RewardItem>().Init(sprite, this.m_AreaData.DataStore.RewardCount, (GameConfig.ResourceCategory)this.m_AreaData.DataStore.RewardType, this.m_AreaData.DataStore.RewardTypeValue, 0u, delegate(uint mstCardId, uint cardUserId)
					{
						UserSession.ShowCardDetail(mstCardId, cardUserId, SceneId.MenuStageBattleSelect, null, null);
					});
				}
				else
				{
					this.m_ItemObj.GetComponent<RewardItem>().Init(sprite, this.m_AreaData.DataStore.RewardCount, (GameConfig.ResourceCategory)this.m_AreaData.DataStore.RewardType, this.m_AreaData.DataStore.RewardTypeValue);
				}
				this.m_uKeyList.Add(ukey);
			}));
		}
		base.StartCoroutine(this.DeckInit(deckList, friend, goUnitEditCallback, AutoEditCallback, InitEndCallback));
		// The label is followed directly by the cost number, for example the label then 20.
		this.m_BPText.text = TextLocalizer.GetText("battlemenu_troopselect_bp", string.Empty) + data.BonusPoints;
		this.m_AreaText.text = TextLocalizer.GetText("common_start", string.Empty);
	}

	private IEnumerator DeckInit(List<DeckInfo> deckList, FriendUser friend, Action goUnitEditCallback, Action<int> AutoEditCallback, Action InitEndCallback)
	{
		this.m_CardList = new Dictionary<uint, Sprite>();
		// Counts loads still pending. It goes up for each requested load and down in each
		// callback. For example, two decks of 3 cards plus a friend give 7, and the wait below
		// ends after all 7 callbacks have run.
		int checkPageCnt2 = 0;
		for (int pageIndex = 0; pageIndex < deckList.Count; pageIndex++)
		{
			for (int unitCnt2 = 0; unitCnt2 < deckList[pageIndex].CardIds.Count; unitCnt2++)
			{
				checkPageCnt2++;
				// Captured for each iteration, so each callback stores its sprite under its own
				// card id.
				uint key = deckList[pageIndex].CardIds[unitCnt2];
				base.StartCoroutine(SpriteLoader.LoadSpriteByIdCached(key, delegate(ulong ukey, ResourceHandle resObj, Sprite sprite)
				{
					checkPageCnt2--;
					// A card id that appears in several decks keeps only the first sprite that
					// arrives, and only that load's key is recorded.
					if (!this.m_CardList.ContainsKey(key))
					{
						this.m_CardList.Add(key, sprite);
						this.m_uKeyList.Add(ukey);
					}
				}));
			}
		}
		if (friend != null)
		{
			checkPageCnt2++;
			base.StartCoroutine(SpriteLoader.LoadSpriteByIdCached(friend.CardMasterId, delegate(ulong ukey, ResourceHandle resObj, Sprite sprite)
			{
				checkPageCnt2--;
				if (!this.m_CardList.ContainsKey(friend.CardMasterId))
				{
					this.m_CardList.Add(friend.CardMasterId, sprite);
					this.m_uKeyList.Add(ukey);
				}
			}));
		}
		yield return new WaitUntil(() => checkPageCnt2 <= 0);
		// Restores the page saved by ChangeTroopDisp, or 0 if none was saved.
		int pageIdx = PlayerPrefsStore.GetIntPref(CacheDownloadKind.SelectingDeckIndex, 0);
		// ChangeTroopDisp is the page-change handler, so each page switch is saved for the next
		// time this popup opens.
		this.m_Deck.Init(deckList, friend, this.m_CardList, pageIdx, new Action<int>(this.ChangeTroopDisp), delegate(uint mstCardId, uint cardUserId)
		{
			UserSession.ShowCardDetail(mstCardId, cardUserId, SceneId.MenuStageBattleSelect, null, null);
		}, goUnitEditCallback, AutoEditCallback);
		this.m_PagePointerSwitch.Init();
		this.m_Deck.SetPage(pageIdx);
		// Runs only after all sprites have loaded and the deck view is set up.
		if (InitEndCallback != null)
		{
			InitEndCallback();
		}
		yield break;
	}

	public void Disp()
	{
		this.RootActive = true;
	}

	public void Hide()
	{
		// Hiding also counts as backing out, so the back callback runs each time.
		this.RootActive = false;
		if (this.m_backCallback != null)
		{
			this.m_backCallback();
		}
	}

	public void ChangeTroopDisp(int pageIndex)
	{
		PlayerPrefsStore.SetIntPref(CacheDownloadKind.SelectingDeckIndex, pageIndex);
	}

	public void OnGoBattle()
	{
		SoundManager.PlaySE(2u, false);
		// Checks run in order. If the maximum battle points are below the cost, the area can never
		// be afforded, so an alert is shown. Next, if current points are too low, the lack-stamina
		// popup is shown. Last, a deck with no cards is rejected. IsCostFree skips both point
		// checks. Example: max 50, current 10, cost 20 shows the lack-stamina popup.
		if (!UserSession.IsCostFree && UserSession.MaxBattlePoint < this.m_AreaData.BonusPoints)
		{
			PopupManager.ShowMessage(TextLocalizer.GetText("common_alert", string.Empty), TextLocalizer.GetText("battlemenu_troopselect_bp_under", string.Empty), delegate(Action end)
			{
				end();
			}, null);
		}
		else if (!UserSession.IsCostFree && UserSession.BattlePoint < this.m_AreaData.BonusPoints)
		{
			PopupManager.ShowPopupLackStamina(GameConfig.BattlePointType.BattlePoint, null);
		}
		else if (!this.CheckDeck())
		{
			PopupManager.ShowMessage(TextLocalizer.GetText("common_alert", string.Empty), TextLocalizer.GetText("battlemenu_troopselect_non_card", string.Empty), delegate(Action end)
			{
				end();
			}, null);
		}
		else if (this.m_goBattleCallback != null)
		{
			// A negative current page is passed as 0.
			this.m_goBattleCallback((this.m_Page.CurrentPage >= 0) ? this.m_Page.CurrentPage : 0);
		}
	}

	/// <summary>
	/// Returns true if any of the first MaxAttemptCount card slots of the session deck at the
	/// current page holds a nonzero id. This reads UserSession.DeckList, not the list given to
	/// Init, and expects a non-negative current page.
	/// </summary>
	private bool CheckDeck()
	{
		bool result = false;
		for (int i = 0; i < GameConfig.MaxAttemptCount; i++)
		{
			if (UserSession.DeckList[this.m_Page.CurrentPage].CardIds[i] != 0u)
			{
				result = true;
			}
		}
		return result;
	}

	public void OnClickMission()
	{
		SoundManager.PlaySE(1u, false);
		// Opens the mission detail popup for the area data stored by Init.
		PopupManager.ShowPopupMissionDic(TextLocalizer.GetText("battlemenu_troopselect_missiondetails", string.Empty), this.m_AreaData);
	}

	public void OnClickUnit()
	{
		// Only plays a sound effect.
		SoundManager.PlaySE(3u, false);
	}
}
