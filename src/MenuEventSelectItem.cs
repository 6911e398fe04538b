/*
 * Shows one selectable menu event entry: Init sets its banner, button number and new-badge
 * visibility, and MoveNew then scales that badge only for entries flagged new.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuEventSelectItem : MonoBehaviour
{
	[SerializeField]
	private Image m_Bunner;

	[SerializeField]
	private Image m_NewObj;

	[SerializeField]
	private MenuButtonContents m_Button;

	private bool m_IsNew;

	public void Init(int num, Sprite sp, bool isNew)
	{
		Show();
		m_Bunner.sprite = sp;
		// Clears any scale left by earlier MoveNew calls, so a re-initialised item starts with the
		// badge at full size.
		CollectionUtil.SetLocalScale(m_NewObj.rectTransform, 1f, 1f, 1f);
		m_IsNew = isNew;
		m_NewObj.gameObject.SetActive(m_IsNew);
		m_Button.buttonNum = num;
	}

	public void Show()
	{
		base.gameObject.SetActive(true);
	}

	public void Hide()
	{
		base.gameObject.SetActive(false);
	}

	public void MoveNew(float size)
	{
		if (m_IsNew)
		{
			CollectionUtil.SetLocalScale(m_NewObj.rectTransform, size, size, 1f);
		}
	}
}
