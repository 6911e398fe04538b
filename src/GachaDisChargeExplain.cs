/*
 * Shows a caller-supplied explanation string in a single text label.
 */
using UnityEngine;
using UnityEngine.UI;

public class GachaDisChargeExplain : MonoBehaviour
{
	[SerializeField]
	private Text m_ExplainLbl;

	public void Init( string text )
	{
		m_ExplainLbl.text = text;
	}
}
