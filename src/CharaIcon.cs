using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 相関図のキャラアイコン
/// A character icon of the correlation menu: the character's portrait on its union's colour, the
/// relation state (1 = not met, 2 = met but unread, 3 = read) and a selection frame.
/// </summary>
public class CharaIcon : MonoBehaviour
{
	[SerializeField]
	private MenuButtonContents m_Button;
	[SerializeField]
	private Image m_Portrait;
	[SerializeField]
	private Image m_Frame;
	[SerializeField]
	private GameObject m_SelectObj;
	[SerializeField]
	private GameObject m_NewObj;
	[SerializeField]
	private GameObject m_LockObj;

	public int Index { get; private set; }

	public int Relation { get; private set; }

	public void Init(int _index, Sprite _portrait, UnionMaster _union, int _relation)
	{
		Index = _index;
		Relation = _relation;
		if (m_Button != null)
		{
			m_Button.buttonNum = _index;
		}
		m_Portrait.sprite = _portrait;
		if (m_Frame != null && _union != null)
		{
			m_Frame.color = _union.MainColor;
		}
		if (m_LockObj != null)
		{
			m_LockObj.SetActive(_relation <= 1);
		}
		if (m_NewObj != null)
		{
			m_NewObj.SetActive(_relation == 2);
		}
		SetSellect(false);
	}

	public void SetSellect(bool _select)
	{
		if (m_SelectObj != null)
		{
			m_SelectObj.SetActive(_select);
		}
	}
}
