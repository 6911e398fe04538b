/*
 * Fills a skin ship card's status panel from a CardData3. Level, limit-break, stat and skill texts
 * are copied into labels. The card master found by CardId supplies the skill name and the rarity
 * used for experience. The skill block is then moved up or down, depending on whether a special
 * skill exists and whether the skill description overflows its box. UserRankSet turns cumulative
 * experience totals into progress within one level, for both the gauge and the label.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// スキン艦船カードのステータス情報表示クラス
/// </summary>
public class SkinShipCardStatusInfo : MonoBehaviour
{
    /** レベルテキスト */
    [SerializeField]
    private Text m_NowLevelLbl;

    /** 限界突破テキスト */
    [SerializeField]
    private Text m_LimitBreakLbl;

    /** 限界突破テキスト */
    [SerializeField]
    private Text m_LimitBreakMaxLbl;

    /** Expテキスト */
    [SerializeField]
    private Text m_ExpLbl;

    /** Expゲージ */
    [SerializeField]
    private TestGauge m_ExpGauge;

    /** HPテキスト */
    [SerializeField]
    private Text m_HPLbl;

    /** 攻撃テキスト */
    [SerializeField]
    private Text m_AtackLbl;

    /** 防御テキスト */
    [SerializeField]
    private Text m_DefenceLbl;

    /** 速力テキスト */
    [SerializeField]
    private Text m_SpeedLbl;

    /** スキル名 */
    [SerializeField]
    private Text m_SkillNameLbl;

    /** スキル詳細 */
    [SerializeField]
    private Text m_SkillSubscription;

    /** スキル全体 */
    [SerializeField]
    private GameObject m_SkillContent;

    /** 努力スキル全体 */
    [SerializeField]
    private GameObject m_SpecialSkillContent;

    /** 努力スキル詳細 */
    [SerializeField]
    private Text m_SpecialSkillInfoLbl;

    /** レベルテキスト */
    private const string LEVEL_LBL_FORMAT = "{0}/<size=24>{1}</size>";

    /** 限界突破テキスト */
    private const string LIMIT_BREAK_LBL_FORMAT = "{0}/";

    /** Expテキスト */
    private const string EXP_LBL_FORMAT = "{0} / {1}";

    /** ハイフンテキスト */
    private const string HYPHN_FORMAT = "-";

    /** スキル招致位置調整（1行） */
    private const int SKILL_OBJ_POS = 18;

    /** スキル招致位置調整（2行） */
    private const int SKILL_OBJ_SECOND_LINE_POS = 28;

    /** スキル位置設定 */
    private static readonly Vector3 SKILL_CONTENT_LBL_POS = new Vector3(0.0f, 15.0f, 0.0f);

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="paramData">艦船情報データ</param>
    public void Init(CardData3 paramData)
    {
        // Each Init first resets the block to y = 15, so repeated calls don't add up the offsets
        // subtracted below.
        m_SkillContent.transform.localPosition = SKILL_CONTENT_LBL_POS;

        // マスタ情報取得
        CardMaster mstCard = MasterTable<CardMaster>.Get(paramData.CardId.ToString());

        // Rich text draws the max level smaller: Level 5 of 50 gives "5/<size=24>50</size>".
        m_NowLevelLbl.text = string.Format(LEVEL_LBL_FORMAT, paramData.Level, paramData.MaxLevel);
        m_LimitBreakLbl.text = string.Format(LIMIT_BREAK_LBL_FORMAT, paramData.LimitBreakNum);
        // The current limit-break count goes into one label as, for example, "3/", and the maximum
        // goes into a separate label.
        m_LimitBreakMaxLbl.text = paramData.MaxLimitBreakNum.ToString();

        // If there is no master entry, the Exp label, the gauge and the skill name keep whatever
        // they showed before.
        if (mstCard != null)
        {
            // Exp設定
            UserRankSet(paramData, mstCard);

            m_SkillNameLbl.text = mstCard.CardSkillName;
        }

        m_HPLbl.text = paramData.Hp.ToString();
        m_AtackLbl.text = paramData.Atk.ToString();
        m_DefenceLbl.text = paramData.Def.ToString();
        m_SpeedLbl.text = paramData.Spd.ToString();
        m_SkillSubscription.text = paramData.SkillInfo;

        // 努力スキルが空の場合
        if (string.IsNullOrEmpty(paramData.SpecialSkillInfo))
        {
            // スキルの努力枠を非表示
            m_SpecialSkillContent.SetActive(false);

            // スキルの一行目があふれているか
            Vector3 adjustSkillContentPos = m_SkillContent.transform.localPosition;
            // Overflow means the preferred text height is greater than the box height. Starting
            // from y = 15, an overflowing description ends at 15 - 18 = -3, and any other case
            // ends at 15 - 28 = -13. Equal heights count as not overflowing.
            if (m_SkillSubscription.preferredHeight > m_SkillSubscription.rectTransform.sizeDelta.y)
            {
                adjustSkillContentPos.y -= SKILL_OBJ_POS;
            }
            else
            {
                adjustSkillContentPos.y -= SKILL_OBJ_SECOND_LINE_POS;
            }
            m_SkillContent.transform.localPosition = adjustSkillContentPos;
        }
        else
        {
            // スキルの努力枠を表示
            m_SpecialSkillContent.SetActive(true);
            m_SpecialSkillInfoLbl.text = paramData.SpecialSkillInfo;

            // スキルの一行目があふれていない
            if (m_SkillSubscription.preferredHeight < m_SkillSubscription.rectTransform.sizeDelta.y)
            {
                // In this branch the block moves only when the description is strictly shorter
                // than its box, from 15 to -3. An equal or taller description leaves it at 15.
                Vector3 adjustSkillContentPos = m_SkillContent.transform.localPosition;
                adjustSkillContentPos.y -= SKILL_OBJ_POS;
                m_SkillContent.transform.localPosition = adjustSkillContentPos;
            }
        }
    }

    /// <summary>
    /// 艦船Exp設定
    /// </summary>
    /// <param name="paramData">艦船情報</param>
    /// <param name="mstCard">艦船カードマスタ</param>
    private void UserRankSet(CardData3 paramData, CardMaster mstCard)
    {
        // UserSession.GetTotalExp gives cumulative totals per level and rarity, so progress is
        // measured from a level boundary.
        string userRankLbl = string.Empty;

        // 艦船を現在のレベルで使用するのに必要なExp
        uint userRankTotalExp = UserSession.GetTotalExp((uint)paramData.Level, (uint)mstCard.CardRare);

        // All values are unsigned, so the subtractions assume Exp is at least the lower total; a
        // smaller Exp wraps instead of going negative. At max level the range is total(L-1) to
        // total(L), and the label shows a hyphen as the target. Below max level the range is
        // total(L) to total(L+1).
        uint beforeLvUserRankTotalExp = 0;
        uint targetExp = 0;
        // Example: totals of 1000 for level L and 1500 for L+1, with Exp 1200, give currentExp 200
        // and targetExp 500, shown as "200 / 500". The "#,0" format adds group separators, as in
        // 1,200.
        uint currentExp = 0;

        // 最大レベルなら必要Expはハイフン表示
        if (paramData.Level == paramData.MaxLevel)
        {
            // 前のレベルの値を使用
            beforeLvUserRankTotalExp = UserSession.GetTotalExp((uint)(paramData.Level - 1), (uint)mstCard.CardRare);

            // 以前のレベルで必要なexpの差分
            targetExp = userRankTotalExp - beforeLvUserRankTotalExp;

            // 以前のlvで必要なexpをゲット済みのexpから引く
            currentExp = (uint)paramData.Exp - beforeLvUserRankTotalExp;

            // exp表示
            userRankLbl = string.Format(EXP_LBL_FORMAT, currentExp.ToString("#,0"), HYPHN_FORMAT);
        }
        else
        {
            // 次のレベルの値を使用
            beforeLvUserRankTotalExp = UserSession.GetTotalExp((uint)(paramData.Level + 1), (uint)mstCard.CardRare);

            // 次のレベルで必要なexp
            targetExp = beforeLvUserRankTotalExp - userRankTotalExp;

            // 次のレベルで必要なexpをゲット済みのexpから引く
            currentExp = (uint)paramData.Exp - userRankTotalExp;

            // exp表示
            userRankLbl = string.Format(EXP_LBL_FORMAT, currentExp.ToString("#,0"), targetExp.ToString("#,0"));
        }

        // ゲージ設定
        m_ExpGauge.Init(currentExp, targetExp);

        // exp表示
        m_ExpLbl.text = userRankLbl;
    }
}
