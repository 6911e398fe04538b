/*
 * Fills one list row from an ItemListPanel. Set copies Subtitle, Detail and Footer into the texts,
 * then a coroutine waits for both the panel icon and the icon instance before initialising and
 * showing it. Start builds that instance hidden, so Set may run before Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OptionItemListItem : MonoBehaviour
{
	[Header("--アイテムアイコン")]
	[SerializeField]
	private RewardItem m_RewardItem;

	[Header("--アイテムアイコンRectTransform")]
	[SerializeField]
	private RectTransform m_rctItemIcon;

	[Header("--アイテム名")]
	[SerializeField]
	private Text m_txtItemName;

	[Header("--アイテム情報")]
	[SerializeField]
	private Text m_txtItemInfo;

	[Header("--アイテム期限")]
	[SerializeField]
	private Text m_txtDate;

	private uint m_unId;

	private RewardItem m_RewardItemInst;

	private System.Action<uint> _hadnlerGetReward;

	/// <summary>
	/// Polls once per frame. Title must parse as a uint, or uint.Parse throws inside the coroutine.
	/// </summary>
	private IEnumerator InitRewardItemWhenReady(ItemListPanel param)
	{
		while (param.Icon == null || m_RewardItemInst == null)
		{
			yield return null;
		}
		m_RewardItemInst.Init(param.Icon, 0, GameConfig.ResourceCategory.Item, uint.Parse(param.Title));
		m_RewardItemInst.gameObject.SetActive(value: true);
	}

	public void Set(ItemListPanel param)
	{
		m_txtItemName.text = param.Subtitle;
		m_txtItemInfo.text = param.Detail;
		m_txtDate.text = param.Footer;
		StartCoroutine(InitRewardItemWhenReady(param));
	}

	public void Start()
	{
		if (m_RewardItemInst == null)
		{
			// Placed beside the placeholder under its parent, copying its anchors and position;
			// hidden until the coroutine shows it.
			m_RewardItemInst = Object.Instantiate(m_RewardItem, m_rctItemIcon.parent, false);
			NumberFormatter.SetGameobjectLayer(base.gameObject, m_RewardItemInst.gameObject);
			m_RewardItemInst.transform.localPosition = m_rctItemIcon.localPosition;
			RectTransform component = m_RewardItemInst.GetComponent<RectTransform>();
			component.anchorMin = m_rctItemIcon.anchorMin;
			component.anchorMax = m_rctItemIcon.anchorMax;
			component.anchoredPosition = m_rctItemIcon.localPosition;
			m_RewardItemInst.gameObject.SetActive(value: false);
		}
	}
}
