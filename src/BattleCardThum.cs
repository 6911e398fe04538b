/*
 * Shows one card as a thumbnail and routes its input: Init stores the ids, index and callbacks,
 * sets the image and rarity frame, and hooks the button's click to OnTap, which reports the index,
 * while OnLongPress reports cardId and userId.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// カードのサムネイル: 画像・レア枠. タップで index を、長押しで (cardId, userId) をコールバックする.
/// </summary>
public class BattleCardThum : MonoBehaviour
{
	[SerializeField]
	private Image m_CardImage;

	[SerializeField]
	private Image m_RareFrame;

	[SerializeField]
	private Sprite[] m_RareFrameSprites = new Sprite[0];

	[SerializeField]
	private Button m_Button;

	private uint m_CardId;

	private uint m_UserId;

	private int m_Index;

	private Action<uint, uint> m_LongPressCallback;

	private Action<int> m_TapCallback;

	public uint CardId { get { return m_CardId; } }

	public uint UserId { get { return m_UserId; } }

	/// <param name="sprite">カード画像</param>
	/// <param name="is_trance_asset">画像を半透明(未所持など)で出すか</param>
	/// <param name="rarity">レア度(枠の番号)</param>
	/// <param name="level">0 なら出さない</param>
	/// <param name="tapType">1 ならタップ不可</param>
	/// <param name="index">タップで返す番号</param>
	public void Init(Sprite sprite, bool is_trance_asset, int rarity, uint cardId, uint userId, int level = 0, Action<uint, uint> longPressCallback = null, int tapType = 1, int index = 0, Action<int> tapCallback = null)
	{
		m_CardId = cardId;
		m_UserId = userId;
		m_Index = index;
		m_LongPressCallback = longPressCallback;
		m_TapCallback = tapCallback;
		if (m_CardImage != null)
		{
			m_CardImage.sprite = sprite;
			// Half alpha marks is_trance_asset; otherwise the image is reset to opaque white, so a
			// reused thumbnail never keeps an earlier tint.
			m_CardImage.color = is_trance_asset ? new Color(1f, 1f, 1f, 0.5f) : Color.white;
		}
		// A rarity outside the sprite array leaves the frame's current sprite unchanged.
		if (m_RareFrame != null && 0 <= rarity && rarity < m_RareFrameSprites.Length)
		{
			m_RareFrame.sprite = m_RareFrameSprites[rarity];
		}
		if (m_Button == null)
		{
			m_Button = GetComponent<Button>();
		}
		if (m_Button != null)
		{
			// Removing before adding keeps repeated Init calls from registering OnTap more than
			// once.
			m_Button.onClick.RemoveListener(OnTap);
			m_Button.onClick.AddListener(OnTap);
			// Only tapType 1 without a tap callback disables the button; for example tapType 1
			// with a callback stays tappable.
			m_Button.interactable = tapType != 1 || tapCallback != null;
		}
	}

	public void OnTap()
	{
		if (m_TapCallback != null)
		{
			m_TapCallback(m_Index);
		}
	}

	/// <summary>長押し(インスペクタから登録).</summary>
	public void OnLongPress()
	{
		if (m_LongPressCallback != null)
		{
			m_LongPressCallback(m_CardId, m_UserId);
		}
	}
}
