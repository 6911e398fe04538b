/*
 * Fills one selectable helper entry with the helper's card name, user name, total power, card
 * level, bonus point text, an optional friend-rank badge, a card thumbnail and an item icon. Init
 * populates the entry and can be called again to reuse it. It starts a coroutine that loads the
 * item icon, and OnSpriteCallBack keeps the loaded resource key so OnDestroy or the next load can
 * release it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class HelpSelectItem : MonoBehaviour
{
    private const string TEXT_ID_LV = "status_lvl2";
    private const string TEXT_ID_TOTALPOWER = "raid_help_select_totalpowar";
    private const string TEXT_ID_PLUS = "battlemenu_helpselect_plus";

    [SerializeField]
    private Text m_CharaName;
    [SerializeField]
    private Text m_UserName;
    [SerializeField]
    private Text m_TotalPowerTitle;
    [SerializeField]
    private Text m_TotalPower;
    [SerializeField]
    private Text m_CardLvTitle;
    [SerializeField]
    private Text m_CardLv;
    [SerializeField]
    private Text m_Point;

    /// <summary>カードサムネイル親</summary>
    [SerializeField]
    private Transform m_CardThumParent;
    /// <summary>カードサムネイル</summary>
    [SerializeField]
    private BattleCardThum m_CardThumPref;
    /// <summary>画像のアトラス</summary>
    [SerializeField]
    private UnityUIAtlas m_Atlas;
    /// <summary>フレンド判定オブジェクト</summary>
    [SerializeField]
    private GameObject m_FriendObj;
    /// <summary>フレンドランク用画像</summary>
    [SerializeField]
    private Image m_FriendRankImg;

    [SerializeField]
    private Image m_ItemIconImg;

    [SerializeField]
    private MenuButtonContents m_button;

    private BattleCardThum m_CardThum;

    /// <summary>
    /// Key of the icon resource currently held; 0 means none is held.
    /// </summary>
    private ulong m_ResourceKey;

    // --------------------------------------------------
    // 初期化
    // --------------------------------------------------
    public void Init(int _num, FriendUser _help, Sprite image, System.Action longClickCallback = null, System.Action<int> itemTapCallback = null)
    {
        // The entry index goes to the button and is also passed to the thumbnail so tap callbacks
        // can identify this row.
        m_button.buttonNum = _num;

        CardMaster charaData = MasterTable<CardMaster>.Find(_help.CardMasterId.ToString());

        m_UserName.text = _help.UserName;

        // The name is cleared first so an unknown card id shows a blank name rather than the
        // previous entry's.
        m_CharaName.text = string.Empty;
        if (charaData != null)
        {
            m_CharaName.text = charaData.CardName;
        }

        m_TotalPowerTitle.text = TextLocalizer.GetText(TEXT_ID_TOTALPOWER, string.Empty);
        m_TotalPower.text = NumberFormatter.FormatNumber(_help.TotalPower);
        // Lv
        m_CardLvTitle.text = TextLocalizer.GetText(TEXT_ID_LV, string.Empty);
        m_CardLv.text = _help.CardLevel.ToString();

        ItemMaster charaRes = MasterTable<ItemMaster>.Find(_help.ItemId.ToString());
        // The localized format string receives the item's PlusValue and then the helper's
        // HelpPoint as its arguments.
        m_Point.text = string.Format(TextLocalizer.GetText(TEXT_ID_PLUS, string.Empty), charaRes.PlusValue, _help.HelpPoint);

        // A nonzero FriendType shows the badge. If the mapped sprite name is empty, the badge
        // stays visible with its previous sprite.
        if (_help.FriendType != 0u)
        {
            m_FriendObj.SetActive(true);
            string rankS = FriendTypeText.GetSpriteName((GameConfig.FollowStatus)(int)_help.FriendType);
            if (!string.IsNullOrEmpty(rankS) == true)
            {
                m_FriendRankImg.sprite = m_Atlas.GetSprite(rankS);
            }
        }
        else
        {
            m_FriendObj.SetActive(false);
        }

        StartCoroutine(SpriteLoader.LoadSpriteByToken(charaRes.IconId, new System.Action<ulong, ResourceHandle, Sprite>(OnSpriteCallBack)));


        // カードサムネイル生成・情報初期化
        if (m_CardThum == null)
        {
            m_CardThum = Instantiate(m_CardThumPref);
            NumberFormatter.ChangeParent(m_CardThumParent, m_CardThum.gameObject.transform);
        }

        // The detail callback opens the card with a helpTransition flag and MenuStageBattleSelect
        // as the scene to return to.
        m_CardThum.Init(image, false, UserSession.GetCardInfo(_help.CardMasterId), _help.CardMasterId, _help.UserId, 0, (uint cardId, uint userId) =>
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("helpTransition", 1);

            UserSession.OpenCardDetail(cardId, userId, SceneId.MenuStageBattleSelect, dic, longClickCallback);
        }, 2, _num, itemTapCallback);
    }

    void OnSpriteCallBack(ulong key, ResourceHandle type, Sprite sprite)
    {
        // The old icon is released only when a different key arrives, so reloading the same key
        // keeps it held.
        if (m_ResourceKey != 0 && m_ResourceKey != key)
        {
            SpriteLoader.ReleaseResource(m_ResourceKey);
        }
        m_ResourceKey = key;
        ImageExtensions.SetSprite(m_ItemIconImg, sprite, false);
    }

    void OnDestroy()
    {
        if (m_ResourceKey != 0)
        {
            SpriteLoader.ReleaseResource(m_ResourceKey);
        }
    }
}
