/*
 * Shows one daily mission row: its description, progress gauge and count, reward name and icon,
 * and a receive button whose look follows the mission's status. Init stores the record and click
 * callback, refreshes progress, and asks UserSession for the reward resource, whose callback fills
 * the reward display and keeps the resource key that OnDestroy releases. Start sends button clicks
 * to the stored callback, and OnGetReward redraws progress after the status changes.
 */
using UnityEngine;
using UnityEngine.UI;
using static GameConfig;

public class MissionItemDaily : MonoBehaviour
{
	[Header("--ミッション内容")]
	[SerializeField]
	private Text m_MissionDescription;

	[Header("--報酬テキスト")]
	[SerializeField]
	private Text m_RewardText;

	[Header("--報酬表示用")]
	[SerializeField]
	private RewardItem m_RewardItem;

	[Header("--受け取りボタン")]
	[SerializeField]
	private Button m_GetButton;

	[Header("--受け取りボタン切り替え用")]
	[SerializeField]
	private SwitchMultiObject m_GetButtonSwitch;

	[Header("--達成率数値")]
	[SerializeField]
	private Text m_ProgressNum;

	[Header("--達成率ゲージ")]
	[SerializeField]
	private UIGauge m_ProgressGauge;

	private System.Action<MissionItemDaily> m_OnClick;

	private ulong m_ThumResKey;

	public DailyMissionRecord missionData { get; private set; }

	public bool canGetReward => missionData.ReceiveType == MissionStatus.Cleared;

	public string itemName { get; private set; }

	public int itemNum => missionData.RewardData.RewardCount;

	private void Start()
	{
		m_GetButton.onClick.AddListener(delegate
		{
			m_OnClick(this);
		});
	}

	private void OnDestroy()
	{
		SpriteLoader.ReleaseResource(m_ThumResKey);
	}

	public void Init(DailyMissionRecord _missionData, System.Action<MissionItemDaily> _onClick)
	{
		missionData = _missionData;
		// A null callback becomes a no-op, so the button listener can invoke it without a null
		// check once Init has run.
		m_OnClick = _onClick ?? new System.Action<MissionItemDaily>(delegate
		{
		});
		m_MissionDescription.text = missionData.MissionName;
		UpdateShowState();
		ResourceCategory rewardCategory = (ResourceCategory)missionData.RewardData.RewardType;
		UserSession.LoadRewardResource(rewardCategory, missionData.RewardData.RewardTypeValue, delegate (string rewardName, ulong resKey, Sprite sprite)
		{
			itemName = rewardName;
			m_RewardText.text = string.Format("{0}×{1}", itemName, missionData.RewardData.RewardCount);
			m_RewardItem.Init(sprite, missionData.RewardData.RewardCount, rewardCategory, missionData.RewardData.RewardTypeValue);
			// Kept so OnDestroy can release the loaded sprite resource.
			m_ThumResKey = resKey;
			// Only reward type 3 gets a tap handler, which opens the card detail with the given
			// ids from the daily mission scene.
			if (missionData.RewardData.RewardType == 3)
			{
				m_RewardItem.Init(sprite, missionData.RewardData.RewardCount, rewardCategory, missionData.RewardData.RewardTypeValue, 0u, delegate (uint id, uint subId)
				{
					UserSession.OpenCardDetail(id, subId, SceneId.MissionDaily);
				});
			}
			else
			{
				m_RewardItem.Init(sprite, missionData.RewardData.RewardCount, rewardCategory, missionData.RewardData.RewardTypeValue);
			}
		});
	}

	public void OnGetReward()
	{
		UpdateShowState();
	}

	private void UpdateShowState()
	{
		// For example, Count 3 and MaxCount 5 fill the gauge to 0.6.
		m_ProgressGauge.Amount = (float)missionData.Count / (float)missionData.MaxCount;
		m_ProgressNum.text = string.Format(TextLocalizer.GetText(TextCategory.Menu, "mission_percent_complete") + ":{0}/{1}", missionData.Count, missionData.MaxCount);
		// Status value 1 selects switch object 0, value 2 selects object 1, and so on.
		m_GetButtonSwitch.Switch((int)(missionData.ReceiveType - 1));
	}
}
