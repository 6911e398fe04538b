/*
 * Shows one reward entry. Init stores the category, id, user id, count and long-press callback for
 * later reading, then fills whichever of the icon and count label are assigned. SetNumText and
 * SetTextSize can replace the label text or size after Init. OnLongPress, wired from the
 * inspector, forwards the stored id and user id to the callback given to Init, if any.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 報酬アイテムの表示: アイコン・個数. 長押しのコールバックがあれば (id, userId) で呼ぶ.
/// </summary>
public class RewardItem : MonoBehaviour
{
	[SerializeField]
	private Image m_Icon;

	[SerializeField]
	private Text m_Count;

	private GameConfig.ResourceCategory m_Category;

	private uint m_Id;

	private uint m_UserId;

	private long m_Num;

	private Action<uint, uint> m_LongPressCallback;

	public GameConfig.ResourceCategory Category { get { return m_Category; } }

	public uint Id { get { return m_Id; } }

	public long Num { get { return m_Num; } }

	/// <summary>
	/// アイコンと個数を表示する. 個数が 0 以下なら個数は出さない.
	/// </summary>
	public void Init(Sprite icon, long num, GameConfig.ResourceCategory category, uint id, uint userId = 0u, Action<uint, uint> longPressCallback = null)
	{
		m_Category = category;
		m_Id = id;
		m_UserId = userId;
		m_Num = num;
		m_LongPressCallback = longPressCallback;
		if (m_Icon != null)
		{
			m_Icon.sprite = icon;
		}
		if (m_Count != null)
		{
			// The text is still written when hidden, so a count of 0 leaves "×0" in the inactive
			// label; a later SetNumText shows it again.
			m_Count.gameObject.SetActive(num > 0);
			m_Count.text = "×" + num.ToString();
		}
	}

	/// <summary>個数の欄に text をそのまま出す.</summary>
	public void SetNumText(string text)
	{
		if (m_Count != null)
		{
			// Forces the label visible even when Init hid it for a zero count.
			m_Count.gameObject.SetActive(true);
			m_Count.text = text;
		}
	}

	/// <summary>個数の欄の文字の大きさ.</summary>
	public void SetTextSize(int size)
	{
		if (m_Count != null)
		{
			m_Count.fontSize = size;
		}
	}

	/// <summary>長押し(インスペクタから登録).</summary>
	public void OnLongPress()
	{
		// Without a callback from Init, a long press does nothing.
		if (m_LongPressCallback != null)
		{
			m_LongPressCallback(m_Id, m_UserId);
		}
	}
}
