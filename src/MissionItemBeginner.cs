/*
 * Drives one row of a beginner mission list. Init stores the mission data and click callback,
 * derives the cleared and received flags from the mission status, sets the button and gray-out,
 * writes the reward count, and asynchronously loads the reward name and sprite, keeping the
 * resource key that OnDestroy releases. Start wires the button to the callback; OnGetReward marks
 * the reward received, refreshes the display and plays the stamp.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MissionItemBeginner : MonoBehaviour
{
	public CharacterConfig missionData { get; private set; }

	public bool isCleared { get; private set; }

	public bool isGotReward { get; private set; }

	/// <summary>
	/// Set by Init; a null callback is swapped for an empty delegate there.
	/// </summary>
	private Action<MissionItemBeginner> m_OnClick;

	/// <summary>
	/// Stays 0 until the reward load callback runs; OnDestroy releases whatever value it holds.
	/// </summary>
	private ulong m_ThumResKey;

	[SerializeField]
	[Header("--ミッション内容")]
	private Text m_MissionDescription;

	[SerializeField]
	[Header("--報酬名")]
	private Text m_RewardName;

	[SerializeField]
	[Header("--報酬数")]
	private Text m_RewardNum;

	[SerializeField]
	[Header("--報酬画像")]
	private Image m_RewardImage;

	[SerializeField]
	[Header("--グレーアウト画像")]
	private GameObject m_Grayout;

	[SerializeField]
	[Header("--受け取りボタン")]
	private Button m_GetButton;

	[SerializeField]
	[Header("--済")]
	private UIEasing m_StampAnime;

	private void Start()
	{
		m_GetButton.onClick.AddListener(delegate
		{
			// Passes this row back so the owner can tell which mission was tapped.
			m_OnClick(this);
		});
	}

	private void OnDestroy()
	{
		SpriteLoader.ReleaseResource(m_ThumResKey);
	}

	public void Init(CharacterConfig _missionData, Action<MissionItemBeginner> _onClick)
	{
		missionData = _missionData;
		m_OnClick = _onClick ?? ((Action<MissionItemBeginner>)delegate
		{
		});
		m_MissionDescription.text = missionData.MissionName;
		isGotReward = (missionData.ReceiveType == MissionStatus.RewardReceived);
		// A received reward also counts as cleared: RewardReceived gives isGotReward and isCleared
		// both true, so the button is hidden and the gray-out shown.
		isCleared = (missionData.ReceiveType == MissionStatus.Cleared || isGotReward);
		UpdateShowState();
		m_RewardNum.text = "×" + missionData.RewardData.RewardCount;
		UserSession.LoadRewardResource((GameConfig.ResourceCategory)missionData.RewardData.RewardType, missionData.RewardData.RewardTypeValue, delegate(string name, ulong key, Sprite sprite)
		{
			m_RewardName.text = name;
			m_RewardImage.sprite = sprite;
			m_ThumResKey = key;
		});
	}

	public void SetStampEnable(bool enable)
	{
		m_StampAnime.gameObject.SetActive(enable);
		if (enable)
		{
			// Shows the last animation state without playing it; with StatusCount 3 it jumps to
			// index 2.
			m_StampAnime.SetAnimeProgress(m_StampAnime.StatusCount - 1);
		}
		else
		{
			m_StampAnime.Reset();
		}
	}

	public void OnGetReward()
	{
		isGotReward = true;
		UpdateShowState();
		PlayStamp();
	}

	private void UpdateShowState()
	{
		m_GetButton.gameObject.SetActive(isCleared && !isGotReward);
		m_Grayout.SetActive(isCleared);
	}

	private CustomYieldInstruction PlayStamp()
	{
		m_StampAnime.gameObject.SetActive(true);
		m_StampAnime.Reset();
		m_StampAnime.Play(delegate
		{
			SoundManager.PlaySE(14u, false);
		});
		// Callers can yield on this until the stamp stops; OnGetReward discards it.
		return m_StampAnime.WaitForStop();
	}
}
