/*
 * Shows a single title string in one text label.
 */
using UnityEngine;
using UnityEngine.UI;


public class GachaDisChargeTitleItem : MonoBehaviour
{
	[SerializeField] Text m_TitleLbl;

	public void Init(string title)
	{
		m_TitleLbl.text = title;
	}
}
