/*
 * Displays one present-box entry and reports a receive click. Set fills the message, date, present
 * id and click callback from a PresentBoxListItemData, and creates a RewardItem icon copy on its
 * first call only. It then starts a coroutine that waits for the data's sprite before initialising
 * the icon and the name text. Start wires the receive button to OnReceive, which passes the stored
 * id to the callback saved by the latest Set.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// プレゼントボックスリストアイテム
/// </summary>
public class PresentBoxListItem : MonoBehaviour {

    //============================================================
    // const

    /// <summary>名前</summary>
    private const string TEXT_NAME_FORMAT = "menu_prebox_name";
    /// <summary>受け取り</summary>
    private const string TEXT_BTN = "menu_prebox_btn_recieve";

    //************************************************************
    // Serialize

    [Header("--プレゼントアイコン")]
    [SerializeField] private RewardItem m_RewardItem;

    /// <summary>
    /// Only anchorMin, anchorMax and localPosition are read from this rect, to place the icon copy.
    /// </summary>
    [Header("--プレゼントアイコン座標")]
    [SerializeField] private RectTransform m_PresentIconTrns;

    [Header("--プレゼント名")]
    [SerializeField] private Text m_TxtName;

    [Header("--報酬内容")]
    [SerializeField] private Text m_TxtMessage;

    [Header("--日時")]
    [SerializeField] private Text m_TxtDate;

    [Header("--受け取りボタン")]
    [SerializeField] private Button m_ButtonRecieve;

    [Header("--ボタンテキスト")]
    [SerializeField] private Text m_ButtonText;

    //============================================================
    // val

    /// <summary>ID</summary>
    private uint m_PresentId;

    /// <summary>アイコン</summary>
    private RewardItem m_PresentIcon;

    /// <summary>ボタンアクション</summary>
    private Action<uint> m_BtnAction = null;

    /// <summary>アイコン設定コルーチン</summary>
    private Coroutine m_IconCoroutine = null;

    //============================================================
    // MonoBehaviour methods

    //============================================================
    // プレゼント

    private void Start()
    {
        // The listener is added once here rather than in Set, so repeated Set calls only swap
        // m_BtnAction and m_PresentId and never stack listeners.
        m_ButtonRecieve.onClick.AddListener(OnReceive);
    }

    /// <summary>
    /// 設定
    /// </summary>
    /// <param name="data"></param>
    public void Set(PresentBoxListItemData data, PresentBoxList.ListMode eListMode)
    {
        // The icon is instantiated only on the first Set; later calls keep and reinitialise the
        // same copy.
        if (m_PresentIcon == null)
        {
            m_PresentIcon = Instantiate(m_RewardItem);
            NumberFormatter.AddChild(gameObject, m_PresentIcon.gameObject);

            RectTransform TrnsRecticon = m_PresentIcon.GetComponent<RectTransform>();
            TrnsRecticon.anchorMin = m_PresentIconTrns.anchorMin;
            TrnsRecticon.anchorMax = m_PresentIconTrns.anchorMax;
            TrnsRecticon.anchoredPosition = m_PresentIconTrns.localPosition;

            m_PresentIcon.gameObject.SetActive(false);
        }

        //データ設定
        m_TxtMessage.text = data.txtMassage;
        m_TxtDate.text    = data.txtDate;

        //プレゼントIDの設定
        m_PresentId = data.presetnId;

        //ボタンのアクションを設定
        m_BtnAction = data.btnAction;

        //ページが受け取りモードなら、受け取りボタンを表示
        m_ButtonRecieve.gameObject.SetActive(eListMode == PresentBoxList.ListMode.eLook);

        //受け取りテキスト
        m_ButtonText.text = TextLocalizer.GetText(TEXT_BTN, string.Empty);

        //アイコン設定
        if (m_IconCoroutine != null)
            StopCoroutine(m_IconCoroutine);
        // Stopping the earlier coroutine first means a slow sprite from older data can never
        // overwrite the icon and name set for newer data.
        m_IconCoroutine = StartCoroutine(SetRewardIcon(data));
    }

    /// <summary>
    /// アイコン設定
    /// </summary>
    /// <returns></returns>
    IEnumerator SetRewardIcon(PresentBoxListItemData data)
    {
        //表示されるまで待つ
        while (data.sprIcon == null)
            yield return null;

        // Runs only after the sprite is non-null; until then the coroutine polls every frame, and
        // if Set is called again the earlier coroutine is stopped before a new one starts.
        m_PresentIcon.Init(data.sprIcon, 0, data.ePresentType, data.presetnId);
        // The localized format gets the name as {0} and the count as {1}; with a format "{0}
        // x{1}", name "Gem" and count "5" give "Gem x5".
        m_TxtName.text = string.Format(TextLocalizer.GetText(TEXT_NAME_FORMAT, string.Empty), data.txtName, data.txtCount);

        // Never hidden in this file, so after a second Set the previous name stays visible until
        // the new sprite arrives.
        m_TxtName.gameObject.SetActive(true);
    }

    /// <summary>
    /// 受け取り対象として設定
    /// </summary>
    private void OnReceive()
    {
        // Sends the id saved by the most recent Set, not a value captured when the listener was
        // added.
        m_BtnAction(m_PresentId);
    }
}
