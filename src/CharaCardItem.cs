/*
 * Shows one card slot. Init supplies the card id, sprites and a selection callback, and a button
 * click passes this item to that callback. An id of 0 marks an empty slot, which shows the empty
 * sprite and cannot be clicked.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CharaCardItem : MonoBehaviour
{
	[HeaderAttribute("--カード画像")]
	[SerializeField]
	private Image m_CardImage;
	[HeaderAttribute("--空カードスプライト")]
	[SerializeField]
	private Sprite m_EmptySprite;
	[HeaderAttribute("--フレーム")]
	[SerializeField]
	private Image m_FrameImage;
	[HeaderAttribute("--アルバムラベル")]
	[SerializeField]
	private Image m_AlbumLabel;
	[HeaderAttribute("--ボタン")]
	[SerializeField]
	private Button m_Button;
	private Action<CharaCardItem> m_OnSelect;

	public uint mstCardID
	{
		get;
		private set;
	}

	public bool isAlbum
	{
		get
		{
			return m_AlbumLabel.enabled;
		}
	}

	public bool isInitEnd
	{
		get;
		private set;
	}

	public bool isShowing
	{
		get
		{
			// Uses activeInHierarchy, so this is also false while a parent object is inactive.
			return m_CardImage.gameObject.activeInHierarchy;
		}
	}

	private void Start()
	{
		m_Button.onClick.AddListener(OnSelect);
	}

	public void Init(uint _mstCardID, Sprite _cardSprite, Sprite _frameSprite, Action<CharaCardItem> _onSelect)
	{
		mstCardID = _mstCardID;
		m_OnSelect = _onSelect;
		// Example: id 5 with a null sprite shows the empty sprite but keeps the frame and button
		// enabled.
		if (mstCardID == 0u || _cardSprite == null)
		{
			m_CardImage.sprite = m_EmptySprite;
		}
		else
		{
			m_CardImage.sprite = _cardSprite;
		}
		// A null frame sprite keeps the current one.
		m_FrameImage.sprite = _frameSprite ?? m_FrameImage.sprite;
		SetAlbumEnable(false);
		m_FrameImage.enabled = !(mstCardID == 0u);
		m_Button.enabled = !(mstCardID == 0u);
	}

	public void SetAlbumEnable(bool enable)
	{
		m_AlbumLabel.enabled = enable;
	}

	public void SetDispEnable(bool enable)
	{
		m_CardImage.gameObject.SetActive(enable);
	}

	private void OnSelect()
	{
		// Clicks before Init have no callback and are ignored.
		if (m_OnSelect != null)
		{
			m_OnSelect(this);
		}
	}
}
