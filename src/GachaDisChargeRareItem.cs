/*
 * Fills one rarity row with its name, a row of rank markers and a localized rate line.
 */
using UnityEngine;
using UnityEngine.UI;

public class GachaDisChargeRareItem : MonoBehaviour
{
	[SerializeField] Text m_RareLbl;
	[SerializeField] Transform m_RareRoot;
	[SerializeField] GameObject[] m_RareObjs;
	[SerializeField] Text m_RareRateLbl;
	[SerializeField] Image m_BackGroundImg;

	public void Init(string rareName, int rank, string rate)
	{
		m_RareLbl.text = rareName;
		for (var i = 0; i < m_RareObjs.Length; i++)
		{
			// Rank is 1-based: rank 3 with five markers shows indices 0 to 2; rank 0 or less shows
			// none.
			m_RareObjs[i].SetActive(rank - 1 >= i);
		}
		m_RareRateLbl.text = string.Format(TextLocalizer.GetText(TextKeys.RareRateFormat, string.Empty), rate);
	}
}
