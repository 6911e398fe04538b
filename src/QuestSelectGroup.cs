/*
 * Shows and hides a row of quest buttons by fading a CanvasGroup. Awake starts the row invisible
 * and ignoring clicks. Show turns on the buttons that have both a help entry in the current
 * quest's master record and an area entry, fades the row in, and only then accepts clicks. Hide
 * stops clicks at once and fades out. Both go through one tracked tween, so starting a new fade
 * stops the one still running.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class QuestSelectGroup : MonoBehaviour
{
	const float FADE_TIME = 0.1f;

	// Property
	public RectTransform rectTransform { get; private set; }

	public MenuButtonGroup buttonGroup
	{
		get { return m_ButtonGroup; }
	}

	// InspectorのButtonGroup登録用
	[SerializeField, Header("--ボタン管理用")]
	private MenuButtonGroup m_ButtonGroup;

	[SerializeField, Header("--alpha調整用")]
	CanvasGroup m_CanvasGroup;

	[SerializeField, Header("--alpha調整用")]
	private QuestSelectButton[] m_Button;

	[SerializeField, Header("アトラス")]
	private UnityUIAtlas m_Atlas;

	// コルーチン管理用
	private Coroutine m_AnimCoroutine   = null;

	// Use this for initialization
	void Awake()
	{
		// Awake must run before Show, because Show uses the layout group that is fetched here.
		m_CanvasGroup.alpha = 0f;
		m_CanvasGroup.blocksRaycasts = false;
		rectTransform = GetComponent<RectTransform>();
		m_Layout = GetComponent<HorizontalLayoutGroup>();
	}

	private IEnumerator AlphaCoroutine(float to, Action onEnd)
	{
		if (m_AnimCoroutine != null)
		{
			StopCoroutine(m_AnimCoroutine);
		}
		// The fade starts from the current alpha, so if it interrupts a half-finished fade it
		// carries on from that point.
		float from = m_CanvasGroup.alpha;

		m_AnimCoroutine = StartCoroutine(TweenCoroutines.Tween(FADE_TIME,
			t => {
				m_CanvasGroup.alpha = Mathf.Lerp(from, to, t);
			},
			null
		));
		yield return m_AnimCoroutine;

		if (onEnd != null)
		{
			onEnd();
		}
	}

	public YieldInstruction Show(PresetParameters quest, System.Action<int> onDetailButtonCallback)
	{
		QuestMaster stageInfo = MasterTable<QuestMaster>.FindWithIndex(quest.CurrentQuestId.ToString());
		int stageLength = stageInfo.Helps().Count;
		// Spacing is reset before the loop so that the corrections from earlier calls do not add
		// up.
		m_Layout.spacing = 0f;
		// m_Button must hold at least contentsCount entries, because it is indexed up to that
		// count.
		for (int i = 0; i < m_ButtonGroup.contentsCount; i++)
		{
			if (i < stageLength && i < quest.AreaEntries.Count)
			{
				m_Button[i].gameObject.SetActive(true);
				m_Button[i].Init(i, m_Atlas, quest.AreaEntries[i], onDetailButtonCallback);
			}
			else
			{
				m_Button[i].gameObject.SetActive(false);

				// レイアウをずれる分の補正値をいれる
				m_Layout.spacing = m_Layout.spacing - 100f;
			}
		}

		return StartCoroutine(AlphaCoroutine(1f, () => { m_CanvasGroup.blocksRaycasts = true; }));
	}

	private HorizontalLayoutGroup m_Layout;
	public YieldInstruction Hide()
	{
		// Clicks are blocked before the fade starts, so taps during the fade-out are ignored.
		m_CanvasGroup.blocksRaycasts = false;
		return StartCoroutine(AlphaCoroutine(0f, null));
	}
}
