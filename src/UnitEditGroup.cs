/*
 * Drives a unit (deck) editing screen: it fetches the deck and card lists from the server, builds
 * one scrolling CardList per deck and shows only the active one, then lets the user swap cards,
 * auto-build or revert a deck, and save it. The edited cards, the slot being replaced and the
 * CardList array are static, so they survive the trip to the card-select scene and back;
 * InitCoroutine skips the server request when returning from there. Init must run first, since
 * every other member reads the shared lists it fills. Saving goes through ArrangementEmptyCard,
 * the unitSave request and SuccessUnitList, then the active list is redrawn.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UI = UnityEngine.UI;

public class UnitEditGroup : MonoBehaviour
{
    /// <summary>
    /// カード一覧認識オブジェ
    /// </summary>
    [SerializeField, Header("--カード一覧")]
    private CardList m_CardListPrefab;
    
    /// <summary>
    /// カード一覧を出す親のオブジェ
    /// </summary>
    [SerializeField, Header("--カード一覧の親オブジェ")]
    private Transform m_CardListRoot;

    /// <summary>
    /// 部隊番号
    /// </summary>
    [SerializeField, Header("--部隊番号")]
    private UI.Text m_UnitNum;

    /// <summary>
    /// 戦力数値
    /// </summary>
    [SerializeField, Header("--総合力")]
    private UI.Text m_TotalPower;
    
    /// <summary>
    /// メニュー画面
    /// </summary>
    [SerializeField, Header("--CanvasGroup")]
    private CanvasGroup m_CanvasGroup;
    
    /// <summary>
    /// メニュー画面のルートオブジェ
    /// </summary>
    [SerializeField, Header("--メニュー画面のルートオブジェ")]
    private Transform m_UnitEditRoot;

    /// <summary>
    /// 部隊編集中のカード
    /// </summary>
    private static List<CardData3> m_EditingCards;

    /// <summary>
    /// 変更対象のカードのインデックス
    /// </summary>
    private static int m_ReplaceIndex;
    
    /// <summary>
    /// カードリストの配列
    /// </summary>
    private static CardList[] m_CardList;

    /// <summary>
    /// rectTransform
    /// </summary>
    private RectTransform m_RectTransform;
    
    /// <summary>
    /// アクティブな部隊
    /// </summary>
    public int nowDeckIndex { get; private set; }
    
    /// <summary>
    /// rectTransform
    /// </summary>
    public RectTransform rectTransform
    {
        // Looks up the component on first access and caches it in m_RectTransform for later reads.
        get { return m_RectTransform ?? (m_RectTransform = GetComponent <RectTransform>()); }
    }

    /// <summary>
    /// Fades the whole panel through its CanvasGroup rather than each child.
    /// </summary>
    public float alpha
    {
        get { return m_CanvasGroup.alpha; }
        set { m_CanvasGroup.alpha = value; }
    }
    
    /// <summary>
    /// 破棄時
    /// </summary>
    private void OnDestroy()
    {
        //子要素全て削除
        for (var i = m_CardList.Length - 1; i >= 0; i--)
        {
            // Inactive lists are detached to the scene root by SwitchUnit, so they are not
            // children of this object and must be destroyed explicitly; a destroyed Unity object
            // compares equal to null, so slots already gone are skipped.
            if (m_CardList[i] != null)
            {
                Destroy(m_CardList[i].gameObject);
            }
        }
    }
    
    /// <summary>
    /// 初期化
    /// </summary>
    public YieldInstruction Init(CardData3 selectedCard)
    {
        // Returns the running coroutine so a caller can yield on it and wait until all lists are
        // built.
        return StartCoroutine(InitCoroutine(selectedCard));
    }
    
    /// <summary>
    /// 初期化
    /// </summary>
    private IEnumerator InitCoroutine(CardData3 selectedCard)
    {
        // The last selected deck is restored from prefs, defaulting to the first deck.
        nowDeckIndex = PlayerPrefsStore.GetIntPref(CacheDownloadKind.SelectingDeckIndex, 0);
        
        // When the previous menu was card selection, the static lists from before that transition
        // are reused instead of being fetched again.
        if (UnitySceneManager.GetMenuLog(1) != SceneId.CardSelectBase)
        {
            yield return ReqUnitList();
            // A failed or empty response leaves these null, so initialisation stops here.
            if (m_EditingCards == null || m_CardList == null)
            {
                yield break;
            }
        }
        
        //デッキ情報を置換
        if (selectedCard != null)
        {
            // Applies the card chosen on the card-select screen to the slot recorded in
            // m_ReplaceIndex.
            ReplaceCardParam(selectedCard);
        }
        
        //部隊編集するカード情報を最新状態で再取得しておく
        for (var i = 0; i < m_EditingCards.Count; i++)
        {
            // Each slot is replaced with the current copy from the user's card list, matched by
            // CardId; a card no longer owned becomes a new blank CardData3.
            var loadEditedCard = UserSession.UserCardList.FirstOrDefault((item) => item.CardId == m_EditingCards[i].CardId);
            m_EditingCards[i] = loadEditedCard ?? new CardData3();
        }
        
        //非表示のデッキを生成しておく
        var creatingCount = 0;
        // The counter goes up before each build starts and down in its callback, so the wait below
        // ends only when every started build has finished. The active deck is always rebuilt from
        // the edited cards; other decks are built only if they don't exist yet.
        for (int i = 0; i < m_CardList.Length; i++)
        {
            if (i == nowDeckIndex)
            {
                creatingCount++;
                CreateEditedCardList(() => creatingCount--);
            }
            else if(m_CardList[i] == null)
            {
                creatingCount++;
                CreateCardList(UserSession.GetDeckCards(i), i, () => creatingCount--);
            }
        }
        
        //非表示のデッキを生成待つ
        yield return new WaitWhile(() => creatingCount > 0);

        for (var i = 0; i < m_CardList.Length; i++)
        {
            // Runs after all builds have finished, because it touches every slot of the array.
            m_CardList[i].GetItemListCreator.GetScrollRectEx().horizontal = false;
        }

        // Shows the active deck. nowDeckIndex already equals the argument, so the edited cards are
        // kept rather than reloaded.
        SwitchUnit(nowDeckIndex, null);
    }
    
    /// <summary>
    /// リストを切り替え
    /// </summary>
    public void OnSwitchDisp()
    {
        m_CardList[0].OnDispAddChange(true);
        for (var i = 1; i < m_CardList.Length; i++)
        {
            m_CardList[i].OnDispAddChange(false);
        }
    }

    /// <summary>
    /// 自動部隊編成ボタン
    /// </summary>
    public void OnAutoUnitEdit()
    {
        SoundManager.PlaySE(2u, false);
        PopupManager.ShowPopupAutoUnitEdit(OnAutoEdit);
    }
    
    /// <summary>
    /// lc_SaveBtn
    /// </summary>
    public void OnClickSave()
    {
        SoundManager.PlaySE(2u, false);
        //部隊が空っぽかチェック
        var isEmpty = CheckUnitEmpty();

        //変更がなければ何もしない
        var isChangedUnit = IsChangedUnit();
        if (!isEmpty && isChangedUnit)
        {
            Save(null);
        }
    }
    
    /// <summary>
    /// トグルで部隊を切り替える
    /// </summary>
    /// <param name="index"></param>
    /// <param name="onFinish"></param>
    public void SwitchUnit(int index ,Action onFinish = null)
    {
        //部隊を切り替える
        if (nowDeckIndex != index)
        {
            // Edits are reloaded from the session only when the deck actually changes; switching
            // to the same deck keeps unsaved changes.
            nowDeckIndex = index;
            m_EditingCards = UserSession.GetDeckCards(nowDeckIndex);
        }

        UpdateTotalPowerLbl();

        // The choice is stored so InitCoroutine reopens this deck next time.
        PlayerPrefsStore.SetIntPref(CacheDownloadKind.SelectingDeckIndex, nowDeckIndex);
        
        // The label shows a 1-based deck number, e.g. index 0 shows as unit 1.
        m_UnitNum.text = string.Format(TextLocalizer.GetText(TextCategory.Menu, "unitedit_unit_number", string.Empty), nowDeckIndex + 1);
        
        //表示しているデッキをアクティブに
        for (int i = 0; i < m_CardList.Length; i++)
        {
            if (m_CardList[i] != null)
            {
                m_CardList[i].gameObject.SetActive(i == nowDeckIndex);
                
                if (i == nowDeckIndex)
                {
                    // The active list is moved under the visible root and its position and scale
                    // are reset so it fits the root.
                    m_CardList[i].transform.SetParent(m_CardListRoot, false);
                    m_CardList[i].transform.localPosition = Vector3.zero;
                    m_CardList[i].transform.localScale = Vector3.one;
                }
                else if (m_CardList[i].transform.parent != null)
                {
                    // Hidden lists are detached to the scene root; this is why OnDestroy destroys
                    // them by hand.
                    m_CardList[i].transform.SetParent(null, false);
                }
            }
        }
    }
    
    /// <summary>
    /// ユニット内容をサーバに保存する
    /// </summary>
    public void Save(Action onFinish = null)
    {
        //保存パラメータ作成
        Hashtable save_param = new Hashtable();
        save_param["userID"] = UserSession.CurrentSession;
        // The server's deck id is 1-based, one more than nowDeckIndex.
        save_param["deckID"] = nowDeckIndex + 1;
        // Filled cards are moved ahead of blank ones first, so the numbered keys mstCardID1,
        // mstCardID2, ... hold the filled cards in order.
        m_EditingCards = ArrangementEmptyCard(m_EditingCards);
        for (int i = 0; i < m_EditingCards.Count; i++)
        {
            save_param["mstCardID" + (i + 1).ToString()] = m_EditingCards[i].CardId;
        }

        // Fading stays on until the redraw finishes on success, or until the failure callback
        // runs.
        ScreenManager.FadeEnabled = true;
        
        Api.Request("unit/unitSave", save_param,
            (result) =>
            {
                //編集中部隊情報更新
                SuccessUnitList(result);
                
                //部隊再描画
                CreateEditedCardList(() =>
                {
                    // onFinish is called only on this success path, after the list has been
                    // redrawn.
                    ScreenManager.FadeEnabled = false;
                    if (onFinish != null)
                        onFinish();
                });
            },
            () =>
            {
                ScreenManager.FadeEnabled = false;
                
                return null;
            });
    }

    /// <summary>
    /// ユニットリストのリクエスト
    /// </summary>
    /// <returns></returns>
    private CustomYieldInstruction ReqUnitList()
    {
        // Either callback clears the flag, so the returned WaitWhile ends on success and on
        // failure alike.
        bool isSending = true;

        Hashtable send_param = new Hashtable();
        send_param["userID"] = UserSession.CurrentSession;
        send_param["deckID"] = UserSession.CurrentSession;
        Api.Request("unit/unitList", send_param,
            (result) =>
            {
                // Fills the session data and the static lists before the waiting coroutine
                // resumes.
                SuccessUnitList(result);
                isSending = false;
            },
            () =>
            {
                isSending = false;

                return null;
            });

        return new WaitWhile(() => isSending);
    }

    /// <summary>
    /// ユニットリストのapi後処理
    /// </summary>
    private void SuccessUnitList(object result)
    {
        // A null result leaves the session and the static lists untouched.
        if (result != null)
        {
            SettingsReader response = new SettingsReader(result);

            UserSession.DeckList = response.ReadObjectList<DeckInfo>("userDeckDataList", null);
            UserSession.UserCardList = response.ReadObjectList<CardData3>("userCardDataList", null);
            
            // Keeps the stored index inside the new deck list, e.g. index 3 with two decks becomes
            // 1.
            nowDeckIndex = Mathf.Clamp(nowDeckIndex, 0, UserSession.DeckList.Count - 1);
            m_EditingCards = UserSession.GetDeckCards(nowDeckIndex);

            // The array is allocated once and sized to the deck count of the first response; later
            // responses reuse it.
            if (m_CardList == null)
            {
                m_CardList = new CardList[UserSession.DeckList.Count];
            }
        }
    }
    
    /// <summary>
    /// カード一覧作る
    /// </summary>
    private void CreateCardList(List<CardData3> cardParams, int deckIndex ,Action onFinish = null)
    {
        // One click handler and one long-click handler per card, as the list API takes a handler
        // per item.
        List<Action<CardGridItem>> onClick = new List<Action<CardGridItem>>();
        for (int i = 0; i < cardParams.Count; i++)
        {
            onClick.Add(OnClickCard);
        }
        
        List<Action<CardGridItem>> onLongClick = new List<Action<CardGridItem>>();
        for (int i = 0; i < cardParams.Count; i++)
        {
            onLongClick.Add(OnLongClickCard);
        }

        //まとめて作る alphaはアニメーションでつける
        var newCreate = false;
        // A new instance has its scroll sound disabled and is built with UserListCreate; an
        // existing one is refilled with UserListUpdate, which reuses the same object.
        if (m_CardList[deckIndex] == null)
        {
            CardList cardList = Instantiate(m_CardListPrefab);
            cardList.GetScrollRectSe.SeAllowed = false;
            m_CardList[deckIndex] = cardList;
            newCreate = true;
        }

        m_CardList[deckIndex].gameObject.SetActive(true);
        if (newCreate)
        {
            m_CardList[deckIndex].UserListCreate(cardParams, onClick, 5, onLongClick, onFinish, false);
        }
        else
        {
            m_CardList[deckIndex].UserListUpdate(cardParams, onClick, 5, onLongClick ,onFinish);    
        }
    }
    
    /// <summary>
    /// 編集中カードリストを表示する
    /// </summary>
    private void CreateEditedCardList(Action onFinish = null)
    {
        // Always rebuilds the active deck's slot from the current edited cards.
        CreateCardList(m_EditingCards, nowDeckIndex ,onFinish);
    }
    
    /// <summary>
    /// 返ってきたデッキ情報と今のデッキ情報を交換する
    /// </summary>
    private void ReplaceCardParam(CardData3 selectedCard)
    {
        //カードを変える場合変える前のカードを同じにさせる
        for (var i = 0; i < m_EditingCards.Count; i++)
        {
            // If the chosen card is already in the deck, that slot gets the card being replaced,
            // so the two cards swap. Example: [A,B,C], replacing slot 0 with C: slot 2 becomes A,
            // then slot 0 becomes C, giving [C,B,A].
            if (m_EditingCards[i].CardId == selectedCard.CardId)
            {
                m_EditingCards[i] = m_EditingCards[m_ReplaceIndex];
                break;
            }
        }
        
        // Choosing the card already in the slot clears it: [A,B,C], replacing slot 0 with A gives
        // [blank,B,C]. A card not in the deck simply goes in: with D, [D,B,C].
        if (selectedCard.CardId == m_EditingCards[m_ReplaceIndex].CardId)
        {
            //同じカードタップしたら空欄にする。
            m_EditingCards[m_ReplaceIndex] = new CardData3();
        }
        else
        {
            m_EditingCards[m_ReplaceIndex] = selectedCard;
        }
    }
    
    
    /// <summary>
    /// 空のカードを一番後ろに配置する
    /// </summary>
    private List<CardData3> ArrangementEmptyCard(List<CardData3> cards)
    {
        // Keeps order inside each group; CardIds [0,5,0,7] become [5,7,0,0].
        List<CardData3> new_Cards = new List<CardData3>();
        
        //カードIDが入っているカードを最初に入れる
        for (var i = 0; i < cards.Count; i++)
        {
            if (cards[i].CardId != 0)
            {
                new_Cards.Add(cards[i]);
            }
        }
        
        //カードIDが0のやつを後ろに追加
        for (var i = 0; i < cards.Count; i++)
        {
            if (cards[i].CardId == 0)
            {
                new_Cards.Add(cards[i]);
            }
        }

        return new_Cards;
    }
    
    /// <summary>
    /// カード長押し時
    /// </summary>
    /// <param name="item"></param>
    private void OnLongClickCard(CardGridItem item)
    {
        // Card id and owner are only sent when the item carries a CardData3.
        var userCard = item.callbackData as CardData3;

        //ステータス情報へ
        Dictionary<string, object> ss_param = new Dictionary<string, object>();
        ss_param.Add("back_menu", 27);
        if (userCard != null)
        {
            ss_param.Add("mstCardId", userCard.CardId);
            ss_param.Add("targetUserId", UserSession.CurrentSession);
        }

        ScreenManager.FadeEnabled = true;
        //フェードアウトして遷移
        ScreenManager.FadeOut( () =>
        {
            UnitySceneManager.LoadMenu(SceneId.CardStatus,ss_param,false);
        });
    }
    
    /// <summary>
    /// カードクリック時
    /// </summary>
    /// <param name="item"></param>
    private void OnClickCard(CardGridItem item)
    {
        //置き換え対象を格納しておく
        m_ReplaceIndex = item.Index;

        Dictionary<string, object> cs_param = new Dictionary<string, object>();
        cs_param.Add("type", CardSelectBase.CardSelectMode.UnitEdit);
        cs_param.Add("replace_card_id", m_EditingCards[m_ReplaceIndex].CardId); //置き換えるカードのユニークID保存
        // The edited list is handed to the card-select scene together with the CardId being
        // replaced.
        cs_param.Add("editing_card_List", m_EditingCards); //編集中の部隊情報保存
        cs_param.Add("back", SceneId.UnitEdit);

        //フェードアウトして遷移
        ScreenManager.FadeOut(() =>
        {
            UnitySceneManager.LoadMenu(SceneId.CardSelectBase,cs_param,false);
        });
    }
    
    /// <summary>
    /// 変更前にたしかめる
    /// </summary>
    public void CheckUnitSave(Action callBack)
    {
        //変更がなければ何もしない.
        if (!IsChangedUnit())
        {
            // With nothing changed the continuation runs at once and no popup is shown.
            callBack();
            return;
        }
        //確認画面へ
        var isapply = false;
        PopupManager.ShowTwoSelect(TextLocalizer.GetText(TextCategory.Menu, "unitedit_not_save_title", string.Empty),
            TextLocalizer.GetText(TextCategory.Menu, "unitedit_not_save_text", string.Empty), (isYes, cancelCallBack) =>
            {
                if (isYes)
                {
                    SoundManager.PlaySE(2u, false);
                    var isEmpty = CheckUnitEmpty();
                    if (isEmpty)
                    {
                        // An empty first deck cannot be saved: isapply stops the Closed handler
                        // from continuing, so the user stays on this screen.
                        isapply = true;
                        cancelCallBack();
                    }
                    else
                    {
                        // Saving is given the popup's close callback, so the popup closes once the
                        // save succeeds.
                        Save(cancelCallBack);
                    }
                }
                else
                {
                    SoundManager.PlaySE(3u, false);
                    //変更を戻す
                    CancelUnitChange();
                    cancelCallBack();
                }
            }, TextLocalizer.GetText(TextCategory.Menu, "common_yameru", string.Empty), TextLocalizer.GetText(TextCategory.Menu, "unitedit_save", string.Empty)).Closed += popup =>
            {
                // Runs for every close except the empty-deck case, so the caller's continuation
                // follows both saving and discarding.
                if (!isapply)
                    callBack();
            };
    }
    
    /// <summary>
    /// 変更があるか
    /// </summary>
    /// <returns></returns>
    private bool IsChangedUnit()
    {
        DeckInfo battleDeck = UserSession.DeckList[nowDeckIndex];
        
        //カードの枚数が違ったら変更が必要なので早めに返す
        if (m_EditingCards.Count != battleDeck.CardIds.Count)
        {
            // A different card count counts as a change without comparing cards.
            return true;
        }

        var isSame = false;
        List<CardData3> cards = UserSession.GetDeckCards(nowDeckIndex);
        for (int i = 0; i < m_EditingCards.Count; i++)
        {
            if (m_EditingCards[i].CardId != cards[i].CardId)
            {
                // isSame becomes true at the first slot whose CardId differs from the saved deck,
                // so the method returns true when anything changed.
                isSame = true;
                break;
            }
        }

        return isSame;
    }

    /// <summary>
    /// ユニット編集でしようユニットの空チェック
    /// </summary>
    private bool CheckUnitEmpty()
    {
        //部隊ボタン1でしかクエストにいけないので1しかチェックしなくていい
        if (nowDeckIndex != 0)
        {
            // Only the first deck is checked, as the existing comment explains; any other deck
            // always counts as not empty.
            return false;
        }
        
        //全部の部隊が空っぽだったはいってない旨通知する
        if (m_EditingCards.All(c => c.CardId == 0))
        {
            // All() is also true for a list with no cards, so an empty list shows the message too.
            PopupManager.ShowMessage(TextLocalizer.GetText(TextCategory.Menu, "unitedit_deck_empty_title", string.Empty),
                TextLocalizer.GetText(TextCategory.Menu, "unitedit_deck_empty_text", string.Empty), (callBack) => { callBack(); }, null);
            return true;
        }

        return false;
    }
    
    /// <summary>
    /// 部隊編成の変更をキャンセルする
    /// </summary>
    private void CancelUnitChange()
    {
        // Restores the saved deck and redraws it.
        m_EditingCards = UserSession.GetDeckCards(nowDeckIndex);
        CreateEditedCardList();
    }
    
    /// <summary>
    /// 自動部隊編成した時
    /// </summary>
    /// <param name="cards"></param>
    private void OnAutoEdit(List<CardData3> cards)
    {
        // The auto-edit popup's result replaces the edited cards outright.
        m_EditingCards = cards;

        CreateEditedCardList(() =>
        {
            // The total is refreshed only after the redraw has finished.
            UpdateTotalPowerLbl();
        });
    }

    /// <summary>
    /// 総合力表示更新
    /// </summary>
    private void UpdateTotalPowerLbl()
    {
        // Shows the sum of every card's Power with group separators, e.g. 12345 is shown as
        // "12,345".
        m_TotalPower.text = m_EditingCards.Sum(c => c.Power).ToString("#,0");
    }
}
