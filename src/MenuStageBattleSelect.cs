/*
 * Runs the stage battle selection screen as a three-step flow: choose a quest area, choose a
 * support user in a help popup, then choose a troop in a troop popup before the battle request is
 * sent. Init picks a path: the tutorial quest list, a return from card detail or unit editing, or
 * a normal quest list request. Both list requests feed ApiSucsess, which builds the selection
 * group. dispType records the current step, and OnBack walks it back one step at a time. The
 * battle response passes through CheckBattleReturn, which may start a retry, before the battle
 * scene loads with the response data.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuStageBattleSelect : BaseMenu {

	[SerializeField]
	private BattleSelectGroup m_BattleSelectGroup;

	[SerializeField]
	private PopupTroopSelect m_PopupTroopSelect;	

	[Header("--レイドボス出現中ボタン")]
	[SerializeField]
	private GameObject m_RaidButton;

	[SerializeField]
	private UtilScrollRectSe m_ScrollSe;

	[SerializeField]
	private GameObject m_FirstQuestButton;

	[SerializeField]
	private GameObject m_GoBattleButton;

	/// <summary>
	/// チュートリアルでクエストを押されたときにリストにドラックできないようにする
	/// </summary>
	[SerializeField]
	private ScrollRect m_ScrollRect;

	/// <summary>
	/// Cap on battle comeback retries counted in m_CheckBattleReturnCnt. Once the count goes past
	/// it, BattleAPISucsess drops the response without loading a scene.
	/// </summary>
	private int CHECK_BATTLE_RETURN_MAX = 5;

	/// <summary>
	/// Current step of the flow. OnSelectQuest moves it to SelectHelp and OnSelectSupport moves it
	/// to SelectTroop, while OnBack moves it back.
	/// </summary>
	private enum DispType
	{
		SelectStage,
		SelectHelp,
		SelectTroop
	}

	private DispType		dispType;

	private	List<PresetParameters>	m_questList = new List<PresetParameters>();
	private	PresetParameters	m_SelectQuest;

	private	ScreenModel	m_SelectArea;

	private	FriendUser		m_SelectSupport;

	private int				m_SelectDeckNum;

	private int				m_SelectAreaNum;

	private PopupHelpSelect	m_heloPop = null;

	private GameConfig.StoryType m_eBattleType;

	private GameConfig.QuestType m_MstEventType;

	/// <summary>
	/// Reset to zero in GoBattle for each new battle request and raised once for each nonzero
	/// comeback ID that CheckBattleReturn sees.
	/// </summary>
	private int m_CheckBattleReturnCnt = 0;

	void OnDestroy()
    {
		// The help popup is created through PopupManager, so it is destroyed here explicitly
		// together with the menu. OnMoveTop and the battle-loading paths do the same.
		if (m_heloPop != null)
        {
			GameObject.Destroy(m_heloPop.gameObject);
		}

	}   // OnDestroy()

	public override void Init (Dictionary <string, object > hash)
	{
		base.Init (hash);
		CommonUI.Show (CommonUI.MenuKind.Battle);
		CommonUI.HideTerop();
		CommonUI.ShowHome();

		// The tutorial path always uses the Normal story type and asks the tutorial endpoint for
		// its quest list, ignoring any type in hash.
		if(TutorialManager.IsTutorialPending == true){
			m_eBattleType = GameConfig.StoryType.Normal;
			dispType = DispType.SelectStage;    
            Api.Request("tutorial/questList", null, (target) =>
            {
                StartCoroutine(ApiSucsess(target));
            });
        } else if (hash.ContainsKey ("cardStatus")) {
            //詳細画面から帰ってきた時
            ScreenManager.FadeIn (() => {
                ScreenManager.FadeEnabled = false;
            });

            if(hash.ContainsKey("backData"))
            {
                Dictionary<string, object> backData = (Dictionary<string, object>)hash["backData"];

                // A return that carries helpTransition shows the help popup again instead of
                // restarting the flow.
                if(backData.ContainsKey("helpTransition") == true)
                {
                    m_heloPop.gameObject.SetActive(true);
                }
                
            }

        } else if (hash.ContainsKey ("unitedit")) {
            //ユニット編成から帰ってきた時
            m_PopupTroopSelect.Init(m_SelectAreaNum, m_SelectArea, UserSession.DeckList,m_SelectSupport, OnGoBattle, () =>
            {
                m_heloPop.gameObject.SetActive(true);
            }, OnGoUnitEdit, OnAutoEdit, () =>
            {
                m_PopupTroopSelect.Disp();
            });
            

            ScreenManager.FadeIn (() => {
                ScreenManager.FadeEnabled = false;
            });
           
		} else {

			// Plain entry from the battle menu: the type comes from hash["type"] and defaults to
			// Normal, and the troop popup stays hidden until a support is chosen.
			m_PopupTroopSelect.gameObject.SetActive (false);
			m_eBattleType = ParamReader.GetValue<GameConfig.StoryType> (hash, "type", GameConfig.StoryType.Normal);
            

            dispType = DispType.SelectStage;
			if(m_eBattleType == GameConfig.StoryType.Special)
			{
				// Locks the back key for the special quest guard step. ApiSucsess runs that same
				// step once the fade-in finishes.
				TutorialManager.SeccondTutorialBackKeyLock (TutorialManager.GuardStep.BattleSpecialQuest);
			}

			// バトルメニューから入ってきた時
			Hashtable postData = new Hashtable ();
			postData ["questListType"] = (int)m_eBattleType;
            Api.Request("battle/questList", postData, (target) => {
                StartCoroutine(ApiSucsess(target));
            });
		}

        // Scroll sounds stay off while the list is being built. The fade-in callback in ApiSucsess
        // turns them back on.
        m_ScrollSe.SeAllowed = false;

		// All three listed types show the same title, and any other type shows no title.
		switch (m_eBattleType) {
		case GameConfig.StoryType.Normal:
			CommonUI.ShowTitle (CommonUI.TitleKind.Battle, "バトル選択");
			break;
		case GameConfig.StoryType.Event:
			CommonUI.ShowTitle (CommonUI.TitleKind.Battle, "バトル選択");
            break;
        
        case GameConfig.StoryType.Special:
            CommonUI.ShowTitle(CommonUI.TitleKind.Battle, "バトル選択");
			break;
		}

		CommonUI.SetButtonLayout (CommonUI.ButtonLayout.LayoutA);
	}   // Init()

    /// <summary>
    /// Reads questList, appearBossFlg and questType from the list response. It shows the raid
    /// button from the flag and keeps the quest type for the help popup that OnSelectQuest opens.
    /// </summary>
    IEnumerator ApiSucsess(object result)
    {
        SettingsReader rtDic = new SettingsReader(result);
        m_questList = rtDic.ReadObjectList<PresetParameters>("questList", null);

        bool raidFlg = rtDic.IsHidden("appearBossFlg");
        m_RaidButton.SetActive(raidFlg);

        m_MstEventType = rtDic.ReadValue<GameConfig.QuestType>("questType");

        // A missing or empty list leaves nothing to select, so a message is shown and its callback
        // loads the main menu.
        if (m_questList == null || m_questList.Count == 0) {
            ScreenManager.FadeEnabled = false;
            PopupManager.ShowMessage ("注意", "クエストがありません。\n再度入りなおしてください。", (callback) => {
                UnitySceneManager.LoadMenu (SceneId.MainMenu, null, true);
                callback ();
            });
		} else {
			m_BattleSelectGroup.Init (OnSelectQuest, m_questList, OnSelectAreaDetail);
			// One frame passes after the group is built before its opening animation starts. After
			// that, a 0.2 second wait comes before the fade-in.
			yield return null;

			StartCoroutine (m_BattleSelectGroup.InitOpenStage ());
			yield return new WaitForSeconds (0.2f);

			ScreenManager.FadeIn (() => {
				m_ScrollSe.SeAllowed = true;

				// During the tutorial, the first quest button is highlighted and list dragging is
				// switched off, so the expected button stays in place.
				if(TutorialManager.IsTutorialPending == true)
				{
					TutorialManager.TutorialProcessRun(m_FirstQuestButton);
					m_ScrollRect.enabled = false;
				}

				if (m_eBattleType == GameConfig.StoryType.Special) {
					TutorialManager.SeccondTutorialRun (TutorialManager.GuardStep.BattleSpecialQuest, null);
				}
			});
		}
	}   // ApiSucsess()

	//クエスト選択
	public void OnSelectQuest(int questNum, int areaNum){
		if (TutorialManager.IsTutorialPending == true) {
			//チュートリアル中は最初に表示されるエリアのみ入れる
			TutorialManager.TutorialProcessRun (m_FirstQuestButton);
			    
		}

		// questNum indexes the loaded quest list and areaNum indexes that quest's AreaEntries.
		// OnSelectAreaDetail writes the same two fields.
		m_SelectQuest = m_questList[questNum];
		m_SelectArea = m_SelectQuest.AreaEntries[areaNum];
		m_SelectAreaNum = areaNum;
		dispType = DispType.SelectHelp;
		m_BattleSelectGroup.gameObject.SetActive (false);

		// The returned popup is kept so OnBack, OnMoveTop and the battle-loading paths can close
		// or destroy it.
		m_heloPop = PopupManager.ShowPopupHelpSelect((int)m_MstEventType, OnSelectSupport, OnBack);

	}   // OnSelectQuest()

	//サポート選択
	public void OnSelectSupport(FriendUser help){
		m_SelectSupport = help;
		dispType = DispType.SelectTroop;
		// During the tutorial, null is pushed so the back key does nothing on the troop step.
		InputManager.BackKeyEventPush(TutorialManager.IsTutorialPending ? null : new System.Action(OnBack));
		this.m_PopupTroopSelect.gameObject.SetActive (true);

		// The troop popup receives callbacks for starting a battle with a deck index, reopening
		// the help popup, unit editing and auto editing. The last callback unlocks the back key
		// and then shows the popup.
		m_PopupTroopSelect.Init(m_SelectAreaNum, m_SelectArea, UserSession.DeckList, m_SelectSupport, OnGoBattle, () => {
			m_heloPop.gameObject.SetActive(true);
		}, OnGoUnitEdit, OnAutoEdit, () => {
            InputManager.BackKeyEventLock(false);
			m_PopupTroopSelect.Disp();
		});

		if(TutorialManager.IsTutorialPending == true){
			TutorialManager.TutorialProcessRun (m_GoBattleButton);
		}
                
    }   // OnSelectSupport()

    public void OnGoBattle(int num)
    {
        ScreenManager.FadeEnabled = true;
        GoBattle(num);
    }   // OnGoBattle() 

	void GoBattle(int num){

        m_SelectDeckNum = num;

        // 戦闘中のボイスのインストール
        SoundManager.UninstallStoryVoice();
        SoundManager.InstallStoryVoice(string.Format("ElnotecBV_{0}", "00"));
        SoundManager.SetVolume();

        m_CheckBattleReturnCnt = 0;
		Hashtable postData = new Hashtable ();
		postData ["userID"] = UserSession.CurrentSession;
        postData["areaID"] = m_SelectArea.AreaId;
        // The deck index is 0-based here, while the server's deckID is 1-based. Index 0 is sent as
        // 1.
        postData["deckID"] = m_SelectDeckNum + 1;
        postData["helpUserID"] = m_SelectSupport.UserId;
        postData["helpCardID"] = m_SelectSupport.CardMasterId;
		// Sends one mstCardID field per slot and fills slots past the deck's end with 0. With a
		// three-card deck and a count of five, mstCardID4 and mstCardID5 are 0.
		for(int i=0 ; i<GameConfig.MaxAttemptCount ; i++){
			uint mainCard = UserSession.DeckList[m_SelectDeckNum].CardIds.Count > i ? UserSession.DeckList[m_SelectDeckNum].CardIds[i] : 0;
			postData["mstCardID"+(i+1)] = mainCard;
		}
		postData ["questListType"] = (int)m_eBattleType;
        // The tutorial and normal flows call different battle endpoints with the same post data.
        Api.Request(TutorialManager.IsTutorialPending ? "tutorial/battleGenerator" : "battle/generator", postData, (target) => {
            StartCoroutine(BattleAPISucsess(target));
        }, null, true);

    }   // GoBattle()

    IEnumerator BattleAPISucsess(object result)
    {
        // A false result means either that there was no comeback ID, which leads to a normal
        // battle start, or that the retry cap was passed, which stops the coroutine here. A true
        // result means a retry was started, so this block is skipped.
        if(CheckBattleReturn(result) == false)
        {
            if (m_CheckBattleReturnCnt > CHECK_BATTLE_RETURN_MAX)
            {
                yield break;
            }

            // 補給品のユーザー情報
            {
                TutorialManager.TutorialProcessRun();
                if (UserSession.IsFreeBattle == false)
                {
                    // Battle points are deducted locally only for non-free battles, using the
                    // selected area's BonusPoints.
                    UserSession.BattlePoint -= m_SelectArea.BonusPoints;
                    // リソース増減
                    CommonUI.AddBP(-m_SelectArea.BonusPoints, 0.5f);
                }
            }

            // The voice uses the deck's first card, so this step expects the selected deck to hold
            // at least one card.
            CardMaster unitData = MasterTable<CardMaster>.Get(UserSession.DeckList[m_SelectDeckNum].CardIds[0].ToString());
            UtilBattle.PlayVoice(BattleConfig.VoiceId.GoBattle, unitData.CharaId);

            // 0.8秒待つ
            yield return new WaitForSeconds(0.8f);

            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("battleData", result);
            dic.Add("areaID", m_SelectArea.AreaId);

            ScreenManager.FadeOut(() =>
            {
                CommonUI.Hide();
                UnitySceneManager.LoadScene(SceneName.Battle, dic, true);
            });
            if (m_heloPop != null)
            {
                GameObject.Destroy(m_heloPop.gameObject);
            }
        }

        // This runs after the branch both for a normal start and for a started retry, but not
        // after the yield break.
        AppsFlyerTracker.TrackRichEvent16(AppsFlyerTracker.AppsFlyerEventType.af_stage_archieved, m_SelectArea.AreaId.ToString());
    }   // BattleAPISucsess()

    //ゲームの不具合とかで戻ってきた時の処理 自由に改変してOK
	private bool CheckBattleReturn(object result) {
		// Returns true only when a nonzero battleComeBackID started a retry. If the counter passes
		// the cap, it returns false without retrying.
		bool rt = false;

        SettingsReader p = new SettingsReader(result);
        uint battleComeBackID = p.ReadValue<uint>("battleComeBackID");

        if (battleComeBackID != 0) {
			rt = true;
			m_CheckBattleReturnCnt++;
			if(m_CheckBattleReturnCnt > CHECK_BATTLE_RETURN_MAX){
				return false;
			}

			// リトライ
			FriendTypeText.RetryBattle(battleComeBackID, BattleReturn, null);
		}
		return rt;
	}

	private void BattleReturn(uint battleComeBackID, object result){
		// Comeback ID 1 sends the retry result back through BattleAPISucsess. This counts toward
		// the cap again and may deduct points.
		if (battleComeBackID == 1) {
			StartCoroutine(BattleAPISucsess(result));
		} else {
			// The PvP and Coop IDs choose the key under which the retry result is passed to the
			// battle scene. Any other ID leaves the key empty.
			string key = string.Empty;
			switch(battleComeBackID){
			case (uint)GameConfig.BattleMode.PvP:
				key = "pvpBattleData";
				break;
			case (uint)GameConfig.BattleMode.Coop:
				key = "coopBattleData";
				break;
			}
			Dictionary<string, object> dic = new Dictionary<string, object>();
			dic.Add(key, result);
			ScreenManager.FadeOut (() => {
				CommonUI.Hide();
				UnitySceneManager.LoadScene (SceneName.Battle, dic, true);
			});
			if (m_heloPop != null) {
				GameObject.Destroy (m_heloPop.gameObject);
			}
		}
	}

	protected override void OnBack ()
	{
		// Each step undoes only itself. The stage step reloads the battle select menu with the
		// back key locked.
		switch (dispType) {
		case DispType.SelectStage:
            InputManager.BackKeyEventLock(true);
			ScreenManager.FadeEnabled = true;
			ScreenManager.FadeOut (() => {
				UnitySceneManager.LoadMenu (SceneId.MenuBattleSelect, null,true);        
			});
			break;
		case DispType.SelectHelp:
			m_BattleSelectGroup.gameObject.SetActive (true);
			dispType = DispType.SelectStage;
			if (m_heloPop != null) 
            {
                //ヘルプ画面を検索して存在するなら検索結果に対し戻る処理を行う
                m_heloPop.OnBack();
                // The reference is dropped after the popup handles its own back, so later destroy
                // calls skip it.
                m_heloPop = null;
			}
            break;
		case DispType.SelectTroop:
			// Hiding the troop popup returns to the help step, and the help popup is not reopened
			// here.
			m_PopupTroopSelect.gameObject.SetActive (false);
            m_PopupTroopSelect.Hide();
            dispType = DispType.SelectHelp;
			break;
		}
	}

	protected override void OnMoveTop ()
	{
		base.OnMoveTop ();
		// Leaving for the top screen destroys the help popup, which the menu created through
		// PopupManager.
		if (m_heloPop != null) {
			GameObject.Destroy (m_heloPop.gameObject);
		}
	}

	public void OnClickRaidButton()
    {
		SoundManager.PlaySE(2);

        ScreenManager.FadeEnabled = true;

		ScreenManager.FadeOut (() => {
            UnitySceneManager.LoadMenu (SceneId.MenuCoopRaid, null,true); 
        });

    }   // OnClickRaidButton()




    //ボタンでpopUp
    public void OnSelectAreaDetail(int questNum, int areaNum)
    {
        // Only the quest and area fields change for the detail popup. dispType and the help popup
        // stay as they are.
        m_SelectQuest = m_questList[questNum];
        m_SelectArea = m_SelectQuest.AreaEntries[areaNum];
        PopupManager.ShowPopupAreaDetail(m_SelectArea);
    }   // OnSelectAreaDetail()


    //ユニット編成へ飛ぶ
    public void OnGoUnitEdit()
    {
        SoundManager.PlaySE(2);

        ScreenManager.FadeEnabled = true;
        Dictionary<string, object> dic = new Dictionary<string,object>();
        // The back_menu value is passed to the unit edit menu in the data dictionary.
        dic.Add("back_menu", (object)11);
        ScreenManager.FadeOut(() => {
            UnitySceneManager.LoadMenu(SceneId.UnitEdit, dic, false);
        });
        
    }   // OnGoUnitEdit()


    //自動編成
    //自動編成終了でユニット編成画面へ飛ばす
    public void OnAutoEdit(int deckIndex)
    {
        Debug.Log("OnAutoEdit");
        // The popup's result is passed to OnAutoEditEnd.
        PopupManager.ShowPopupAutoUnitEdit(OnAutoEditEnd);
    }

    public void OnAutoEditEnd(List<CardData3> cards)
    {
        Debug.Log("OnAutoEditEnd : " + cards);
    }


}
