/*
 * Fills one row of the PvP opponent list from a BattleOpponent: localized labels, the opponent's
 * name, level and total power, a card thumbnail and the button index. When the opponent's
 * BattleState is a win or a loss, it shows the matching result icon and disables the row's Button.
 * It also fades the texts and separator to half alpha, shifts the rank texts left and resizes the
 * separator.
 */
using UnityEngine;
using UnityEngine.UI;

public class PvPListItem : MonoBehaviour
{
    private const string TEXT_KEY_TOTALPOWER = "status_total_power";
    private const string TEXT_KEY_RANK = "status_rank";
    private const string TEXT_KEY_TOTALPOWER_FORMAT = "result_reward_cammaformat";

    // 倒されたユーザー用調整
    private const float fAlredyAlpha = 0.5f;            // アルファ値変更
    private const float fAlredyImgSlidePosX = -111.6f;          // 画像の幅分矢印をスライド座標移動
    private const float fAlredySeparaterWitdth = 357.3f;		// 仕切り線をスライド座標移動
    
    /// <summary>
    /// The integer values must match BattleState, because BattleState is cast straight to this
    /// enum: 0 is None, 1 is a win and 2 is a loss.
    /// </summary>
    private enum ResultKind : int
    {
        None,
        eWin,
        eLose
    }
    
    /// <summary>
    /// Indexed by the ResultKind value, so its order must follow the enum; index 0 is empty because
    /// None never shows an icon.
    /// </summary>
    private static readonly string[] IssuLabelImageName = new string[] {
        string.Empty,
        "pvp_icon_victory",
        "pvp_icon_lose"
    };    
    
    [HeaderAttribute("--アトラス")]
    [SerializeField]
    private UnityUIAtlas m_Atlas;

    [HeaderAttribute("--アイコン")]
    [SerializeField]
    private BattleCardThum m_Card;

    [HeaderAttribute("--アイコントランス")]
    [SerializeField]
    private Transform m_CardParent;

    [HeaderAttribute("--ユーザー名")]
    [SerializeField]
    private Text m_TxtUserName;

    [HeaderAttribute("--Rank")]
    [SerializeField]
    private Text m_TxtRank;

    [HeaderAttribute("--Rank数値")]
    [SerializeField]
    private Text m_TxtRankPoint;

    [HeaderAttribute("--総合力テキスト")]
    [SerializeField]
    private Text m_TxtTotal;

    [HeaderAttribute("--総合力数値")]
    [SerializeField]
    private Text m_TxtTotalPoint;

    [HeaderAttribute("--勝ち負け")]
    [SerializeField]
    private Image m_ImgResult;

    [HeaderAttribute("仕切り線")]
    [SerializeField]
    private Image m_Ceparator;

    

    [HeaderAttribute("ボタン")]
    [SerializeField]
    private MenuButtonContents m_Button;
    
    /// <summary>
    /// 数値をセットしてリストの描画
    /// </summary>
    /// <param name="_pvpEnemyData">対戦相手のデータ</param>
    public void Init(BattleOpponent _pvpEnemyData, Sprite _card, int num)
    {
        m_Button.buttonNum = num;
        m_TxtTotal.text = TextLocalizer.GetText(TEXT_KEY_TOTALPOWER, string.Empty);
        m_TxtUserName.text = _pvpEnemyData.EnemyName;
        m_TxtRank.text = TextLocalizer.GetText(TEXT_KEY_RANK, string.Empty);
        m_TxtRankPoint.text = _pvpEnemyData.EnemyLevel.ToString();
        // The localized text is used as a format string, with the deck's TotalPower as its only
        // argument.
        m_TxtTotalPoint.text = string.Format(TextLocalizer.GetText(TEXT_KEY_TOTALPOWER_FORMAT, string.Empty), _pvpEnemyData.Deck.TotalPower);

        // Each call clones a new thumbnail from m_Card under m_CardParent.
        var card = GameObject.Instantiate<BattleCardThum>(m_Card);
        NumberFormatter.SetParentAndAjust(m_CardParent, card.transform);
        // Only the first card id is used, both for the rarity lookup and for the thumbnail; an
        // empty CardIds list would throw here.
        card.Init(_card, true, UserSession.GetCardRare(_pvpEnemyData.Deck.CardIds[0]), _pvpEnemyData.Deck.CardIds[0], 0);
        switch((ResultKind)_pvpEnemyData.BattleState)
        {
            case ResultKind.eWin:
            case ResultKind.eLose:
                {
                    // Only BattleState values 1 or 2 reach this line, so the index always points
                    // at a real sprite name.
                    m_ImgResult.sprite = m_Atlas.GetSprite(IssuLabelImageName[(int)_pvpEnemyData.BattleState]);
                    m_ImgResult.gameObject.SetActive(true);

                    // Requires a Button component on this same GameObject.
                    this.gameObject.GetComponent<Button>().enabled = false;
                    
                    // Keeps each colour's RGB and replaces only its alpha with 0.5.
                    m_TxtUserName.color = new Color(m_TxtUserName.color.r, m_TxtUserName.color.g, m_TxtUserName.color.b, fAlredyAlpha);
                    m_TxtRank.color = new Color(m_TxtRank.color.r, m_TxtRank.color.g, m_TxtRank.color.b, fAlredyAlpha);
                    m_TxtRankPoint.color = new Color(m_TxtRankPoint.color.r, m_TxtRankPoint.color.g, m_TxtRankPoint.color.b, fAlredyAlpha);
                    m_TxtTotal.color = new Color(m_TxtTotal.color.r, m_TxtTotal.color.g, m_TxtTotal.color.b, fAlredyAlpha);
                    m_TxtTotalPoint.color = new Color(m_TxtTotalPoint.color.r, m_TxtTotalPoint.color.g, m_TxtTotalPoint.color.b, fAlredyAlpha);

                    m_Ceparator.color = new Color(m_Ceparator.color.r, m_Ceparator.color.g, m_Ceparator.color.b, fAlredyAlpha);

                    // The shift is relative to the current x, so 200 becomes 88.4, and calling it
                    // again on the same row would move the text again.
                    m_TxtRank.transform.localPosition = new Vector3(m_TxtRank.transform.localPosition.x + fAlredyImgSlidePosX, m_TxtRank.transform.localPosition.y, m_TxtRank.transform.localPosition.z);
                    m_TxtRankPoint.transform.localPosition = new Vector3(m_TxtRankPoint.transform.localPosition.x + fAlredyImgSlidePosX, m_TxtRankPoint.transform.localPosition.y, m_TxtRankPoint.transform.localPosition.z);

                    var ajust = m_Ceparator.GetComponent<RectTransform>();
                    // The width is set absolutely to 357.3, while the height is kept.
                    ajust.sizeDelta = new Vector2(fAlredySeparaterWitdth, ajust.sizeDelta.y);
                }
                break;
            // Any other state, including None, only hides the icon and leaves the button, colours
            // and layout untouched.
            default:
                { 
                    // 勝ち負けは非表示
                    m_ImgResult.gameObject.SetActive(false);
                }
                break;
        }
    }
}
