/*
 * Builds the PvP opponent selection screen. Unless the incoming hash holds the card status key,
 * Init requests the battle player list and hands the result to the APISucsess coroutine. That
 * coroutine loads card and leader sprites into two dictionaries, creates one list item per enemy,
 * and sets up the user's deck pager. PageShift keeps the chosen deck index in m_UnitSelect and in
 * player prefs. OnEnemyButton packs the chosen deck, the enemy info and the PvP master id into a
 * hash for the confirm scene; back and request failure both return to the battle select menu.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class MenuPvPBattleSelect : BaseMenu
{
    const string TXT_KEY_TITLE = "pvpmenu_title";
    const string TXT_KEY_UNIT = "unitedit_menu_title";
    /// <summary>
    /// When Init receives a hash containing this key, it only fades in and re-enables back
    /// navigation; it skips the list request and builds nothing.
    /// </summary>
    private const string KEY_CARDSTATUS = "cardStatus";
    private const string API_REQ_BATTLE_PLAYER_LIST = "pvp/battlePlayerList";
    /// <summary>
    /// 遷移先へのデータ受け渡し用key
    /// </summary>
    public enum DataKey
    {
        /// <summary>自身のデータ</summary>
        eUserData,
        /// <summary>選択した敵のデータ</summary>
        eEnemyData,
        /// <summary>PvPのマスターID</summary>
        eMstIdData,
    }

    /// <summary>敵の生成場所</summary>
    [SerializeField, Header("--敵生成場所")]
    Transform m_EnemyParent;
    /// <summary>敵の表示物</summary>
    [Header("--敵表示物"), SerializeField]
    private PvPListItem m_EnemyItem;
    /// <summary>自身のデッキ</summary>
    [SerializeField, Header("--ユーザーデッキ")]
    BattleDeck m_UserDeck;
    /// <summary>キャラクターの表示</summary>
    [SerializeField, Header("--キャラ表示")]
    Image m_CharaImage;
    /// <summary>デッキリストのアイコン</summary>
    [SerializeField, Header("--デッキ表示のアイコン")]
    PvPDeckPageIcon m_Icon;
    /// <summary>敵ボタン管理</summary>
    [SerializeField]
    MenuButtonGroup m_EnemyButtonGroup;

    [Header("--部隊編成ボタンテキスト"), SerializeField]
    Text m_BtnTexUnit;

    /// <summary>PvPのデータ</summary>
    PvpBattleData m_PvPData;
    /// <summary>選択したデッキ</summary>
    int m_UnitSelect;
    /// <summary>カードリスト</summary>
    Dictionary<uint, Sprite> m_CardList;
    /// <summary>
    /// Sprites for the first card of each of the user's decks, keyed by card id, loaded with
    /// LoadSpriteByIndex and shown in m_CharaImage.
    /// </summary>
    Dictionary<uint, Sprite> m_CharaList;

    public override void Init(Dictionary<string, object> hash)
    {
        base.Init(hash);

        CommonUI.Show(CommonUI.MenuKind.PvPSelect);

        CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
        CommonUI.ShowTitle(CommonUI.TitleKind.Battle, TextLocalizer.GetText(TXT_KEY_TITLE, string.Empty));
        CommonUI.ShowHome();

        CommonUI.HideFooter();


        if (hash.ContainsKey(KEY_CARDSTATUS))
        {
            ScreenManager.FadeIn(() =>
            {
                // フェードインが終わったら呼ばれる
                ScreenManager.FadeEnabled = false; // 戻れるように変更
            });
        }
        else
        {
            TutorialManager.SeccondTutorialBackKeyLock(TutorialManager.GuardStep.BattlePvP);

            // Resets the deck selection to the first deck before the request is sent.
            m_UnitSelect = 0;
            Api.Request(API_REQ_BATTLE_PLAYER_LIST, null, result =>
            {
                StartCoroutine(APISucsess(result));
            },
            Failed);
        }
    }

    /// <summary>
    /// Every sprite load is awaited with yield return StartCoroutine before the next step, so a
    /// dictionary entry exists before it is read, as at the m_CardList[cardId] lookup below. The
    /// ContainsKey checks keep Dictionary.Add from throwing when two decks share a card id.
    /// </summary>
    IEnumerator APISucsess(object result)
    {
        // データ生成
        m_PvPData = new PvpBattleData(result);
        m_CardList = new Dictionary<uint, Sprite>();
        m_CharaList = new Dictionary<uint, Sprite>();

        #region 敵名簿作成
        for (int iCnt = 0; iCnt < (int)m_PvPData.EnemyUserDataList.Count; iCnt++)
        {
            var pd = m_PvPData.EnemyUserDataList[iCnt];
            // Only the first card of each enemy deck is loaded and shown, so each enemy deck must
            // hold at least one card.
            uint cardId = pd.Deck.CardIds[0];
            if (!m_CardList.ContainsKey(cardId))
            {
                yield return StartCoroutine(SpriteLoader.LoadSpriteByIdCached(cardId,
                    delegate (ulong resMasterId, ResourceHandle resVersion, Sprite sprite)
                {
                    m_CardList.Add(cardId, sprite);
                }));
            }
            // リスト用のアイテム
            PvPListItem listItem = Instantiate(m_EnemyItem);
            NumberFormatter.SetParent(m_EnemyParent, listItem.transform);
            // Passes the item its position iCnt in EnemyUserDataList, together with the sprite
            // just loaded or already cached.
            listItem.Init(m_PvPData.EnemyUserDataList[iCnt], m_CardList[cardId], iCnt);

        }

        // This runs only after every enemy item has been parented under m_EnemyParent.
        m_EnemyButtonGroup.onClickEvent += OnEnemyButton;
        m_EnemyButtonGroup.ResetChildReference();
        #endregion

        #region 自身のデッキ確認
        for (int iCnt = 0; iCnt < m_PvPData.BattleUserData.Records.Count; iCnt++)
        {
            for (int iCntChara = 0; iCntChara < m_PvPData.BattleUserData.Records[iCnt].CardIds.Count; iCntChara++)
            {
                uint cardId = m_PvPData.BattleUserData.Records[iCnt].CardIds[iCntChara];
                if (!m_CardList.ContainsKey(cardId))
                {
                    yield return StartCoroutine(SpriteLoader.LoadSpriteByIdCached(cardId,
                        delegate (ulong resMasterId, ResourceHandle resVersion, Sprite sprite)
                    {
                        m_CardList.Add(cardId, sprite);
                    }));
                }
                // Only a deck's first card (iCntChara == 0) gets a character sprite, which is the
                // image PageShift and the line below display.
                if (iCntChara == 0 && !m_CharaList.ContainsKey(cardId))
                {
                    yield return StartCoroutine(SpriteLoader.LoadSpriteByIndex(cardId,
                            delegate (ulong resMasterId, ResourceHandle resVersion, Sprite sprite)
                    {
                        m_CharaList.Add(cardId, sprite);
                    }));
                }
            }
        }
        // The icon gets one page per deck record.
        m_Icon.Init((int)m_PvPData.BattleUserData.Records.Count);

        // Restores the deck index that PageShift last saved, with 0 as the default. For example,
        // with three decks and a saved value of 2, the third deck's leader sprite is shown below.
        int selectedPage = PlayerPrefsStore.GetIntPref(CacheDownloadKind.SelectingDeckIndex, 0);
        // PageShift is called when the deck page changes. Tapping a card opens its parameter view,
        // with this scene given as the scene id.
        m_UserDeck.Init(m_PvPData.BattleUserData.Records, null, m_CardList, selectedPage, PageShift, delegate (uint cardSelectIndex, uint cardPage)
        {
            UserSession.ShowCardParameter(cardSelectIndex, cardPage, SceneId.MenuPvPBattleSelect, null, null);
        });
        m_CharaImage.sprite = m_CharaList[m_PvPData.BattleUserData.Records[selectedPage].CardIds[0]];

        m_BtnTexUnit.text = TextLocalizer.GetText(TXT_KEY_UNIT, string.Empty);
        #endregion

        // The tutorial step for this screen starts only after the fade-in has finished.
        ScreenManager.FadeIn(() =>
        {
            // フェードインが終わったら呼ばれる
            TutorialManager.SeccondTutorialRun(TutorialManager.GuardStep.BattlePvP);
        });
    }

    /// <summary>戻るボタンを押した時に呼ばれる関数</summary>
    protected override void OnBack()
    {
        base.OnBack();
        ScreenManager.FadeEnabled = true;
        ScreenManager.FadeOut(() =>
        {
            UnitySceneManager.LoadMenu(SceneId.MenuBattleSelect, null, true);
        });
    }

    /// <summary>
    /// Does the same as OnBack, but loads the battle select menu at once, with no fade-out.
    /// </summary>
    IEnumerator Failed()
    {
        base.OnBack();
        ScreenManager.FadeEnabled = true;
        UnitySceneManager.LoadMenu(SceneId.MenuBattleSelect, null, true);
        yield return null;
    }

    #region 編成選択
    /// <summary>編成選択ボタンが押されたときの処理を行う関数</summary>
    public void OnEditButton()
    {
        SoundManager.PlaySE(2u);
        ScreenManager.FadeEnabled = true;

        // ユーザーデータを編集用のデッキにして渡す
        var hash = new System.Collections.Generic.Dictionary<string, object>();
        // The UnitEdit scene receives a back_menu entry.
        hash.Add("back_menu", 13);
        ScreenManager.FadeOut(() =>
        {
            UnitySceneManager.LoadMenu(SceneId.UnitEdit, hash, true);
        });
    }
    #endregion

    #region 敵選択
    private void OnEnemyButton(int id)
    {
        SoundManager.PlaySE(2u);
        ScreenManager.FadeEnabled = true;
        // The player's side is built from the deck at m_UnitSelect. Its rank goes into Level, and
        // Flag holds the deck index as a uint.
        BattleParticipant userData = new BattleParticipant();
        userData.Name = m_PvPData.BattleUserData.Name;
        userData.Level = m_PvPData.BattleUserData.Rank;
        userData.Deck = m_PvPData.BattleUserData.Records[m_UnitSelect];
        userData.Flag = (uint)m_UnitSelect;

        // 次sceneに遷移する時のみ設定
        var hash = new System.Collections.Generic.Dictionary<string, object>();
        // The keys are the enum member names, so DataKey.eUserData.ToString() gives "eUserData".
        hash.Add(DataKey.eUserData.ToString(), userData);
        hash.Add(DataKey.eEnemyData.ToString(), m_PvPData.EnemyUserDataList[id].EnemyInfo);
        hash.Add(DataKey.eMstIdData.ToString(), m_PvPData.MstPvpId);

        ScreenManager.FadeOut(() =>
        {
            UnitySceneManager.LoadMenu(SceneId.MenuPvPBattleConfirm, hash, false);
        });
    }
    #endregion
    /// <summary>
    /// Keeps three things in step for the new deck index: m_UnitSelect, the page icon, and the
    /// saved preference read back at the next list build.
    /// </summary>
    private void PageShift(int page)
    {

        m_UnitSelect = page;
        m_Icon.PageSet(page);
        // post 選択したデッキ
        PlayerPrefsStore.SetIntPref(CacheDownloadKind.SelectingDeckIndex, page);

        // Reads the leader sprite that APISucsess loaded for this deck's first card.
        m_CharaImage.sprite = m_CharaList[m_PvPData.BattleUserData.Records[m_UnitSelect].CardIds[0]];
    }
}
