/*
 * Fills a gacha result panel for one obtained card and adds the extras that depend on how it was
 * obtained. Each public start method runs the same coroutine. The coroutine waits for the card
 * image setup, then hides all extras and resets the skill block position. It then writes the name,
 * level, stats and skills from the card data and its master row, shifts the skill block by how its
 * text fits, and picks the single or multi button group. The obtain type then adds the New icon, a
 * limit break label with a level-up suffix, or a converted item whose icon loads asynchronously
 * and whose resource ID is kept for the release methods.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ガチャ結果画面
/// </summary>
public class GachaResultStatus : MonoBehaviour
{
    #region Serialize variables
    /// <summary>カード情報ルート</summary>
    [SerializeField] private Transform m_CardInfoRoot;

    /// <summary>キャラ名ラベル</summary>
    [SerializeField] private Text m_CardNameLbl;

    /// <summary>レベルラベル</summary>
    [SerializeField] private Text m_LevelLbl;

    /// <summary>
    /// Hidden by SetStatusLimitBreak at each init.
    /// </summary>
    [SerializeField] private GameObject m_UpLevelObj;

    [SerializeField] private Text m_UpLevelLbl;

    /// <summary>限界突破カウントラベル</summary>
    [SerializeField] private Text m_LimitBreakCountLbl;

    /// <summary>最大限界突破カウントラベル</summary>
    [SerializeField] private Text m_MaxLimitBreakCountLbl;

    /// <summary>タイプアイコン</summary>
    [SerializeField] private Image m_TypeIcon;

    /// <summary>ＨＰラベル</summary>
    [SerializeField] private Text m_HpLbl;

    /// <summary>ATKラベル</summary>
    [SerializeField] private Text m_AtackLbl;

    /// <summary>DEFラベル</summary>
    [SerializeField] private Text m_DeffenceLbl;

    /// <summary>SPDラベル</summary>
    [SerializeField] private Text m_SpeedLbl;

    /// <summary>スキル名ラベル</summary>
    [SerializeField] private Text m_SkillNameLbl;

    /// <summary>スキル概要ラベル</summary>
    [SerializeField] private Text m_SkillContentLbl;

    /// <summary>
    /// Receives the card's special skill text, and only when that text is non-empty.
    /// </summary>
    [SerializeField] private Text m_SpecialSkillContentLbl;

    /// <summary>
    /// The block that SetSkillContentPosition moves, starting each time from
    /// DefaultSkillContentPosition.
    /// </summary>
    [SerializeField] private GameObject m_SkillContentObj;

    /// <summary>
    /// Active only when the card has non-empty special skill text.
    /// </summary>
    [SerializeField] private GameObject m_SpecialSkillObj;

    /// <summary>１枚時の表示ボタングループ</summary>
    [SerializeField] private GameObject m_SingleBtnGroup;

    /// <summary>複数枚時の表示ボタングループ</summary>
    [SerializeField] private GameObject m_MultiBtnGroup;

    /// <summary>New アイコン</summary>
    [SerializeField] private GameObject m_NewIcon;

    /// <summary>限界突破段階ラベル</summary>
    [SerializeField] private Text m_ResultLimitBreakLbl;

    /// <summary>
    /// Shown only for obtain type 2, together with the limit break label.
    /// </summary>
    [SerializeField] private GameObject m_LimitBreakObj;

    /// <summary>
    /// カード枚数名ラベル
    /// </summary>
    [SerializeField] private Text m_CardCountLbl;

    /// <summary>
    /// 変換アイテム
    /// </summary>
    [SerializeField] private GameObject m_ConvertItemObj;

    /// <summary>変換アイテム名ラベル</summary>
    [SerializeField] private Text m_ConvertItemNameLbl;

    /// <summary>変換アイテム増加数ラベル</summary>
    [SerializeField] private Text m_ConvertItemCountPlusLbl;

    /// <summary>
    /// 変換アイテムアイコン
    /// </summary>
    [SerializeField] private Image m_ConvertIcon;

    /// <summary>変換アイコンスプライト</summary>
    private Sprite m_ConvertSprite = null;

    /// <summary>変換アイテムテクスチャリクエスト番号</summary>
    private ulong m_ConvertResID = 0;
    #endregion Serialize variables

    #region const variables
    /// <summary>タイプアイコン名フォーマット</summary>
    private const string CARD_TYPE_ICON_FORMAT = "com_icon_attribute_{0}";

    /// <summary>変換アイテム増加数表記用</summary>
    private const string ITEM_COUNT_PLUS_FORMAT = "+{0}";

    /// <summary>レベル表記用</summary>
    private const string LEVEL_FORMAT = "{0}/<size=26>{1}</size>";

    /// <summary>レベルUP用</summary>
    private const string LEVEL_UP_FORMAT = " <color=#ff3c3cff><size=20>(+{0})</size></color>";

    /// <summary>スキル概要がはみ出す時の位置調整量</summary>
    private const int SKILL_OFFSET_OVERFLOW = 24;

    /// <summary>スキル概要が収まる時の位置調整量</summary>
    private const int SKILL_OFFSET_FIT = 34;
    #endregion const variables

    #region Field variable
    /// <summary>画像格納用アトラス</summary>
    [SerializeField] private UnityUIAtlas m_CommonUIAtlas;

    /// <summary>カード画像格納</summary>
    [SerializeField] private CardInfo m_CardInfo;
    #endregion

    #region Public method

    /// <summary>
    /// 結果テキスト表示
    /// </summary>
    /// <param name="a_ChgRes">カードデータ</param>
    /// <param name="a_StatusType">結果表示の種類</param>
    /// <param name="a_CellCount">レベルUP数</param>
    /// <param name="a_CardCount">枚数</param>
    /// <param name="a_CallBack">コールバック</param>
    public void Init(CardData3 a_ChgRes, GachaResult.ResultState a_StatusType, int a_CellCount = 0, int a_CardCount = 0, System.Action a_CallBack = null)
    {
        // The work runs as a coroutine on this component and spreads over later frames, so the
        // callback, not this method's return, marks the point where the panel is complete.
        StartCoroutine(InitCoroutine(a_ChgRes, a_StatusType, a_CellCount, a_CardCount, a_CallBack));
    }

    /// <summary>
    /// Starts the same coroutine with the same arguments as Init.
    /// </summary>
    public void StartShowResultA(CardData3 a_ChgRes, GachaResult.ResultState a_StatusType, int a_CellCount = 0, int a_CardCount = 0, System.Action a_CallBack = null)
    {
        StartCoroutine(InitCoroutine(a_ChgRes, a_StatusType, a_CellCount, a_CardCount, a_CallBack));
    }

    /// <summary>
    /// Starts the same coroutine with the same arguments as Init.
    /// </summary>
    public void StartShowResultB(CardData3 a_ChgRes, GachaResult.ResultState a_StatusType, int a_CellCount = 0, int a_CardCount = 0, System.Action a_CallBack = null)
    {
        StartCoroutine(InitCoroutine(a_ChgRes, a_StatusType, a_CellCount, a_CardCount, a_CallBack));
    }

    /// <summary>
    /// リソースリリース
    /// </summary>
    public void ResourceRelease()
    {
        // Checks the sprite rather than the ID, so the release happens only after a convert-item
        // load handed back a non-null sprite.
        if (m_ConvertSprite != null)
        {
            SpriteLoader.ReleaseResource(m_ConvertResID);
        }
    }


    /// <summary>
    /// Performs the same guarded release of the convert icon resource as ResourceRelease, as do the
    /// other lettered variants below.
    /// </summary>
    public void ReleaseCachedIconA()
    {
        if (m_ConvertSprite != null)
        {
            SpriteLoader.ReleaseResource(m_ConvertResID);
        }
    }

    public void ReleaseCachedIconD()
    {
        if (m_ConvertSprite != null)
        {
            SpriteLoader.ReleaseResource(m_ConvertResID);
        }
    }

    public void ReleaseCachedIconC()
    {
        if (m_ConvertSprite != null)
        {
            SpriteLoader.ReleaseResource(m_ConvertResID);
        }
    }

    public void ReleaseCachedIconE()
    {
        if (m_ConvertSprite != null)
        {
            SpriteLoader.ReleaseResource(m_ConvertResID);
        }
    }

    public void ReleaseCachedIconB()
    {
        if (m_ConvertSprite != null)
        {
            SpriteLoader.ReleaseResource(m_ConvertResID);
        }
    }

    public void ReleaseCachedIconF()
    {
        if (m_ConvertSprite != null)
        {
            SpriteLoader.ReleaseResource(m_ConvertResID);
        }
    }

    public void ReleaseCachedIconG()
    {
        if (m_ConvertSprite != null)
        {
            SpriteLoader.ReleaseResource(m_ConvertResID);
        }
    }

    public void ReleaseCachedIconH()
    {
        if (m_ConvertSprite != null)
        {
            SpriteLoader.ReleaseResource(m_ConvertResID);
        }
    }
    #endregion

    #region Private method
    /// <summary>メイン結果画面処理</summary>
    private IEnumerator InitCoroutine(CardData3 a_ChgRes, GachaResult.ResultState a_StatusType, int a_CellCount = 0, int a_CardCount = 0, System.Action a_CallBack = null)
    {
        //カード情報
        var Init = m_CardInfo.InitSetCoroutine(a_ChgRes.CardId, a_ChgRes.EvolutionState);
        // Yields what InitSetCoroutine returns, so the card image setup runs before any label on
        // this panel is written.
        yield return Init;

        //演出表示の初期化
        SetStatusLimitBreak();

        //カード
        var card = MasterTable<CardMaster>.Get(a_ChgRes.CardId.ToString());

        //表示データ更新
        SetStatusDataBase(card, a_ChgRes);

        //スキル概要の位置
        SetSkillContentPosition(a_ChgRes);

        //ウィンドウの使用ボタン有り無し
        SetStatusButtonControll(a_StatusType);

        // Runs after SetStatusDataBase, so case 2 can append to the level text already written
        // there. Obtain type 1 adds the New icon, 2 adds limit break and level-up, and 3 adds the
        // converted item; any other value adds nothing beyond the common display.
        switch (a_ChgRes.ObtainType)
        {
            case 1:
                //新規演出(New)
                m_NewIcon.SetActive(true);
                break;
            // The level-up suffix is appended to the label from SetStatusDataBase. With
            // a_CellCount 3, "10/<size=26>50</size>" gains a red, smaller "(+3)" after it.
            case 2:
                //限界突破演出表示
                m_LimitBreakObj.SetActive(true);
                // LimitBreakNum fills {0} of the localized format. The owned-count label in case 3
                // uses the same text key, filled with a_CardCount instead.
                m_ResultLimitBreakLbl.text = string.Format(TextLocalizer.GetText(TextKeys.MHGOOBGJGFP, string.Empty), a_ChgRes.LimitBreakNum);

                //レベルUP表現
                m_LevelLbl.text += string.Format(LEVEL_UP_FORMAT, a_CellCount);

                break;
            case 3:
                //変換アイテム情報を取得してアイコンセット
                if (card != null)
                {
                    // Only the first entry is read, so a type-3 result needs at least one item in
                    // Items, and any further entries are ignored.
                    uint itemID = a_ChgRes.Items[0].ItemId;
                    int itemCount = a_ChgRes.Items[0].Count;

                    // Looks up the item master by the item ID as a string, the same way the card
                    // master is looked up.
                    ItemMaster item = MasterTable<ItemMaster>.Get(itemID.ToString());

                    // If the item has no master row, the name and count labels keep whatever text
                    // they held before.
                    if (item != null)
                    {
                        //取得したIDでアイテム名を取得
                        m_ConvertItemNameLbl.text = item.ItemName;
                        //+表記に変更
                        m_ConvertItemCountPlusLbl.text = string.Format(ITEM_COUNT_PLUS_FORMAT, itemCount);
                    }

                    //所有枚数
                    m_CardCountLbl.text = string.Format(TextLocalizer.GetText(TextKeys.MHGOOBGJGFP, string.Empty), a_CardCount);

                    //アイコン
                    var coroutine = SpriteLoader.LoadSpriteByToken(itemID, (ulong resID, ResourceHandle info, Sprite sprite) =>
                    {
                        // The loader reports the sprite and its resource ID through this callback,
                        // and both are stored so the release methods can free that ID later.
                        m_ConvertSprite = sprite;
                        m_ConvertResID = resID;
                    });
                    // Waiting for the nested coroutine lets the callback run before the icon is
                    // assigned. If the callback never runs, m_ConvertSprite keeps its earlier
                    // value.
                    yield return StartCoroutine(coroutine);

                    ImageExtensions.SetSprite(m_ConvertIcon, m_ConvertSprite, false);
                    // Shown only after the icon sprite has been set.
                    m_ConvertItemObj.SetActive(true);
                }

                break;
            default:
                break;
        }

        //一番最後に実行する処理
        if (a_CallBack != null)
        {
            // Invoked only after every wait above, including the icon load for type 3, so the
            // caller sees a fully filled panel.
            a_CallBack();
        }
    }

    /// <summary>演出表示の初期化</summary>
    private void SetStatusLimitBreak()
    {
        // Hides all extras so a reused panel does not keep the New icon, limit break, level-up or
        // convert item from an earlier card. The switch in InitCoroutine then enables only the one
        // it needs.
        m_LimitBreakObj.SetActive(false);
        m_ConvertItemObj.SetActive(false);
        m_UpLevelObj.SetActive(false);
        m_NewIcon.SetActive(false);

        // SetSkillContentPosition shifts relative to the current position, so without this reset
        // each init would push the block a further 24 or 34 down.
        m_SkillContentObj.transform.localPosition = DefaultSkillContentPosition;
    }

    private void SetStatusDataBase(CardMaster a_Data, CardData3 card)
    {
        // When the card has no master row, the name, type icon and skill name are not written and
        // keep their earlier text. Level, stats and skill text from the card data are still set.
        if (a_Data != null)
        {
            string cardName = string.Empty;
            cardName = a_Data.GetDisplayName();
            m_CardNameLbl.text = cardName;
        }

        // With Level 10 and MaxLevel 50 this gives "10/<size=26>50</size>", and the rich text
        // shows the max level smaller.
        m_LevelLbl.text = string.Format(LEVEL_FORMAT, card.Level, card.MaxLevel);
        // TextKeys.KLIANLNAOML is appended directly after the count, without going through
        // TextLocalizer.
        m_LimitBreakCountLbl.text = card.LimitBreakNum.ToString() + TextKeys.KLIANLNAOML;
        m_MaxLimitBreakCountLbl.text = card.MaxLimitBreakNum.ToString();

        m_HpLbl.text = card.Hp.ToString();
        m_AtackLbl.text = card.Atk.ToString();
        m_DeffenceLbl.text = card.Def.ToString();
        m_SpeedLbl.text = card.Spd.ToString();

        if (a_Data != null)
        {
            //タイプアイコン
            var cardType = FriendTypeText.GetTypeName(a_Data.ElementId);
            // The type name fills CARD_TYPE_ICON_FORMAT and is looked up in the common atlas, so a
            // type name X looks up com_icon_attribute_X.
            ImageExtensions.SetSprite(m_TypeIcon, m_CommonUIAtlas.GetSprite(string.Format(CARD_TYPE_ICON_FORMAT, cardType)), false);

            //スキル名
            m_SkillNameLbl.text = a_Data.CardSkillName;
        }

        //スキル概要
        m_SkillContentLbl.text = card.SkillInfo;
    }

    /// <summary>スキル概要の位置調整</summary>
    private void SetSkillContentPosition(CardData3 Card)
    {
        // preferredHeight below depends on the skill text set in SetStatusDataBase, so this method
        // must run after it and after the position reset.
        if (string.IsNullOrEmpty(Card.SpecialSkillInfo))
        {
            m_SpecialSkillObj.SetActive(false);
            Vector3 pos = m_SkillContentObj.transform.localPosition;
            // Starting from the default y of 30, overflowing text moves the block to 6 and fitting
            // text moves it to -4. Equal heights take the fit branch.
            if (m_SkillContentLbl.preferredHeight > m_SkillContentLbl.rectTransform.sizeDelta.y)
            {
                pos.y -= SKILL_OFFSET_OVERFLOW;
            }
            else
            {
                pos.y -= SKILL_OFFSET_FIT;
            }
            m_SkillContentObj.transform.localPosition = pos;
        }
        else
        {
            m_SpecialSkillObj.SetActive(true);
            m_SpecialSkillContentLbl.text = Card.SpecialSkillInfo;

            // With a special skill, the block drops by 24 (from 30 to 6) only when the text is
            // strictly shorter than its rect; otherwise it stays at 30.
            if (m_SkillContentLbl.preferredHeight < m_SkillContentLbl.rectTransform.sizeDelta.y)
            {
                Vector3 pos2 = m_SkillContentObj.transform.localPosition;
                pos2.y -= SKILL_OFFSET_OVERFLOW;
                m_SkillContentObj.transform.localPosition = pos2;
            }
        }
    }

    /// <summary>
    /// SingleResult shows only the single-card buttons and MultiResult only the multi-card ones.
    /// Any other state leaves both groups as they were.
    /// </summary>
    private void SetStatusButtonControll(GachaResult.ResultState m_StatusType)
    {
        switch (m_StatusType)
        {
            case GachaResult.ResultState.SingleResult:
                m_SingleBtnGroup.SetActive(true);
                m_MultiBtnGroup.SetActive(false);
                break;
            case GachaResult.ResultState.MultiResult:
                m_SingleBtnGroup.SetActive(false);
                m_MultiBtnGroup.SetActive(true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The position restored at every init; its y of 30 is the base that the skill offsets subtract
    /// from.
    /// </summary>
    private static readonly Vector3 DefaultSkillContentPosition = new Vector3(-87.0f, 30.0f, 0.0f);
    #endregion
}
