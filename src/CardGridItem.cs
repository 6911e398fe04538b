/*
 * Drives one reusable cell of a card grid. The owner calls Init to wipe what a previous card left,
 * then fills the cell through the setters. The setters only touch parts that are assigned, so a
 * prefab lacking a part still works. State flags such as isSelecting are set together with their
 * mask objects. The button and long press are wired once in Awake to OnClick and OnLongClick,
 * which pass this cell to whatever callbacks the current fill set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One cell of the card grid (CardList): shows a player card's thumbnail, name, level, stats,
/// skill, personal map and gacha marks, and forwards clicks and long presses to the list's owner.
/// </summary>
public class CardGridItem : MonoBehaviour
{
	[HeaderAttribute("--カード画像")]
	[SerializeField]
	private Image m_ThumnailImg;
	[SerializeField]
	private Image m_FlameImg;
	[SerializeField]
	private Image m_TypeColorBaseImg;
	[SerializeField]
	private Image m_TypeColorIcon;
	[SerializeField]
	private Image m_EvolvedTypeColorIcon;
	[SerializeField]
	private Image m_TypeColorCover;
	[SerializeField]
	private Image m_TypeBoderLine;
	[SerializeField]
	private Image m_TypeIcon;
	[SerializeField]
	private Image m_RareIcon;
	[SerializeField]
	private Image m_SpecialSkillIcon;
	[SerializeField]
	private Image m_SkillCover;
	[SerializeField]
	private GameObject m_BreakAwayCover;
	[SerializeField]
	private GameObject m_BreakAwayReleseIcon;
	[HeaderAttribute("--スプライト")]
	[SerializeField]
	private UnityUIAtlas m_Atlas;
	[HeaderAttribute("--ラベル")]
	[SerializeField]
	private Text m_CardNameLbl;
	[SerializeField]
	private Text m_SubCardNameLbl;
	[SerializeField]
	private Text m_LevelLbl;
	[SerializeField]
	private Text m_TotalScoreLbl;
	[SerializeField]
	private Text m_HpLbl;
	[SerializeField]
	private Text m_AtkLbl;
	[SerializeField]
	private Text m_DefLbl;
	[SerializeField]
	private Text m_SpdLbl;
	[SerializeField]
	private Text m_SkillNameLbl;
	[SerializeField]
	private Outline m_SkillNameOutline;
	[SerializeField]
	private Text m_SkillDescLbl;
	[SerializeField]
	private Text m_StoryReleaseLbl;
	[SerializeField]
	private Text m_PersonalMapValueLbl;
	[SerializeField]
	private DeformationalImage m_PersonalMap;
	[HeaderAttribute("--表示切替 (0:総合 1:HP/ATK/DEF/SPD 2:パーソナルマップ 3:スキル)")]
	[SerializeField]
	private GameObject[] m_StatusTypeObjects;
	/// <summary>
	/// The normal and empty roots are shown one at a time by ShowNormalMode and ShowEmptyMode.
	/// </summary>
	[SerializeField]
	private GameObject m_NormalRoot;
	[SerializeField]
	private GameObject m_EmptyRoot;
	[HeaderAttribute("--マスク")]
	[SerializeField]
	private GameObject m_SelectingMask;
	[SerializeField]
	private GameObject m_EditingMask;
	[SerializeField]
	private GameObject m_RemoveMask;
	[SerializeField]
	private GameObject m_LockIcon;
	[HeaderAttribute("--ガチャ結果")]
	[SerializeField]
	private CanvasGroup m_LimitBreakItem;
	[SerializeField]
	private Text m_LimitBreakLbl;
	[SerializeField]
	private CanvasGroup m_MaxLimitBreakItem;
	[SerializeField]
	private Image m_MaxLimitBreakItemImg;
	[SerializeField]
	private Text m_MaxLimitBreakCountLbl;
	[SerializeField]
	private Text m_MaxLimitBreakShardLbl;
	[HeaderAttribute("--ボタン")]
	[SerializeField]
	private Button m_Button;
	[SerializeField]
	private UtilLongPress m_LongPress;

	/// <summary>
	/// Each fill replaces these and Init clears them, so a reused cell never calls the previous
	/// owner's handler.
	/// </summary>
	private Action<CardGridItem> m_OnClickCallback;
	private Action<CardGridItem> m_OnLongClickCallback;
	/// <summary>
	/// When false, clicks skip the sound effect; Init turns it back on.
	/// </summary>
	private bool m_SeEnable = true;

	/// <summary>Index of this cell in the list it was filled from.</summary>
	public int Index { get; private set; }

	/// <summary>The card the cell shows (a CardData3 for the player's cards).</summary>
	public object callbackData { get; private set; }

	/// <summary>
	/// Returns 0 when callbackData is null or not a CardData3.
	/// </summary>
	public uint MstCardId
	{
		get
		{
			CardData3 card = callbackData as CardData3;
			return card != null ? card.CardId : 0u;
		}
	}

	/// <summary>Root of the normal (non-empty) layout, the tutorial's tap target.</summary>
	public GameObject normalObj
	{
		get { return m_NormalRoot; }
	}

	/// <summary>
	/// These flags are set only through the matching mask and lock setters.
	/// </summary>
	public bool isSelecting { get; private set; }
	public bool isEditing { get; private set; }
	public bool isLocking { get; private set; }
	public bool isRemoving { get; private set; }

	/// <summary>Number shown on the max limit break mark, set by SetMaxLimitBreakItem.</summary>
	public int GetMaxLimitBreakCount { get; private set; }

	/// <summary>
	/// Awake runs once per instance, so the listeners are added once and later fills only swap the
	/// callback fields they call.
	/// </summary>
	private void Awake()
	{
		if (m_Button != null)
		{
			m_Button.onClick.AddListener(OnClick);
		}
		if (m_LongPress != null)
		{
			m_LongPress.m_OnLongPress.AddListener(OnLongClick);
		}
	}

	/// <summary>
	/// Clears everything a previous fill left on the cell, since grid cells are reused.
	/// </summary>
	public void Init()
	{
		// -1 marks a cell that has not been given an index yet.
		Index = -1;
		callbackData = null;
		m_OnClickCallback = null;
		m_OnLongClickCallback = null;
		m_SeEnable = true;
		GetMaxLimitBreakCount = 0;
		// Going through the setters keeps each flag and its mask object in step.
		SetSelectingMaskEnbale(false);
		SetEditingMaskEnbale(false);
		SetRemoveMaskEnbale(false);
		SetLock(false);
		SetBreakAwayReleseIcon(false);
		// Texts and sprites are not reset here, so a fill must set every one it shows or the
		// previous card's values remain.
		SetActive(m_BreakAwayCover, false);
		SetActive(m_TypeIcon, false);
		SetActive(m_SpecialSkillIcon, false);
		SetActive(m_EvolvedTypeColorIcon, false);
		SetActive(m_LimitBreakItem, false);
		SetActive(m_MaxLimitBreakItem, false);
	}

	public void SetIndex(int index)
	{
		Index = index;
	}

	public void SetCallback(object data)
	{
		callbackData = data;
	}

	public void SetOnClickCallback(Action<CardGridItem> callback)
	{
		m_OnClickCallback = callback;
	}

	public void SetOnLongClickCallback(Action<CardGridItem> callback)
	{
		m_OnLongClickCallback = callback;
	}

	public void SetSeEnable(bool enable)
	{
		m_SeEnable = enable;
	}

	public void ShowEmptyMode()
	{
		SetActive(m_NormalRoot, false);
		SetActive(m_EmptyRoot, true);
	}

	public void ShowNormalMode()
	{
		SetActive(m_NormalRoot, true);
		SetActive(m_EmptyRoot, false);
	}

	public void SetCardNameLbl(string name)
	{
		SetText(m_CardNameLbl, name);
	}

	public void SetSubCardNameLbl(string name)
	{
		SetText(m_SubCardNameLbl, name);
	}

	/// <summary>Level over max level; the level turns red once the card is at its limit.</summary>
	public void SetLevelLbl(int level, int maxLevel, bool isMax)
	{
		// For example, level 12 of 50 reads "12/50".
		SetText(m_LevelLbl, string.Format("{0}/{1}", level, maxLevel));
		if (m_LevelLbl != null)
		{
			// The colour follows isMax alone, not a comparison of level and maxLevel.
			m_LevelLbl.color = isMax ? Color.red : Color.white;
		}
	}

	public void SetTotalScoreLbl(int score)
	{
		SetText(m_TotalScoreLbl, score.ToString());
	}

	public void SetHpLbl(int value)
	{
		SetText(m_HpLbl, value.ToString());
	}

	public void SetAtkLbl(int value)
	{
		SetText(m_AtkLbl, value.ToString());
	}

	public void SetDefLbl(int value)
	{
		SetText(m_DefLbl, value.ToString());
	}

	public void SetSpdLbl(int value)
	{
		SetText(m_SpdLbl, value.ToString());
	}

	public void SetThumnailImg(Sprite sprite)
	{
		if (m_ThumnailImg != null)
		{
			m_ThumnailImg.sprite = sprite;
			// A null sprite hides the image instead of drawing an empty one.
			m_ThumnailImg.enabled = sprite != null;
		}
	}

	public void SetTypeColorBaseImg(string spriteName)
	{
		SetAtlasSprite(m_TypeColorBaseImg, spriteName);
	}

	public void SetTypeColorIcon(string spriteName)
	{
		SetAtlasSprite(m_TypeColorIcon, spriteName);
	}

	public void SetEvolvedTypeColorIcon(string spriteName)
	{
		SetAtlasSprite(m_EvolvedTypeColorIcon, spriteName);
		// Once set, the icon stays shown until Init hides it again.
		SetActive(m_EvolvedTypeColorIcon, true);
	}

	/// <summary>Switches the frame to the evolved one.</summary>
	public void SetEvolvedFlame()
	{
		// Replaces whatever frame SetFlameImg set, so whichever of the two runs last decides the
		// frame.
		SetAtlasSprite(m_FlameImg, "cad_flame_strip_evilution");
	}

	public void SetFlameImg(string spriteName)
	{
		SetAtlasSprite(m_FlameImg, spriteName);
	}

	public void SetRareIcon(int rare)
	{
		// For example, rare 3 looks up "cad_icon_rare_3" in the atlas.
		SetAtlasSprite(m_RareIcon, string.Format("cad_icon_rare_{0}", rare));
	}

	public void SetTypeIcon(string spriteName)
	{
		SetAtlasSprite(m_TypeIcon, spriteName);
		SetActive(m_TypeIcon, true);
	}

	public void SetBreakAwayCover()
	{
		SetActive(m_BreakAwayCover, true);
	}

	public void SetBreakAwayReleseIcon(bool enable)
	{
		SetActive(m_BreakAwayReleseIcon, enable);
	}

	public void SetSpecialSkillIcon(string spriteName)
	{
		SetAtlasSprite(m_SpecialSkillIcon, spriteName);
		// The sprite lookup runs even for an empty name, but the icon is shown only for a
		// non-empty one.
		SetActive(m_SpecialSkillIcon, !string.IsNullOrEmpty(spriteName));
	}

	public void SetSkillCover(string spriteName)
	{
		SetAtlasSprite(m_SkillCover, spriteName);
	}

	public void SetSkillName(string name)
	{
		SetText(m_SkillNameLbl, name);
	}

	public void SetSkillNameOutline(Color color)
	{
		if (m_SkillNameOutline != null)
		{
			m_SkillNameOutline.effectColor = color;
		}
	}

	public void SetSkillDesc(string desc)
	{
		SetText(m_SkillDescLbl, desc);
	}

	public void SetTypeColorCover(Color32 color)
	{
		if (m_TypeColorCover != null)
		{
			m_TypeColorCover.color = color;
		}
	}

	public void SetTypeBoderLine(Color32 color)
	{
		if (m_TypeBoderLine != null)
		{
			m_TypeBoderLine.color = color;
		}
	}

	public void SetPersonalMapTotalValue(int value)
	{
		SetText(m_PersonalMapValueLbl, value.ToString());
	}

	public void SetPersonalMap(List<Vector2> points)
	{
		if (m_PersonalMap != null)
		{
			// The points go straight to the DeformationalImage; this cell does not scale or check
			// them.
			m_PersonalMap.SetVertices(points);
		}
	}

	public void SetStoryReleaseCount(int openCount, int maxCount)
	{
		SetText(m_StoryReleaseLbl, string.Format("{0}/{1}", openCount, maxCount));
	}

	/// <summary>Shows the stat group of the list's display type (0 to 3) and hides the others.</summary>
	public void StatusTypeChange(int dispType)
	{
		if (m_StatusTypeObjects == null)
		{
			return;
		}
		for (int i = 0; i < m_StatusTypeObjects.Length; i++)
		{
			// Exactly one entry is shown when dispType is a valid index. For example, 2 with four
			// entries shows only index 2, while -1 or 4 hides them all.
			SetActive(m_StatusTypeObjects[i], i == dispType);
		}
	}

	public void SetSelectingMaskEnbale(bool enable)
	{
		// The flag is set even if no mask object is assigned, so isSelecting still reports the
		// state.
		isSelecting = enable;
		SetActive(m_SelectingMask, enable);
	}

	public void SetEditingMaskEnbale(bool enable)
	{
		isEditing = enable;
		SetActive(m_EditingMask, enable);
	}

	public void SetRemoveMaskEnbale(bool enable)
	{
		isRemoving = enable;
		SetActive(m_RemoveMask, enable);
	}

	public void SetLock(bool isLock)
	{
		isLocking = isLock;
		SetActive(m_LockIcon, isLock);
	}

	/// <summary>Gacha result: the card was obtained again and its limit break went up to num.</summary>
	public void SetLimitBreak(int num)
	{
		SetText(m_LimitBreakLbl, num.ToString());
		// Only Init hides this mark again, so a reused cell relies on Init to lose it.
		SetActive(m_LimitBreakItem, true);
	}

	/// <summary>The blinking limit break mark; CardList fades its alpha.</summary>
	public CanvasGroup GetLimitBreakItem()
	{
		return m_LimitBreakItem;
	}

	/// <summary>
	/// Gacha result of a card already at its max limit break: shows the item given instead, the
	/// running count of such cards and the number of shards.
	/// </summary>
	public void SetMaxLimitBreakItem(Sprite itemSprite, int count, int shardCount)
	{
		// Kept so the owner can read the count back later through GetMaxLimitBreakCount.
		GetMaxLimitBreakCount = count;
		if (m_MaxLimitBreakItemImg != null)
		{
			m_MaxLimitBreakItemImg.sprite = itemSprite;
		}
		// The count and the shard number are written as plain integers.
		SetText(m_MaxLimitBreakCountLbl, count.ToString());
		SetText(m_MaxLimitBreakShardLbl, shardCount.ToString());
		SetActive(m_MaxLimitBreakItem, true);
	}

	/// <summary>
	/// Returned so the owner can animate the mark, like GetLimitBreakItem.
	/// </summary>
	public CanvasGroup GetMaxLimitBreakItem()
	{
		return m_MaxLimitBreakItem;
	}

	private void OnClick()
	{
		if (m_SeEnable)
		{
			// The sound plays before the callback runs.
			SoundManager.PlaySE(2u);
		}
		if (m_OnClickCallback != null)
		{
			m_OnClickCallback(this);
		}
	}

	private void OnLongClick()
	{
		// Long presses never play the click sound.
		if (m_OnLongClickCallback != null)
		{
			m_OnLongClickCallback(this);
		}
	}

	private void SetAtlasSprite(Image image, string spriteName)
	{
		// Without an atlas assigned, the image keeps its current sprite.
		if (image != null && m_Atlas != null)
		{
			image.sprite = m_Atlas.GetSprite(spriteName);
		}
	}

	private static void SetText(Text label, string text)
	{
		if (label != null)
		{
			label.text = text;
		}
	}

	/// <summary>
	/// Shows or hides the component's whole GameObject, including any children, not just the
	/// component.
	/// </summary>
	private static void SetActive(Component component, bool active)
	{
		if (component != null)
		{
			component.gameObject.SetActive(active);
		}
	}

	/// <summary>
	/// GameObject fields use this overload; Image, CanvasGroup and other components use the one
	/// above.
	/// </summary>
	private static void SetActive(GameObject obj, bool active)
	{
		if (obj != null)
		{
			obj.SetActive(active);
		}
	}
}
