/*
 * Shows a card's detail popup. Open starts a coroutine that builds a CardInfo from a prefab, waits
 * for it to load the card, and attaches it under a root. It then fills the name and skill labels
 * from the CardMaster entry for that card ID and moves the normal-skill block down by an amount
 * that depends on whether special-skill text was given and whether the skill description overflows
 * its label. Last, it sets the screen fade flag, activates the popup and opens it with ClosePopup
 * as the close handler, which clears that flag again.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ガシャ排出詳細ポップアップ画面
/// </summary>
public class PopupGachaDisChargeDetail : PopupBase
{
    [SerializeField]
    private Text m_CardSubNameLbl;

    [SerializeField]
    private Text m_CardNameLbl;

    [SerializeField]
    private Text m_SkillNameLbl;

    [SerializeField]
    private Text m_SkillContentLbl;

    [SerializeField]
    private Text m_SpecialSkillContentLbl;

    [SerializeField]
    private GameObject m_SkillObj;

    [SerializeField]
    private GameObject m_NormalSkillObj;

    [SerializeField]
    private GameObject m_SpecialSkillObj;

    [SerializeField]
    private Transform m_CardInfoRoot;

    [SerializeField]
    private CardInfo m_CardInfoPrefabObj;

    private CardInfo m_CardInfoObj;

    /// <summary>
    /// Wraps the nickname in square brackets, so "X" is shown as "[X]".
    /// </summary>
    private const string m_SubName_Format = "[{0}]";

    private const float Normal_Special_Insert = 20.0f;
    private const float Normal_Insert = 40.0f;

    public void Open(string title, uint cardID, string skillText, string specialSkillText)
    {
        // Nothing is shown until the coroutine's card initialization has finished.
        StartCoroutine(Popup_AttakSmaterial(title, cardID, skillText, specialSkillText));
    }

    #region コルーチン

    /// <summary>
    /// 詳細ポップアップの表示コルーチン
    /// </summary>
    /// <param name="title">ポップアップのタイトル</param>
    /// <param name="cardID">カードID</param>
    /// <param name="skillText">スキルの説明文</param>
    /// <param name="specialSkillText">特別スキルの説明文</param>
    /// <returns></returns>
    private IEnumerator Popup_AttakSmaterial(string title, uint cardID, string skillText, string specialSkillText)
    {
        // カード情報を生成する
        var info = Instantiate(m_CardInfoPrefabObj);

        // カードの情報をセットする
        yield return info.InitSetCoroutine(cardID, 0);

        info.transform.localPosition = Vector3.zero;
        // localPosition is zeroed while the object has no parent, and SetParent with false keeps
        // local values, so the card ends up at the root's origin.
        info.transform.SetParent(m_CardInfoRoot, false);

        m_CardInfoObj = info;

        // カードマスタを取得して表示を設定する
        var cardMaster = MasterTable<CardMaster>.Get(cardID.ToString());

        // If no master entry exists, the labels keep their earlier text and skillText is not
        // applied.
        if (cardMaster != null)
        {
            if (!string.IsNullOrEmpty(cardMaster.CardNickname))
            {
                m_CardSubNameLbl.text = string.Format(m_SubName_Format, cardMaster.CardNickname);
            }
            else
            {
                m_CardSubNameLbl.text = string.Empty;
            }

            // カード名
            m_CardNameLbl.text = cardMaster.CardName;

            // スキル
            m_SkillNameLbl.text = cardMaster.CardSkillName;         // スキル名
            m_SkillContentLbl.text = skillText;                               // スキルの説明
        }

        // 特別スキルの有無
        if (string.IsNullOrEmpty(specialSkillText))
        {
            m_SpecialSkillObj.SetActive(false);

            // 位置調整
            var pos = m_NormalSkillObj.transform.localPosition;

            // The label overflows when its preferred height is greater than its rect height. For
            // example, a block at y 0 moves to -20 when the text overflows and to -40 when it
            // fits.
            if (m_SkillContentLbl.preferredHeight > m_SkillContentLbl.rectTransform.sizeDelta.y)
            {
                pos.y -= Normal_Special_Insert;
            }
            else
            {
                pos.y -= Normal_Insert;
            }

            m_NormalSkillObj.transform.localPosition = pos;
        }
        else
        {
            m_SpecialSkillContentLbl.text = specialSkillText;     // スキル2

            // 念の為位置調整
            if (m_SkillContentLbl.preferredHeight < m_SkillContentLbl.rectTransform.sizeDelta.y)
            {
                var pos = m_NormalSkillObj.transform.localPosition;
                pos.y -= Normal_Special_Insert;
                m_NormalSkillObj.transform.localPosition = pos;
            }
        }

        // The flag stays true while the popup is open, and ClosePopup sets it back to false.
        ScreenManager.FadeEnabled = true;

        // 表示状態へ
        gameObject.SetActive(true);

        // Hands ClosePopup to the base Open overload as the callback for closing.
        Open(title, ClosePopup);
    }

    #endregion

    public void ClosePopup()
    {
        // フラグを書き戻してポップアップを閉じる
        ScreenManager.FadeEnabled = false;
        SoundManager.PlaySE(6u, false);
        Close();
    }
}
