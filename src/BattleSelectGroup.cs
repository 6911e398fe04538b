/*
 * Builds a scrolling list of stage items, one per entry in the quest list, and expands one stage
 * at a time to hold the shared quest panel. Quest and detail clicks are passed to the caller's
 * callbacks along with the open stage index. Start hooks up the button groups, and Init must run
 * before any stage is selected. One animation coroutine at a time blocks new stage selections,
 * while the quest panel is moved into whichever item is open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleSelectGroup : MonoBehaviour
{
	[Header("----ステージ関係")]
	[Header("--ステージボタン管理用")]
	[SerializeField]
	private MenuButtonGroup m_StageButtonGroup;

	[Header("--スクロール機能")]
	[SerializeField]
	private ScrollRect m_ScrollRect;

	[Header("--ステージ項目")]
	[SerializeField]
	private StageSelectItem m_StageSelectPref;

	[Header("----クエスト関係")]
	[Header("--クエスト管理用")]
	[SerializeField]
	private MenuButtonGroup m_QuestButtonGroup;

	[Header("クエスト選択グループ")]
	[SerializeField]
	private QuestSelectGroup m_QuestGroup;

	[Header("アトラス")]
	[SerializeField]
	private UnityUIAtlas m_Atlas;

	private Action<int, int> m_OnSelectQuest;

	private MenuStageBattleSelect m_StageBattleSelect;

	private List<StageSelectItem> m_Items;

	private StageSelectItem m_OpeningItem;

	private Coroutine m_AnimCoroutine;

	private Action<int, int> m_OnSelectAreaDetail;

	private const int NULL_CHAPTER_INDEX = -1;

	/// <summary>
	/// A value of -1 means no stage is expanded. Init, SelectStage and CloseQuest set it.
	/// </summary>
	public int openingIndex
	{
		get;
		private set;
	}

	private void Start()
	{
		CommonUI.Show(CommonUI.MenuKind.Battle);
		CommonUI.HideFooter();
		CommonUI.ShowHome();
		CommonUI.ShowBP();
		CommonUI.ShowStone();
		m_StageButtonGroup.onClickEvent += new Action<int>(OnClickStage);
		m_QuestButtonGroup.onClickEvent += new Action<int>(OnClickQuest);
	}

	public void Init(Action<int, int> onSelectquest, List<PresetParameters> questList, Action<int, int> onSelectAreaDetail)
	{
		m_OnSelectQuest = onSelectquest;
		m_OnSelectAreaDetail = onSelectAreaDetail;
		m_Items = new List<StageSelectItem>();
		for (int i = 0; i < questList.Count; i++)
		{
			StageSelectItem stageSelectItem = UnityEngine.Object.Instantiate<StageSelectItem>(m_StageSelectPref);
			stageSelectItem.transform.SetParent(m_ScrollRect.content.transform);
			stageSelectItem.transform.localPosition = new Vector3(0f, 0f, 0f);
			stageSelectItem.transform.localScale = new Vector3(1f, 1f, 1f);
			stageSelectItem.Init(i, questList[i]);
			m_Items.Add(stageSelectItem);
		}
		// Runs only after every new item has been parented under the scroll content.
		m_StageButtonGroup.ResetChildReference();
		openingIndex = -1;
	}

	public IEnumerator InitOpenStage()
	{
		// Opens the last stage without a sound, so with 5 quests it opens index 4. The short wait
		// lets the expansion begin before the list scrolls to the bottom, where a normalized
		// position of 0 is the bottom.
		SelectStage(m_Items.Count - 1, false);
		yield return new WaitForSeconds(0.2f);
		m_ScrollRect.verticalNormalizedPosition = 0f;
		yield break;
	}

	private void OnClickStage(int index)
	{
		SelectStage(index, true);
	}

	private void SelectStage(int index, bool playSe)
	{
		// Stage clicks are ignored while an open or close animation is running.
		if (m_AnimCoroutine != null)
		{
			return;
		}
		// Selecting the stage that is already open collapses it instead.
		if (openingIndex == index)
		{
			CloseQuest();
			SoundManager.PlaySE(3u, false);
			return;
		}
		if (playSe)
		{
			SoundManager.PlaySE(1u, false);
		}
		openingIndex = index;
		m_AnimCoroutine = StartCoroutine(ShowStoryCoroutine(m_Items[index]));
	}

	private IEnumerator ShowStoryCoroutine(StageSelectItem item)
	{
		RectTransform QuestPos = m_QuestGroup.rectTransform;
		if (m_OpeningItem != null)
		{
			yield return m_QuestGroup.Hide();
			// This shrink is not awaited, so the old item collapses while the new one grows.
			m_OpeningItem.ResizeAnime(item.baseHeight, TweenCoroutines.EaseType.OutQuad, false);
		}
		m_OpeningItem = item;
		// The item grows by the panel's height, for example a base of 100 plus a panel of 300
		// gives 400. This finishes before the panel is moved into it.
		yield return item.ResizeAnime(item.baseHeight + QuestPos.sizeDelta.y, TweenCoroutines.EaseType.OutQuad, true);
		QuestPos.SetParent(item.rectTransform, false);
		QuestPos.anchoredPosition = new Vector2(0f, 16f);
		QuestPos.sizeDelta = new Vector2(0f, QuestPos.sizeDelta.y);
		m_QuestGroup.Show(item.m_dataQest, new Action<int>(OnClickDetile));
		m_AnimCoroutine = null;
		yield break;
	}

	public YieldInstruction CloseQuest()
	{
		if (openingIndex == -1)
		{
			return null;
		}
		// Unlike SelectStage, closing interrupts any running animation.
		if (m_AnimCoroutine != null)
		{
			StopCoroutine(m_AnimCoroutine);
		}
		m_AnimCoroutine = StartCoroutine(CloseQuestCoroutine(m_Items[openingIndex]));
		// Cleared right after the start so that later clicks see the closed state at once. Callers
		// can yield on the returned coroutine, which is null when nothing was open.
		openingIndex = -1;
		return m_AnimCoroutine;
	}

	private IEnumerator CloseQuestCoroutine(StageSelectItem item)
	{
		yield return m_QuestGroup.Hide();
		// m_OpeningItem stays set after closing, so the next open hides and resizes it again.
		yield return m_OpeningItem.ResizeAnime(item.baseHeight, TweenCoroutines.EaseType.OutQuad, false);
		m_AnimCoroutine = null;
		yield break;
	}

	private void OnClickQuest(int index)
	{
		SoundManager.PlaySE(2u, false);
		if (m_OnSelectQuest != null)
		{
			// Passes openingIndex, which is -1 if no stage is open.
			m_OnSelectQuest(openingIndex, index);
		}
	}

	private void OnClickDetile(int index)
	{
		SoundManager.PlaySE(2u, false);
		if (m_OnSelectAreaDetail != null)
		{
			m_OnSelectAreaDetail(openingIndex, index);
		}
	}
}
