/*
 * Shows one percentage label per rarity rank for a rarity-type row.
 */
using UnityEngine;
using UnityEngine.UI;

public class GachaDisChargeRareTypeListItem : MonoBehaviour
{
	[SerializeField] Text[] m_RareRateLbl;


	//=============================	@@@	NORMAL	@@@	=============================
	const string DefaultRateText = "0%";


	//=============================	@@@	PUBLIC	@@@	=============================
	public void SetRateLabel(int rank, string rateText)
	{
		// Rank is 1-based, so rank 1 writes index 0; ranks outside the label array throw.
		m_RareRateLbl[rank - 1].text = rateText;
	}


	/// <summary>
	/// Call before SetRateLabel so ranks never set keep "0%" instead of stale text.
	/// </summary>
	public void Init()
	{
		for (var i = 0; i < m_RareRateLbl.Length; i++)
		{
			m_RareRateLbl[i].text = DefaultRateText;
		}
	}
}
