/*
 * Shows a confirmation popup for retiring from a battle, with a longer warning when the battle
 * manager holds collected rewards. In that case it starts one loader coroutine per reward, waits
 * until all have reported back, then builds one item view per reward that received an icon. Yes
 * and No each run their own callback first, then arrange for the close callback to run once the
 * popup has closed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class PopupBattleRetireConf : PopupBase
{
	private struct RewardSlot
	{
		public ulong rewardId;

		public string rewardLabel;

		public Sprite rewardIcon;

		public GameDataRecord rewardData;

		public RewardSlot(ulong id, string label, Sprite icon, GameDataRecord data)
		{
			rewardId = id;
			rewardLabel = label;
			rewardIcon = icon;
			rewardData = data;
		}

		public void AssignSlotG(ulong id, string label, Sprite icon)
		{
			rewardId = id;
			rewardLabel = label;
			rewardIcon = icon;
		}
	}

	[SerializeField]
	[Header("--報酬アイテム")]
	private Text m_Message;

	[SerializeField]
	[Header("--報酬アイテム")]
	private GameObject m_Item;

	[SerializeField]
	[Header("--報酬アイテムの親")]
	private GameObject m_ItemParent;

	private RewardSlot[] rewardSlots;

	private List<GameObject> rewardItems;

	private Action onYes;

	private Action onNo;

	private Action onClose;

	public void Open(Action fnOnYes, Action fnOnNo, Action fnOnClose)
	{
		onYes = fnOnYes;
		onNo = fnOnNo;
		onClose = fnOnClose;
		string empty = string.Empty;
		List<GameDataRecord> getRewardData = SingletonMonoBehaviour<BattleManager>.Instance.GetRewardData;
		if (rewardItems == null)
		{
			rewardItems = new List<GameObject>();
		}
		if (getRewardData.Count != 0)
		{
			// One slot per reward, indexed like the reward list, so each loader fills only its own
			// entry.
			rewardSlots = new RewardSlot[getRewardData.Count];
			StartCoroutine(LoadRewards(getRewardData, delegate
			{
				CreateRewardItems();
			}));
			m_Message.text = TextLocalizer.GetText(TextCategory.Menu, TextKeys.PAGBPMCAOCC, "- バトルから撤退しますか？\n今まで獲得した報酬はすべて失われます。");
			m_Message.alignment = TextAnchor.UpperCenter;
		}
		else
		{
			m_Message.text = TextLocalizer.GetText(TextCategory.Menu, TextKeys.FLHOMOAFCCG, "- バトルから撤退しますか？");
			m_Message.alignment = TextAnchor.MiddleCenter;
		}
		Open(empty, OnNo);
	}

	private IEnumerator LoadRewards(List<GameDataRecord> rewards, Action onComplete)
	{
		// Each child loader decrements this counter once it finishes; with three rewards it goes
		// 3, 2, 1, 0 before onComplete runs.
		int remaining = rewards.Count;
		for (int i = 0; i < rewards.Count; i++)
		{
			StartCoroutine(LoadReward(i, rewards[i], delegate
			{
				remaining--;
			}));
		}
		// Polls once per frame, so item creation starts only after every slot has been filled.
		while (remaining > 0)
		{
			yield return null;
		}
		onComplete();
	}

	private IEnumerator LoadReward(int slotIndex, GameDataRecord reward, Action onComplete)
	{
		// The slot and its reward data are stored before loading, so a loader that never calls
		// back leaves the icon null.
		rewardSlots[slotIndex] = new RewardSlot(0ul, string.Empty, null, reward);
		yield return UserSession.LoadRewardResource((GameConfig.ResourceCategory)reward.RewardType, reward.RewardTypeValue, delegate(string label, ulong id, Sprite icon)
		{
			rewardSlots[slotIndex].AssignSlotG(id, label, icon);
		});
		onComplete();
	}

	private void CreateRewardItems()
	{
		for (int i = 0; i < rewardSlots.Length; i++)
		{
			// Rewards whose icon did not load get no item view.
			if (!(rewardSlots[i].rewardIcon == null))
			{
				GameObject gameObject = UnityEngine.Object.Instantiate(m_Item);
				NumberFormatter.AddChild(m_ItemParent, gameObject);
				gameObject.GetComponent<RewardItem>().Init(rewardSlots[i].rewardIcon, rewardSlots[i].rewardData.RewardCount, (GameConfig.ResourceCategory)rewardSlots[i].rewardData.RewardType, rewardSlots[i].rewardData.RewardTypeValue);
				rewardItems.Add(gameObject);
			}
		}
	}

	public void OnYes()
	{
		onYes?.Invoke();
		// The close callback is attached to Closed and runs after Close finishes, not before.
		Closed += delegate
		{
			onClose();
		};
		Close();
	}

	public void OnNo()
	{
		onNo?.Invoke();
		Closed += delegate
		{
			onClose();
		};
		Close();
	}
}
