/*
 * Fills a skin equipment status card from a CardData3: it looks up the card's master row by id,
 * then lights the rarity icons, sets the name label and picks type-colour sprites from the card
 * atlas. Init is the only entry point, and it changes nothing when no master row is found.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// スキン設定装備のステータスカードのレアリティ，色，名前
/// </summary>
public class SkinShipCardStatusName : MonoBehaviour
{
	//----------------------------------------------------------
	// @brief	メンバ変数
	//----------------------------------------------------------
	// ▽ [SerializeField
	[SerializeField] private Image m_ColorTypeBaseImg;
	[SerializeField] private Image m_ColorTypeImg;
	[SerializeField] private Image m_EvolutionColorImg;
	[SerializeField] private GameObject[] m_RareIcons;
	[SerializeField] private Text m_CardNameLbl;
	[SerializeField] private UnityUIAtlas m_CommonUIAtlas;
	[SerializeField] private UnityUIAtlas m_CardUIAtlas;
	// ▲

	// ▽ private
	// 艦種背景画像(進化なし)の名前
	const string TYPE_COLOR_NAME = "cad_icon_type_{0}";
	// 二つ名[何型]艦名
	const string NICKNAME_FORMAT = "[{0}]{1}";
	// 艦種背景画像(進化あり)
	const string TYPE_COLOR_BASE_IMG_NAME = "cad_base_type";
	const string TYPE_COLOR_BASE_2_IMG_NAME = "cad_base_type_2";
	// ▲

	//----------------------------------------------------------
	// @brief	初期化処理
	//----------------------------------------------------------
	public void Init(CardData3 cardParam)
	{
		CardMaster dataCard = null;
		dataCard = MasterTable<CardMaster>.Get(cardParam.CardId.ToString());
		if(dataCard != null)
		{
            // レアリティ
            for (int i = 0; i < m_RareIcons.Length; i++)
            {
                // Icon i shows when i is below the rarity, e.g. CardRare 3 turns on icons 0 to 2;
                // a rarity above the array length lights them all.
                m_RareIcons[i].SetActive(dataCard.CardRare - 1 >= i);
            }

			// 艦名
			m_CardNameLbl.text = dataCard.GetDisplayName();

			// 艦種
			ImageExtensions.SetSpriteFromAtlas(	m_ColorTypeImg, m_CardUIAtlas, string.Format( TYPE_COLOR_NAME, FriendTypeText.GetTypeName( dataCard.ElementId ) ),	false );
			// Rarity 3 and up takes the cad_base_type background, lower rarities take
			// cad_base_type_2.
			ImageExtensions.SetSprite(	m_ColorTypeBaseImg, m_CardUIAtlas.GetSprite( dataCard.CardRare >= 3 ? TYPE_COLOR_BASE_IMG_NAME : TYPE_COLOR_BASE_2_IMG_NAME ), true );

			// 進化パーツの色
            if (cardParam.EvolutionState == 2)
            {
                // Only evolution state 2 shows the evolution part, using the same type sprite as
                // the main colour image; any other state hides it.
                m_EvolutionColorImg.gameObject.SetActive(true);
                ImageExtensions.SetSpriteFromAtlas(m_EvolutionColorImg, m_CardUIAtlas, string.Format(TYPE_COLOR_NAME, FriendTypeText.GetTypeName(dataCard.ElementId)), false);
            }
            else
            {
                m_EvolutionColorImg.gameObject.SetActive(false);
            }
		}
	}
	
}
