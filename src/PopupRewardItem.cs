/*
 * Opens a reward popup only after the reward's sprite and name finish loading, filling the text
 * and reward item in the load callback. A loading flag keeps WaitClose waiting through the load,
 * and the loaded resource handle is released on destroy.
 */
using UnityEngine;

public class PopupRewardItem : PopupBase
{
	[Header("--報酬オブジェクト")]
	[SerializeField]
	private RewardItem m_Reward;

	[Header("--本文")]
	[SerializeField]
	private UnityEngine.UI.Text m_Text;

	private ulong m_LoadedResource;

	private bool m_IsLoading;

	protected override void OnDestroy()
	{
		base.OnDestroy();
		SpriteLoader.ReleaseResource(m_LoadedResource);
	}

	public override CustomYieldInstruction WaitClose()
	{
		return new WaitWhile(IsOpenOrLoading);
	}

	/// <summary>
	/// True while visible or still loading, so waiting right after Open doesn't end before the
	/// popup appears.
	/// </summary>
	private bool IsOpenOrLoading()
	{
		if (!IsVisible)
		{
			return m_IsLoading;
		}
		return true;
	}

	public void Open(string _btnLabel, string _textFormat, GameDataRecord _rewardData)
	{
		string btnLabel = _btnLabel;
		string textFormat = _textFormat;
		GameDataRecord rewardData = _rewardData;
		m_IsLoading = true;
		GameConfig.ResourceCategory category = (GameConfig.ResourceCategory)rewardData.RewardType;
		ScreenManager.FadeEnabled = true;
		UserSession.LoadRewardResource(category, rewardData.RewardTypeValue, delegate(string resourceName, ulong resourceHandle, Sprite sprite)
		{
			ScreenManager.FadeEnabled = false;
			// {0} takes the resource name, {1} the reward count.
			m_Text.text = string.Format(textFormat, resourceName, rewardData.RewardCount);
			m_Reward.Init(sprite, rewardData.RewardCount, category, rewardData.RewardTypeValue);
			m_LoadedResource = resourceHandle;
			m_IsLoading = false;
			Open(btnLabel, Close);
		});
	}
}
