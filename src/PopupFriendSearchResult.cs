/*
 * Shows a found user's card thumbnail, name, level, last login and friend type in a popup, then
 * reports how it was dismissed. Open fills the widgets and stores the callbacks. The close, no and
 * follow handlers only record an exit choice and call Close. OnDestroy later reads that choice: it
 * calls the enter callback with the stored user id and name only after a follow, and calls the
 * closed callback on every exit.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupFriendSearchResult : PopupBase
{
	private enum ExitChoice
	{
		Close,
		Enter
	}

	[SerializeField]
	private BattleCardThum m_CardThum;

	[SerializeField]
	private GameObject m_FollowedObj;

	[SerializeField]
	private GameObject m_NotFollowObj;

	[SerializeField]
	private GameObject m_TouchBackGuard;

	[SerializeField]
	private Image m_FriendTypeImg;

	[SerializeField]
	private Text m_UserNameLbl;

	[SerializeField]
	private Text m_UserLevelLbl;

	[SerializeField]
	private Text m_LastLoginLbl;

	[SerializeField]
	private UnityUIAtlas m_CommonUIAtlas;

	/// <summary>
	/// Starts as Close, so any exit other than OnFollow skips the enter callback.
	/// </summary>
	private ExitChoice m_Mode;

	private uint m_UserId;

	private string m_UserName;

	private Action<uint, string> m_OnEnter;

	private Action m_OnClosed;

	/// <summary>
	/// Differs from OnClickNo only in the sound effect it plays.
	/// </summary>
	public void ClosePopup()
	{
		SoundManager.PlaySE(6u, false);
		m_Mode = ExitChoice.Close;
		Close();
	}

	public void OnClickNo()
	{
		SoundManager.PlaySE(3u, false);
		m_Mode = ExitChoice.Close;
		Close();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		// The callbacks run here, after destruction, not in the click handlers, and fading is
		// switched on before entering.
		if (m_Mode == ExitChoice.Enter && m_OnEnter != null)
		{
			ScreenManager.FadeEnabled = true;
			m_OnEnter(m_UserId, m_UserName);
		}
		if (m_OnClosed != null)
		{
			m_OnClosed();
		}
	}

	public void Open(string title, FriendListEntry entry, Sprite cardSprite, Action<uint, string> onEnter, Action onClosed = null)
	{
		m_UserId = entry.UserId;
		m_UserName = entry.UserName;
		m_CardThum.Init(cardSprite, is_trance_asset: false, UserSession.GetRarityFrameSpriteName(entry.CardId), entry.CardId, 0u, 0, null, 1, 0, null);
		m_OnClosed = onClosed;
		// Friend type 0 hides the type icon; any other value picks an atlas sprite built from the
		// type.
		if (entry.FriendType == 0)
		{
			m_FriendTypeImg.gameObject.SetActive(false);
		}
		else
		{
			string text = FriendTypeText.CreateFollowerTextureString(entry.FriendType);
			ImageExtensions.SetSpriteFromAtlas(m_FriendTypeImg, m_CommonUIAtlas, text, false);
		}
		// Types 1 and 3 show the followed state with the touch-back guard; every other type shows
		// the not-followed state.
		if (entry.FriendType != 1 && entry.FriendType != 3)
		{
			m_NotFollowObj.SetActive(true);
			m_FollowedObj.SetActive(false);
			m_TouchBackGuard.SetActive(false);
		}
		else
		{
			m_FollowedObj.SetActive(true);
			m_TouchBackGuard.SetActive(true);
			m_NotFollowObj.SetActive(false);
		}
		m_UserNameLbl.text = entry.UserName;
		m_UserLevelLbl.text = entry.Level.ToString();
		m_LastLoginLbl.text = entry.LastLoginText;
		m_OnEnter = onEnter;
		gameObject.SetActive(true);
		Open(title, ClosePopup);
	}

	public void OnFollow()
	{
		SoundManager.PlaySE(2u, false);
		m_Mode = ExitChoice.Enter;
		Close();
	}
}
