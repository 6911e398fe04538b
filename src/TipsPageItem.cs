/*
 * Fills a tips panel from a TipsData record: Init writes the title, the optional profile fields
 * and the body text, tints the name and sets up the crest. SetCharaImage sets the portrait
 * separately. A TipsKind of 1 selects one pair of title and body fields, and any other value
 * selects the other pair.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TipsPageItem : MonoBehaviour
{
	[SerializeField]
	private Text m_TitleText;

	[SerializeField]
	private Text m_CVText;

	[SerializeField]
	private Text m_IllustratorText;

	[SerializeField]
	private Text m_AgeText;

	[SerializeField]
	private Text m_HeightText;

	[SerializeField]
	private Text m_FavoriteFoodText;

	[SerializeField]
	private Text m_TipsText;

	[SerializeField]
	private Image m_CharaImage;

	[SerializeField]
	private Image m_FamilyCrest;

	[SerializeField]
	private UnityUIAtlas m_CrestAtlas;

	/// <summary>
	/// Indexed by UnionId minus one and clamped to 0..5.
	/// </summary>
	private static readonly Color[] NameColorTable = new Color[6]
	{
		ColorUtil.FromRgb(8864928u),
		ColorUtil.FromRgb(10644001u),
		ColorUtil.FromRgb(28325u),
		ColorUtil.FromRgb(11415632u),
		ColorUtil.FromRgb(10637598u),
		ColorUtil.FromRgb(4807587u)
	};

	public void Init(TipsData data)
	{
		m_TitleText.text = data.TipsKind == 1 ? data.HGHIFECOFEB : data.ONIFBAAGLPF;
		if ((UnityEngine.Object)m_CVText != (UnityEngine.Object)null)
		{
			m_CVText.text = data.LIGHCIMJPMO;
		}
		if ((UnityEngine.Object)m_IllustratorText != (UnityEngine.Object)null)
		{
			m_IllustratorText.text = data.EBHDPECPFIK;
		}
		if ((UnityEngine.Object)m_AgeText != (UnityEngine.Object)null)
		{
			m_AgeText.text = data.CKPJHMIOFGM;
		}
		if ((UnityEngine.Object)m_HeightText != (UnityEngine.Object)null)
		{
			m_HeightText.text = data.DMPHHNLMOOH;
		}
		if ((UnityEngine.Object)m_FavoriteFoodText != (UnityEngine.Object)null)
		{
			m_FavoriteFoodText.text = data.JEJMKIHAENF;
		}
		m_TipsText.text = data.TipsKind == 1 ? data.CharaIntroduction : data.BFKMCJOEADH;
		// The name is tinted only when TipsKind is 1. Otherwise the title keeps whatever color
		// it already had, including one set by an earlier Init on this instance.
		if (data.TipsKind == 1)
		{
			// For example, UnionId 3 gives index 2, and UnionId 9 gives 8, which is clamped to 5,
			// the last color.
			int index = (int)Mathf.Clamp((float)(data.UnionId - 1u), 0f, (float)(NameColorTable.Length - 1));
			m_TitleText.color = NameColorTable[index];
		}
		if ((UnityEngine.Object)m_FamilyCrest != (UnityEngine.Object)null)
		{
			// The crest is looked up through m_CrestAtlas by UnionId and then drawn at half
			// opacity.
			UserSession.INOIEGGHDAH(m_CrestAtlas, m_FamilyCrest, data.UnionId, true);
			CollectionUtil.SetAlpha(m_FamilyCrest, 0.5f);
		}
	}

	/// <summary>
	/// Independent of Init, so the two may be called in either order.
	/// </summary>
	public void SetCharaImage(Sprite sprite)
	{
		if ((UnityEngine.Object)m_CharaImage != (UnityEngine.Object)null)
		{
			m_CharaImage.sprite = sprite;
		}
	}
}
