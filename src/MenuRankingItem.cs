/*
 * Fills one row of a ranking list from a ranking entry: name, level, points, a rank badge, row
 * colors and a card thumbnail. Init can run more than once on the same row, and each run replaces
 * the earlier thumbnail. Keys returned by each thumbnail load are collected in m_uKeyList and
 * released together when the object is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ランキングアイテム.
/// </summary>
public class MenuRankingItem : MonoBehaviour
{
	#region 定数.

	/// <summary>ユーザーのベース色.</summary>
	private static readonly string BASE_MY_COLOR = "#f0e6ffff";
	/// <summary>他人のベース色.</summary>
	private static readonly string BASE_OTHER_COLOR = "#ffe5bfff";
	/// <summary>自分のの矢印(左・右).</summary>
	private static readonly string ARROW_MY_COLOR = "#ae78ffff";
	/// <summary>デフォルト色.</summary>
	private static readonly string DEFAULT_COLOR = "#ffffffff";

    /// <summary>このランク以上の人はランキングの数字が表示されない.</summary>
    private static readonly int DISP_IMAGE_RANK = 3;

    /// <summary>表示する素材の名前.</summary>
    private static readonly string DISP_IMAGE_NAME = "com_icon_rank_{0}";
	/// <summary>ポイントの基本もじれつ.</summary>
	private static readonly string POINT_FORMAT = "coop_point_28";
	/// <summary>ランクの基本文字列.</summary>
	private static readonly string RANK_FORMAT = "coop_rank_dot_format";
	/// <summary>ランキング.</summary>
	private static readonly string RANKING_FORMAT = "coop_ranking_title";

	#endregion.

	#region filed.

	/// <summary>順位テキスト.</summary>
	[SerializeField, Header("--順位テキスト")]
	private Text			m_RankText;
    /// <summary>順位イメージ.</summary>
    [SerializeField, Header("--順位イメージ")]
    private Image           m_RankImage;
    /// <summary>名前.</summary>
    [SerializeField, Header("--名前")]
	private Text			m_NameText;
	/// <summary>レベル.</summary>
	[SerializeField, Header("--レベル")]
	private Text			m_LvText;
	/// <summary>ポイント.</summary>
	[SerializeField, Header("--ポイント")]
	private Text			m_PointText;
	/// <summary>カードサムネ.</summary>
	[SerializeField, Header("--カードサムネ")]
	private BattleCardThum	m_Card;
	/// <summary>カードサムネ親.</summary>
	[SerializeField, Header("--カードサムネ親")]
	private GameObject		m_CardPare;
	/// <summary>順位バック(1位タグ).</summary>
	[SerializeField, Header("--ランク表示のバック")]
	private Image			m_RankBackImage;
	/// <summary>やじるし(色変えてる).</summary>
	[SerializeField, Header("--やじるし")]
	private Image			m_Arrow;
	/// <summary>素材絵のアトラス.</summary>
	[SerializeField, Header("--素材絵のアトラス")]
	private UnityUIAtlas    m_Atlas;

    /// <summary>素材リンク解除用のキー.</summary>
    private List<ulong> m_uKeyList = new List<ulong>();

    /// <summary>生成済みのカードサムネ.</summary>
    private BattleCardThum m_CreatedCard;

	#endregion.

	#region method.

    /// <summary> 破棄時. </summary>
    private void OnDestroy()
    {
        for(int ii = 0; ii < m_uKeyList.Count; ii++)
        {
            // Releases each key added by a completed thumbnail load, so loads from repeated Init
            // calls are all freed here.
            SpriteLoader.ReleaseResource(m_uKeyList[ii]);
        }
    }

    /// <summary>
    /// 初期化.
    /// </summary>
    /// <param name="data">バトルランキングのユーザーデータ.</param>
    public void Init(EventRaidRankingEntry data, bool isUser)
	{
		m_NameText.text = data.UserName;
		m_LvText.text =string.Format( TextLocalizer.GetText( RANK_FORMAT, string.Empty), data.UserLevel);
		m_PointText.text = string.Format( TextLocalizer.GetText( POINT_FORMAT, string.Empty), NumberFormatter.FormatNumber( data.Point));

        // Any rank at or below 3 shows an atlas sprite named by putting the rank into
        // DISP_IMAGE_NAME, so rank 2 gives com_icon_rank_2. Higher ranks hide the image and show
        // formatted text instead.
        if (data.Rank <= DISP_IMAGE_RANK)
        {
            m_RankText.gameObject.SetActive(false);
            m_RankImage.gameObject.SetActive(true);
            m_RankImage.sprite = m_Atlas.GetSprite(string.Format(DISP_IMAGE_NAME, data.Rank));
        }
        else
        {
            m_RankText.gameObject.SetActive(true);
            m_RankImage.gameObject.SetActive(false);
            m_RankText.text = string.Format(TextLocalizer.GetText(RANKING_FORMAT, string.Empty), NumberFormatter.FormatNumber(data.Rank));
        }

        // 配色.
        Color col = Color.white;
		// The user's row gets BASE_MY_COLOR and ARROW_MY_COLOR, and every other row gets
		// BASE_OTHER_COLOR and a white arrow.
		ColorUtility.TryParseHtmlString(isUser ? BASE_MY_COLOR : BASE_OTHER_COLOR, out col);
		m_RankBackImage.color = col;
		ColorUtility.TryParseHtmlString(isUser ? ARROW_MY_COLOR : DEFAULT_COLOR, out col);
		m_Arrow.color = col;

		// サムネ生成.
		if( m_CreatedCard != null)
		{
			// Destroying the previous clone keeps a single thumbnail per row when Init is re-run
			// on a reused item.
			Destroy( m_CreatedCard.gameObject);
		}
		// m_Card serves only as a template, and a fresh clone is placed under m_CardPare.
		BattleCardThum card = Instantiate( m_Card);
		m_CreatedCard = card;
		NumberFormatter.SetParent( m_CardPare, card.gameObject);

		// サムネ読込.
		StartCoroutine( SpriteLoader.LoadSpriteByIdCached( data.MstCardId, ( uKey, handle, thumbSprite) =>
		{
			// The load can finish after this clone was replaced or destroyed. The captured card
			// then compares equal to null under Unity's destroyed-object check, so Init is
			// skipped.
			if( card != null)
			{
				card.Init( thumbSprite, false, UserSession.GetCardSkillCount( data.MstCardId), data.MstCardId, data.UserId, 0, ( customId, userId) =>
				{
					UserSession.OpenUserCardDetail( customId, userId, SceneId.MenuRanking, null, null);
				}, 1, 0, null);
			}

            // The key is recorded even when the card is gone, so OnDestroy still releases the
            // loaded sprite.
            m_uKeyList.Add(uKey);
        }));
	}

	#endregion method.
}
