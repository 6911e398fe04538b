/*
 * Shows one recovery item: it tags its button with a number, loads the item sprite by ID through a
 * callback, formats the count and picks a button sprite, then releases the stored loader key on
 * destroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupRecoveryItem : MonoBehaviour
{
	[SerializeField]
	private Image m_ItemImage;

	[SerializeField]
	private Text m_ItemNum;

	[SerializeField]
	private Image m_ButtonImage;

	[SerializeField]
	private Sprite[] m_ButtonSprites;

	[SerializeField]
	private MenuButtonContents m_Button;

	private ulong m_uKey;

	public void Init(int _buttonNum, uint _itemID, int _itemNum, bool _isStone)
	{
		base.gameObject.SetActive(true);

		m_Button.buttonNum = _buttonNum;
		SpriteLoader.LoadSpriteByToken(_itemID, delegate (ulong ukey, ResourceHandle obj, Sprite sp)
		{
			m_ItemImage.sprite = sp;
			m_uKey = ukey;
		});

		m_ItemNum.text = NumberFormatter.FormatNumber(_itemNum);
		// Index 0 is for stone items and 1 for the rest, so at least two sprites must be assigned.
		m_ButtonImage.sprite = m_ButtonSprites[_isStone ? 0 : 1];
	}

	private void OnDestroy()
	{
		SpriteLoader.ReleaseResource(m_uKey);
	}
}
