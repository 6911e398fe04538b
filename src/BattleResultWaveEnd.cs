/*
 * Shows the rewards earned at the end of a wave, then waits for the player to confirm. Initialize
 * must run first, because it creates the reward effect and the item list. Disp allocates one slot
 * per reward and loads each reward's resources in parallel coroutines. Once every load has
 * reported back, it builds item views and starts the fade-in timeline. OnOK stops all pending
 * work, destroys the views, releases the loaded resources and invokes the end callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleResultWaveEnd : MonoBehaviour
{
	[SerializeField]
	private CanvasGroup m_CnvsGrp;

	[SerializeField]
	private CanvasGroup m_BackgroundGrp;

	[Header("--報酬アイテム")]
	[SerializeField]
	private GameObject m_Item;

	[SerializeField]
	[Header("--報酬アイテムの親")]
	private GameObject m_ItemParent;

	private Action m_EndCallBack;

	/// <summary>
	/// Running timeline, or null. It is cleared when the timeline finishes and in OnOK, so the next
	/// Disp can start the timeline again.
	/// </summary>
	private Coroutine m_Corou;

	private GameObject m_MissonEff;

	private List<GameObject> m_RewardItemList;

	private RewardSlot[] m_RewardDatas;

	public virtual void Initialize(Action endCallback = null)
	{
		m_EndCallBack = endCallback;
		m_MissonEff = SingletonMonoBehaviour<BattleDataFactory>.Instance.CreateWaveEndRewardEff(base.transform, Vector3.zero);
		m_MissonEff.SetActive(value: false);
		m_RewardItemList = new List<GameObject>();
	}

	public void Disp(List<GameDataRecord> reward_data_list, Action endCallback = null)
	{
		m_EndCallBack = endCallback;
		// Both groups start transparent so that TimeLine can fade them in.
		m_CnvsGrp.alpha = 0f;
		m_BackgroundGrp.alpha = 0f;
		base.gameObject.SetActive(value: true);
		m_RewardDatas = new RewardSlot[reward_data_list.Count];
		StartCoroutine(GetRewadResource(reward_data_list, delegate
		{
			LoadEndDisp();
		}));
	}

	private void LoadEndDisp()
	{
		for (int i = 0; i < m_RewardDatas.Length; i++)
		{
			// A slot whose load never supplied a sprite keeps the null icon from LoadResource and
			// gets no item view.
			if (m_RewardDatas[i].icon != null)
			{
				GameObject item = UnityEngine.Object.Instantiate(m_Item);
				NumberFormatter.AddChild(m_ItemParent, item);
				item.GetComponent<RewardItem>().Init(m_RewardDatas[i].icon, m_RewardDatas[i].data.RewardCount, (GameConfig.ResourceCategory)m_RewardDatas[i].data.RewardType, m_RewardDatas[i].data.RewardTypeValue);
				m_RewardItemList.Add(item);
			}
		}
		if (m_Corou == null)
		{
			m_Corou = StartCoroutine(TimeLine());
		}
	}

	public void Hide()
	{
		base.gameObject.SetActive(value: false);
	}

	protected virtual IEnumerator TimeLine()
	{
		SoundManager.PlaySE(24u, false);
		// Fades the background first; the reward effect and the main group appear only after that
		// fade finishes.
		yield return StartCoroutine(UtilBattle.ChangeValue(0f, 1f, 0.2f, delegate(float percent)
		{
			m_BackgroundGrp.alpha = percent;
		}));
		m_MissonEff.SetActive(value: true);
		yield return StartCoroutine(UtilBattle.ChangeValue(0f, 1f, 0.2f, delegate(float percent)
		{
			m_CnvsGrp.alpha = percent;
		}));
		if (TutorialManager.IsTutorialPending)
		{
			yield return new WaitForSeconds(1f);
			SingletonMonoBehaviour<TutorialManager>.Instance.TutorialBattleDesc(TutorialManager.BattleCheckKind.AreaReward);
		}
		m_Corou = null;
	}

	private IEnumerator GetRewadResource(List<GameDataRecord> reward_data_list, Action loadEndCallback)
	{
		// Each LoadResource callback lowers this shared counter. With an empty list the count
		// starts at 0, so loadEndCallback runs at once.
		int loadCount = reward_data_list.Count;
		for (int i = 0; i < reward_data_list.Count; i++)
		{
			StartCoroutine(LoadResource(i, reward_data_list[i], delegate
			{
				loadCount--;
			}));
		}
		while (loadCount > 0)
		{
			yield return null;
		}
		loadEndCallback();
	}

	private IEnumerator LoadResource(int index, GameDataRecord reward_data, Action loadEndCallback)
	{
		// Pre-filling the slot with id 0 and a null icon marks it as not loaded, for LoadEndDisp
		// and OnOK.
		m_RewardDatas[index] = new RewardSlot(0uL, string.Empty, null, reward_data);
		yield return UserSession.LoadRewardResource((GameConfig.ResourceCategory)reward_data.RewardType, reward_data.RewardTypeValue, delegate(string name, ulong value, Sprite sprite)
		{
			// AssignSlot27 is called on the array element, so the struct is changed in place.
			m_RewardDatas[index].AssignSlot27(value, name, sprite);
		});
		loadEndCallback();
	}

	public void OnOK()
	{
		StopAllCoroutines();
		m_Corou = null;
		for (int i = 0; i < m_RewardItemList.Count; i++)
		{
			UnityEngine.Object.Destroy(m_RewardItemList[i]);
		}
		m_RewardItemList.Clear();
		for (int j = 0; j < m_RewardDatas.Length; j++)
		{
			// Only slots that received a nonzero id from a load hold a resource to release.
			if (m_RewardDatas[j].rewardId != 0L)
			{
				SpriteLoader.ReleaseResource(m_RewardDatas[j].rewardId);
			}
		}
		if (m_EndCallBack != null)
		{
			m_EndCallBack();
		}
	}

	private struct RewardSlot
	{
		public ulong rewardId;

		public string rewardName;

		public Sprite icon;

		public GameDataRecord data;

		public RewardSlot(ulong id, string name, Sprite sprite, GameDataRecord record)
		{
			rewardId = id;
			rewardName = name;
			icon = sprite;
			data = record;
		}

		public void AssignSlot27(ulong id, string name, Sprite sprite)
		{
			rewardId = id;
			rewardName = name;
			icon = sprite;
		}
	}
}
