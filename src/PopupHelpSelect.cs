/*
 * Shows a popup that lists helper users fetched from a server and passes the one the player picks
 * to a callback from the caller. An entry method (Init, OpenPersonal, OpenRare, OpenFriendFlow)
 * turns off the scroll sound flag, runs the base Init and calls an Open variant. Each variant
 * sends a request whose path depends on whether a tutorial is pending. Its response handler fills
 * m_Record, stores the callback, shows the object, opens the base popup and starts a coroutine
 * that builds one list item per record. Most press handlers set m_IsClicked, so later presses are
 * ignored until OnEnable clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

public class PopupHelpSelect : PopupBase
{
	/// <summary>
	/// Localization key for the title that Init passes to TextLocalizer.
	/// </summary>
	const string ID_STR_TITLE = "battlemenu_helpselect_title";

	/// <summary>
	/// Prefab cloned once per record; each clone must carry a HelpSelectItem component.
	/// </summary>
	[SerializeField]
	GameObject m_HelperPref = null;

	[SerializeField]
	Transform m_HelpParent = null;

	/// <summary>
	/// The tutorial hooks switch this scroll view on and off.
	/// </summary>
	[SerializeField]
	ScrollRect m_Scroll = null;

	/// <summary>
	/// SeAllowed is false while items are built and turns true one frame after the last one.
	/// </summary>
	[SerializeField]
	UtilScrollRectSe m_ScrollSe = null;

	/// <summary>
	/// Built items, in the same order as m_Record. The tutorial hooks read indices 0 and 1, so they
	/// need that many items.
	/// </summary>
	List<HelpSelectItem> m_ObjectSelectList;

	/// <summary>
	/// Collects the id reported by each sprite load.
	/// </summary>
	List<ulong> m_IDList = new List<ulong>();

	/// <summary>
	/// Set by the response handler and called with the chosen record.
	/// </summary>
	Action<FriendUser> m_cbSelect;

	//選択結果
	List<FriendUser> m_Record;

	/// <summary>
	/// Press guard shared by the handlers below.
	/// </summary>
	bool m_IsClicked = false;

	/// <summary>
	/// Clears the guard each time the popup is re-enabled, so a reopened list accepts a press
	/// again.
	/// </summary>
	void OnEnable()
	{
		m_IsClicked = false;
	}

	/// <summary>
	/// num indexes m_Record and must be in range, or the lookup throws before the callback runs.
	/// </summary>
	protected virtual void HandleItemCancel(int num)
	{
		if (m_IsClicked)
		{
			return;
		}
		m_IsClicked = true;

		base.OnButtonPressed(num);

		SoundManager.PlaySE(6u, true);

		if (this.m_cbSelect != null)
		{
			m_cbSelect(this.m_Record[num]);
		}

		gameObject.SetActive(true);
	}

	protected virtual void HandleItemConfirm(int num)
	{
		if (m_IsClicked)
		{
			return;
		}
		m_IsClicked = true;

		base.OnButtonPressed(num);

		SoundManager.PlaySE(0u, true);

		if (this.m_cbSelect != null)
		{
			m_cbSelect(this.m_Record[num]);
		}

		gameObject.SetActive(false);
	}

	/// <summary>
	/// Each item gets this override as its press callback (see SetupSelectItemWithSprite), together
	/// with the item's index. It runs the base handling, plays cue 2, reports the record and hides
	/// the popup.
	/// </summary>
	protected override void OnButtonPressed(int num)
	{
		if (m_IsClicked)
		{
			return;
		}
		m_IsClicked = true;

		base.OnButtonPressed(num);

		SoundManager.PlaySE(2u, false);

		if (this.m_cbSelect != null)
		{
			m_cbSelect(this.m_Record[num]);
		}

		gameObject.SetActive(false);
	}

	protected virtual void HandleItemTap(int num)
	{
		if (m_IsClicked)
		{
			return;
		}
		m_IsClicked = true;

		base.OnButtonPressed(num);

		SoundManager.PlaySE(4u, true);

		if (this.m_cbSelect != null)
		{
			m_cbSelect(this.m_Record[num]);
		}

		gameObject.SetActive(false);
	}

	protected virtual void HandleItemRelease(int num)
	{
		if (m_IsClicked)
		{
			return;
		}
		m_IsClicked = false;

		base.OnButtonPressed(num);

		SoundManager.PlaySE(8u, true);

		if (this.m_cbSelect != null)
		{
			m_cbSelect(this.m_Record[num]);
		}

		gameObject.SetActive(false);
	}

	/// <summary>
	/// freeStone goes to Open, which sends it as the questListType parameter.
	/// </summary>
	public void Init(int freeStone, System.Action<FriendUser> select, System.Action cancel)
	{
		m_ScrollSe.SeAllowed = false;

		base.Init();
		// Resolves to the four-argument Open below, not the base two-argument Open.
		Open(TextLocalizer.GetText(ID_STR_TITLE, string.Empty), freeStone, select, cancel);
	}

	/// <summary>
	/// Closes first, then plays cue 3.
	/// </summary>
	public void OnClickCloseButton()
	{
		Debug.Log("OnClickCloseButton");

		Close();

		SoundManager.PlaySE(3u, false);
	}

	public void OnBack()
	{
		m_ScrollSe.SeAllowed = false;

		Close();
	}

	/// <summary>
	/// The close variants differ only in the SeAllowed value they set, or the cue and log they add,
	/// before or after Close.
	/// </summary>
	public void CloseKeepingScroll()
	{
		m_ScrollSe.SeAllowed = true;

		Close();
	}

	public void CloseUnlocked()
	{
		m_ScrollSe.SeAllowed = false;

		Close();
	}

	public void CloseDisablingScroll()
	{
		m_ScrollSe.SeAllowed = false;

		Close();
	}

	public void CloseEnablingScroll()
	{
		m_ScrollSe.SeAllowed = true;

		Close();
	}

	public void CloseAndPlayCue()
	{
		Debug.Log("_");

		Close();
		SoundManager.PlaySE(4u, true);
	}

	public void CloseWithMbCue()
	{
		Debug.Log(" MB");

		Close();
		SoundManager.PlaySE(2u, true);
	}

	public void CloseWithFlagOn()
	{
		m_ScrollSe.SeAllowed = true;

		Close();
	}

	//閉じる
	public void CloseWithScrollOff()
	{
		m_ScrollSe.SeAllowed = false;

		Close();
	}

	/// <summary>
	/// Response data is read from the helpUserDataList key. No error callback is passed to
	/// Api.Request.
	/// </summary>
	public void Open(string title, int freeStone, Action<FriendUser> select, Action cancel)
	{
		Api.Request((TutorialManager.IsTutorialPending) ? "tutorial/helpList" : "battle/getHelpUserDataList", new Hashtable()
		{
			{ "deckFlg", 0 },
			{ "questListType", freeStone }
		}
		, delegate (object response)
		{
			SettingsReader reader = new SettingsReader(response);

			m_Record = new List<FriendUser>();
			m_Record = reader.ReadObjectList<FriendUser>("helpUserDataList", null);

			//コールバック
			m_cbSelect = select;

			//選択肢のオブジェクトのリスト
			m_ObjectSelectList = new List<HelpSelectItem>();

			// The object is activated before StartCoroutine because Unity cannot start a coroutine
			// on an inactive GameObject.
			gameObject.SetActive(true);

			ButtonGroup.ResetChildReference();

			// Base popup open; the cancel action is withheld while a tutorial is pending.
			Open(title, (TutorialManager.IsTutorialPending) ? null : cancel);

			// Items appear after the popup has opened, one per record, as their sprites load.
			StartCoroutine(
				SetupSelectItemWithSprite()
				);
		},
		null
		);
	}

	/// <summary>
	/// Same flow as Open, with a different request path, parameters and response key; freeStone
	/// fills the second parameter.
	/// </summary>
	public void OpenFromStatusRequest(string title, int freeStone, Action<FriendUser> select, Action cancel)
	{
		Api.Request((TutorialManager.IsTutorialPending) ? "GroupRoot" : "status", new Hashtable()
		{
			{ "menu_prebox_btn_filter_card", 0 },
			{ "cardNo", freeStone },
		}
		, delegate (object response)
		{
			SettingsReader reader = new SettingsReader(response);

			m_Record = new List<FriendUser>();
			m_Record = reader.ReadObjectList<FriendUser>("consumePurchaseFailedEvent: ", null);

			//コールバック
			m_cbSelect = select;

			//選択肢のオブジェクトのリスト
			m_ObjectSelectList = new List<HelpSelectItem>();

			gameObject.SetActive(true);

			ButtonGroup.ResetChildReference();

			Open(title, (TutorialManager.IsTutorialPending) ? null : cancel);

			StartCoroutine(
				SetupSelectItemWithSprite()
				);
		},
		null
		);
	}

	public void OpenFromShopRequest(string title, int freeStone, Action<FriendUser> select, Action cancel)
	{
		Api.Request((TutorialManager.IsTutorialPending) ? "shop_billing_success_popup_content" : "sound", new Hashtable()
		{
			{ "rewardType", 1 },
			{ "last_login_time", freeStone },
		}
		, delegate (object response)
		{
			SettingsReader reader = new SettingsReader(response);

			m_Record = new List<FriendUser>();
			m_Record = reader.ReadObjectList<FriendUser>("helpUserDataList", null);

			//コールバック
			m_cbSelect = select;

			//選択肢のオブジェクトのリスト
			m_ObjectSelectList = new List<HelpSelectItem>();

			gameObject.SetActive(true);

			ButtonGroup.ResetChildReference();

			Open(title, (TutorialManager.IsTutorialPending) ? null : cancel);

			StartCoroutine(
				SetupSelectItemWithSprite()
				);
		},
		null
		);
	}

	/// <summary>
	/// Same flow, but sent through Api.RequestArmySelectDefault instead of Api.Request.
	/// </summary>
	public void OpenFromRedirectRequest(string title, int freeStone, Action<FriendUser> select, Action cancel)
	{
		Api.RequestArmySelectDefault((TutorialManager.IsTutorialPending) ? "type" : "redirect_uri", new Hashtable()
		{
			{ "?p=", 0 },
			{ "]", freeStone },
		}
		, delegate (object response)
		{
			SettingsReader reader = new SettingsReader(response);

			m_Record = new List<FriendUser>();
			m_Record = reader.ReadObjectList<FriendUser>("haveEvolutionFlg", null);

			//コールバック
			m_cbSelect = select;

			//選択肢のオブジェクトのリスト
			m_ObjectSelectList = new List<HelpSelectItem>();

			gameObject.SetActive(true);

			ButtonGroup.ResetChildReference();

			Open(title, (TutorialManager.IsTutorialPending) ? null : cancel);

			StartCoroutine(
				SetupSelectItemWithSprite()
				);
		},
		null
		);
	}

	/// <summary>
	/// Same flow as OpenFromRedirectRequest, with its own path, parameters and response key.
	/// </summary>
	public void OpenFromIapRequest(string title, int freeStone, Action<FriendUser> select, Action cancel)
	{
		Api.RequestArmySelectDefault((TutorialManager.IsTutorialPending) ? "common_ok" : "データ連携", new Hashtable()
		{
			{ "ミッション達成", 0 },
			{ "silver", freeStone },
		}
		, delegate (object response)
		{
			SettingsReader reader = new SettingsReader(response);

			m_Record = new List<FriendUser>();
			m_Record = reader.ReadObjectList<FriendUser>("MenuPvPBattleSelect", null);

			//コールバック
			m_cbSelect = select;

			//選択肢のオブジェクトのリスト
			m_ObjectSelectList = new List<HelpSelectItem>();

			gameObject.SetActive(true);

			ButtonGroup.ResetChildReference();

			Open(title, (TutorialManager.IsTutorialPending) ? null : cancel);

			StartCoroutine(
				SetupSelectItemWithSprite()
				);
		},
		null
		);
	}

	/// <summary>
	/// Same flow as Open, with its own path, parameters and response key.
	/// </summary>
	public void OpenFromFriendRequest(string title, int freeStone, Action<FriendUser> select, Action cancel)
	{
		Api.Request((TutorialManager.IsTutorialPending) ? "friend_follow_success" : "skinship_evolution_confirm_popup_title", new Hashtable()
		{
			{ "00", 0 },
			{ "start_time", freeStone },
		}
		, delegate (object response)
		{
			SettingsReader reader = new SettingsReader(response);

			m_Record = new List<FriendUser>();
			m_Record = reader.ReadObjectList<FriendUser>("MenuPvPBattleSelect", null);

			//コールバック
			m_cbSelect = select;

			//選択肢のオブジェクトのリスト
			m_ObjectSelectList = new List<HelpSelectItem>();

			gameObject.SetActive(true);

			ButtonGroup.ResetChildReference();

			Open(title, (TutorialManager.IsTutorialPending) ? null : cancel);

			StartCoroutine(
				SetupSelectItemWithSprite()
				);
		},
		null
		);
	}

	/// <summary>
	/// Reached from OpenPersonal; builds the list the same way as Open.
	/// </summary>
	public void OpenFromGachaRequest(string title, int freeStone, Action<FriendUser> select, Action cancel)
	{
		Api.Request((TutorialManager.IsTutorialPending) ? "option_gameoption_section_voice" : "gachaSetID", new Hashtable()
		{
			{ "last_login_str", 1 },
			{ "user_level", freeStone },
		}
		, delegate (object response)
		{
			SettingsReader reader = new SettingsReader(response);

			m_Record = new List<FriendUser>();
			m_Record = reader.ReadObjectList<FriendUser>("story_name", null);

			//コールバック
			m_cbSelect = select;

			//選択肢のオブジェクトのリスト
			m_ObjectSelectList = new List<HelpSelectItem>();

			gameObject.SetActive(true);

			ButtonGroup.ResetChildReference();

			Open(title, (TutorialManager.IsTutorialPending) ? null : cancel);

			StartCoroutine(
				SetupSelectItemWithSprite()
				);
		},
		null
		);
	}

	/// <summary>
	/// Routes through OpenFromGachaRequest with a localized title.
	/// </summary>
	public void OpenPersonal(int freeStone, System.Action<FriendUser> select, Action cancel)
	{
		m_ScrollSe.SeAllowed = false;

		base.Init();
		OpenFromGachaRequest(TextLocalizer.GetText("personal", string.Empty), freeStone, select, cancel);
	}

	/// <summary>
	/// Routes through the main Open with a localized title.
	/// </summary>
	public void OpenRare(int freeStone, System.Action<FriendUser> select, Action cancel)
	{
		m_ScrollSe.SeAllowed = false;

		base.Init();
		Open(TextLocalizer.GetText("rare", string.Empty), freeStone, select, cancel);
	}

	/// <summary>
	/// Routes through OpenFromFriendRequest with a localized title.
	/// </summary>
	public void OpenFriendFlow(int freeStone, System.Action<FriendUser> select, Action cancel)
	{
		m_ScrollSe.SeAllowed = false;

		base.Init();
		OpenFromFriendRequest(TextLocalizer.GetText("000", string.Empty), freeStone, select, cancel);
	}

	/// <summary>
	/// Builds items strictly one after another: each clone waits for its sprite load to finish
	/// before the next record starts. With three records, three clones are added to
	/// m_ObjectSelectList in record order, and each is initialised when its sprite arrives.
	/// </summary>
	IEnumerator SetupSelectItemWithSprite()
	{
		for (int i = 0; i < m_Record.Count; i++)
		{
			GameObject go = Instantiate(m_HelperPref) as GameObject;
			go.transform.SetParent(m_HelpParent);

			// SetParent keeps the world transform by default, so the local position and scale are
			// reset to place the clone at the parent's origin at unit scale.
			CollectionUtil.SetLocalPosition(go.transform, new Vector3(0f, 0f, 0f));
			CollectionUtil.SetLocalScale(go.transform, new Vector3(1f, 1f, 1f));

			m_ObjectSelectList.Add(go.GetComponent<HelpSelectItem>());

			yield return StartCoroutine(
							SpriteLoader.LoadSpriteByIdCached(
									m_Record[i].CardMasterId
								, (id, handle, sprite) =>
								{
									// This callback reads the loop variable i, so it gives the
									// right index only if the loader calls it before its coroutine
									// ends and the loop moves on.
									var item = go.GetComponent<HelpSelectItem>();
									// The item receives its index, its record, the sprite, an
									// action that hides the popup, and OnButtonPressed as its
									// press handler.
									item.Init(i, m_Record[i], sprite, () => { gameObject.SetActive(false); }, OnButtonPressed);
									m_IDList.Add(id);
								}
							)
						);

		}
		// Refreshes button references now that every item exists.
		ButtonGroup.ResetChildReference();

		// Scroll sound stays off while items are added and for one frame after.
		yield return null;

		m_ScrollSe.SeAllowed = true;
	}

	/// <summary>
	/// Opens with scroll sound off, the same way the entry methods do.
	/// </summary>
	public override void Init()
	{
		m_ScrollSe.SeAllowed = false;
		base.Init();
	}

	/// <summary>
	/// These Show variants differ from Init only in turning scroll sound on.
	/// </summary>
	public virtual void ShowWithScrollEnabled()
	{
		m_ScrollSe.SeAllowed = true;

		base.Init();
	}

	public virtual void ShowWithScrollOn()
	{
		m_ScrollSe.SeAllowed = true;

		base.Init();
	}

	public virtual void ShowWithScrollReady()
	{
		m_ScrollSe.SeAllowed = true;

		base.Init();
	}

	public virtual void ShowWithScrollFlagged()
	{
		m_ScrollSe.SeAllowed = true;

		base.Init();
	}

	public virtual void EnableScrollAndInit()
	{
		m_ScrollSe.SeAllowed = true;

		base.Init();
	}

	/// <summary>
	/// Same as Init, with scroll sound off.
	/// </summary>
	public virtual void HideScrollAndInit()
	{
		m_ScrollSe.SeAllowed = false;

		base.Init();
	}

	/// <summary>
	/// With a tutorial pending, this locks scrolling and gives the first child of the first item to
	/// the tutorial, which needs at least one built item. Otherwise it unlocks the back key.
	/// </summary>
	public override void OpenEnd()
	{
		//チュートリアル
		if (TutorialManager.IsTutorialPending)
		{
			m_Scroll.enabled = false;
			TutorialManager.TutorialProcessRun(new object[] { m_ObjectSelectList[0].transform.GetChild(0).gameObject });
		}
		else
		{
			InputManager.BackKeyEventLock(false);
		}
	}

	/// <summary>
	/// Like OpenEnd, but leaves scrolling enabled.
	/// </summary>
	public virtual void HandleTutorialEnabled()
	{
		//チュートリアル
		if (TutorialManager.IsTutorialPending)
		{
			m_Scroll.enabled = true;
			object[] argv = new object[1];
			argv[0] = m_ObjectSelectList[0].transform.GetChild(0).gameObject;
			TutorialManager.TutorialProcessRun(argv);
		}
		else
		{
			InputManager.BackKeyEventLock(false);
		}
	}

	/// <summary>
	/// With a tutorial pending, this targets the second child of the second item, so at least two
	/// items are needed. Otherwise it locks the back key instead of unlocking it.
	/// </summary>
	public virtual void HandleBackKeyPressed()
	{
		//チュートリアル
		if (TutorialManager.IsTutorialPending)
		{
			m_Scroll.enabled = false;
			object[] argv = new object[1];
			argv[0] = m_ObjectSelectList[1].transform.GetChild(1).gameObject;
			TutorialManager.TutorialProcessRun(argv);
		}
		else
		{
			InputManager.BackKeyEventLock(true);
		}
	}

	/// <summary>
	/// Targets the first child of the second item with scrolling off.
	/// </summary>
	public virtual void HandleTutorialCancel()
	{
		//チュートリアル
		if (TutorialManager.IsTutorialPending)
		{
			m_Scroll.enabled = false;
			object[] argv = new object[1];
			argv[0] = m_ObjectSelectList[1].transform.GetChild(0).gameObject;
			TutorialManager.TutorialProcessRun(argv);
		}
		else
		{
			InputManager.BackKeyEventLock(false);
		}
	}

	/// <summary>
	/// Targets the second child of the second item with scrolling on.
	/// </summary>
	public virtual void HandleTutorialShowChild()
	{
		//チュートリアル
		if (TutorialManager.IsTutorialPending)
		{
			m_Scroll.enabled = true;
			object[] argv = new object[1];
			argv[0] = m_ObjectSelectList[1].transform.GetChild(1).gameObject;
			TutorialManager.TutorialProcessRun(argv);
		}
		else
		{
			InputManager.BackKeyEventLock(false);
		}
	}

	/// <summary>
	/// Same target and scroll state as HandleTutorialCancel.
	/// </summary>
	public virtual void HandleTutorialReturn()
	{
		//チュートリアル
		if (TutorialManager.IsTutorialPending)
		{
			m_Scroll.enabled = false;
			TutorialManager.TutorialProcessRun(new object[] { m_ObjectSelectList[1].transform.GetChild(0).gameObject });
		}
		else
		{
			InputManager.BackKeyEventLock(false);
		}
	}
}
