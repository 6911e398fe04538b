/*
 * Fills a row of rarity rate labels and an explanation text. Init sets every normal rate to 0%,
 * and DecisionInit hides every decision name and value label. SetDecisionRateLbl then writes a
 * rate and shows that pair again, so only the decision rarities that were set stay visible.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class GachaDisChargeRareTypeLbl
{
	public Text[] m_RareValueLbls;
	public Text[] m_RareNameLbls;
}

public class GachaDecisionDisChargeRareTypeListItem : MonoBehaviour
{
	[SerializeField]
	private Text m_ExplinLbl;
	[SerializeField]
	private GachaDisChargeRareTypeLbl m_DecisionRareTypeLbls;		//!< 排出決定アイテム
	[SerializeField]
	private GachaDisChargeRareTypeLbl	m_RareTypeLbls;				//!< 非排出決定アイテム


	private const string ZERO_PER = "0%";

	/// <summary>
	/// index is 1-based: index 1 writes element 0.
	/// </summary>
	public void SetNormalRateLbl( int index, string rare )
	{
		m_RareTypeLbls.m_RareValueLbls[index-1].text = rare;
	}

	public void SetDecisionRateLbl( int index, string rare )
	{
		m_DecisionRareTypeLbls.m_RareValueLbls[index-1].text = rare;
		m_DecisionRareTypeLbls.m_RareNameLbls[index-1].gameObject.SetActive(true);
		m_DecisionRareTypeLbls.m_RareValueLbls[index-1].gameObject.SetActive(true);
	}

	public void SetExplain( string text )
	{
		m_ExplinLbl.text = text;
	}

	public void Init()
	{
		for(int i=0;i<m_RareTypeLbls.m_RareValueLbls.Length;++i)
		{
			m_RareTypeLbls.m_RareValueLbls[i].text = ZERO_PER;
		}
	}

	public void DecisionInit()
	{
		// Only the name labels' length is checked, so the value labels need at least as many
		// entries.
		for (int i = 0; i < m_DecisionRareTypeLbls.m_RareNameLbls.Length; ++i)
		{
			m_DecisionRareTypeLbls.m_RareNameLbls[i].gameObject.SetActive(false);
			m_DecisionRareTypeLbls.m_RareValueLbls[i].gameObject.SetActive(false);
		}
	}
}
