/*
 * Fills a battle participant's info panel. It shows the name, the localized labels for rank and
 * total power, data.Level as the rank value, and the deck's total power. The frame sprite is
 * replaced only for the player side; the enemy side keeps the sprite set on the prefab's Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class PvPInfoWindow : MonoBehaviour
{
    //-----------------------------
    private const string TEXT_KEY_RANK = "status_rank";

    private const string TEXT_KEY_TOTALPOWER = "status_total_power";

    /// <summary>
    /// Localized format string filled through string.Format, with Deck.TotalPower as its first
    /// argument.
    /// </summary>
    private const string TEXT_KEY_CAMMA_FORMAT = "result_reward_cammaformat";

    private const string FrameName = "com_list_base";

    //-----------------------------
    [SerializeField]
    private UnityUIAtlas m_Atlas = null;

    [SerializeField]
    private Image m_Frame = null;

    [SerializeField]
    private Text m_TextUserName = null;

    [SerializeField]
    private Text m_TextRank = null;

    [SerializeField]
    private Text m_TextRankPoint = null;

    [SerializeField]
    private Text m_TextTotalPower = null;

    [SerializeField]
    private Text m_TextTotalPowerPoint = null;

    //-------------------------------
    public void Init(BattleParticipant data, MenuPvPBattleConfirm.PlayerSide playerEnemye)
    {
        //フレーム画像
        if (playerEnemye == MenuPvPBattleConfirm.PlayerSide.Player)
        {
            // Only the player side gets this frame sprite.
            m_Frame.sprite = m_Atlas.GetSprite(FrameName);
        }

        //名前
        m_TextUserName.text = data.Name;

        //ランキング
        m_TextRank.text = TextLocalizer.GetText(TEXT_KEY_RANK);

        //ランキングポイント
        m_TextRankPoint.text = data.Level.ToString();

        //総合力
        m_TextTotalPower.text = TextLocalizer.GetText(TEXT_KEY_TOTALPOWER);

        //総合力ポイント
        m_TextTotalPowerPoint.text = string.Format(TextLocalizer.GetText(TEXT_KEY_CAMMA_FORMAT), data.Deck.TotalPower);
    }
}
