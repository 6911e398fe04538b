/*
 * A Unity menu where the player looks up another player by numeric ID. Typing in the input field
 * turns the search button on or off, and a search sends a server request. The response is handled
 * on a coroutine that shows a not-found notice or, for a match, loads the player's card sprite
 * before opening a result popup. The popup gets ReleaseFriendIcon to free that sprite. Home and
 * back fade out before loading another menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FriendSearchMenu : BaseMenu
{
	private static readonly Color32 EnabledLabelColor = new Color32(60, 60, 60, 255);

	private static readonly Color32 DisabledLabelColor = new Color32(180, 180, 180, 255);

	private const string SearchButtonOnSprite = "com_btn_m_off_white";

	private const string SearchButtonOffSprite = "com_btn_m_gray";

	[SerializeField]
	private Text m_PlayerIdLbl;

	[SerializeField]
	private InputField m_TextInputField;

	[SerializeField]
	private Image m_SearchBtnImg;

	[SerializeField]
	private Button m_SearchBtn;

	[SerializeField]
	private Text m_SearchBtnLbl;

	[SerializeField]
	private UnityUIAtlas m_CommonUIAtlas;

	private Sprite m_FriendIconSprite;

	/// <summary>
	/// Handle from the cached loader, stored so ReleaseFriendIcon can free the sprite after the
	/// result popup is done with it.
	/// </summary>
	private ulong m_FriendIconHandle;

	private void ReleaseFriendIcon()
	{
		SpriteLoader.ReleaseResource(m_FriendIconHandle);
	}

	/// <summary>
	/// Waits for the loader coroutine, so its callback has set m_FriendIconSprite before
	/// ShowSearchResult passes the sprite to the popup.
	/// </summary>
	private IEnumerator LoadFriendIcon(uint cardId)
	{
		yield return StartCoroutine(SpriteLoader.LoadSpriteByIdCached(cardId, delegate(ulong handleId, ResourceHandle handle, Sprite sprite)
		{
			m_FriendIconSprite = sprite;
			m_FriendIconHandle = handleId;
		}));
	}

	private void OnSearchResponse(object response)
	{
		StartCoroutine(ShowSearchResult(response));
	}

	/// <summary>
	/// Swaps sprite and label colour along with Button.enabled, so the button's look always matches
	/// whether it accepts clicks.
	/// </summary>
	private void SetSearchButtonEnabled(bool enabled)
	{
		if (enabled)
		{
			ImageExtensions.SetSprite(m_SearchBtnImg, m_CommonUIAtlas.GetSprite(SearchButtonOnSprite), false);
			m_SearchBtnLbl.color = EnabledLabelColor;
			m_SearchBtn.enabled = true;
		}
		else
		{
			ImageExtensions.SetSprite(m_SearchBtnImg, m_CommonUIAtlas.GetSprite(SearchButtonOffSprite), false);
			m_SearchBtnLbl.color = DisabledLabelColor;
			m_SearchBtn.enabled = false;
		}
	}

	private void SearchFriend(string playerId)
	{
		Hashtable inputData = new Hashtable
		{
			{ "userID", UserSession.CurrentSession },
			{ "playerID", playerId }
		};
		Api.Request("friend/search", inputData, OnSearchResponse, OnSearchError, true);
	}

	public void OnSearch()
	{
		SoundManager.PlaySE(2u, false);
		// Entering your own ID shows a notice and sends no request.
		if (UserSession.PlayerId.ToString() == m_TextInputField.text)
		{
			PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.ConfirmTitle, string.Empty), TextLocalizer.GetText(TextKeys.FriendSearchOwnIdMessage, string.Empty), null);
		}
		else
		{
			SearchFriend(m_TextInputField.text);
		}
	}

	public void OnHome()
	{
		SoundManager.PlaySE(2u, false);
		ScreenManager.FadeEnabled = true;
		ScreenManager.FadeOut(LoadMainMenu);
	}

	/// <summary>
	/// Brings back the footer that ShowTitle hid on entry.
	/// </summary>
	public override void OnExit()
	{
		base.OnExit();
		CommonUI.ShowFooter();
	}

	public void OnValueChanged()
	{
		// Non-blank text that parses as an int enables the button, and other text clears the
		// field. For example, "12a" fails to parse, and so does "3000000000", which is above
		// int.MaxValue.
		if (!string.IsNullOrEmpty(m_TextInputField.text) && m_TextInputField.text.Trim().Length != 0)
		{
			int result = 0;
			if (int.TryParse(m_TextInputField.text, out result))
			{
				SetSearchButtonEnabled(true);
			}
			else
			{
				m_TextInputField.text = null;
			}
		}
		else
		{
			SetSearchButtonEnabled(false);
		}
	}

	public override void Init(Dictionary<string, object> param)
	{
		base.Init(param);
		m_PlayerIdLbl.text = UserSession.PlayerId.ToString();
		// The field starts empty, so search stays off until valid digits are typed.
		SetSearchButtonEnabled(false);
		ShowTitle();
		// Fading is switched off after the fade-in, and OnHome and OnBack switch it back on before
		// fading out.
		ScreenManager.FadeIn(delegate
		{
			ScreenManager.FadeEnabled = false;
		});
	}

	public void onStoneShop()
	{
	}

	private void OnFollowRequest(uint userId, string userName)
	{
		UserSession.RequestFollow(userId, userName, 1, null);
	}

	private void ShowTitle()
	{
		CommonUI.ShowTitle(CommonUI.TitleKind.Other, TextLocalizer.GetText(TextKeys.FriendSearchTitle, string.Empty));
		CommonUI.HideFooter();
		CommonUI.ShowHome();
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
	}

	private static void LoadMainMenu()
	{
		UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true);
	}

	private static void LoadFriendListMenu()
	{
		UnitySceneManager.LoadMenu(SceneId.FriendListMenu, null, true);
	}

	protected override void OnBack()
	{
		base.OnBack();
		ScreenManager.FadeEnabled = true;
		ScreenManager.FadeOut(LoadFriendListMenu);
	}

	private IEnumerator ShowSearchResult(object response)
	{
		if (response == null)
		{
			yield break;
		}
		FriendListEntry entry = new FriendListEntry(response);
		switch (entry.ResultType)
		{
		// Result type 201 means no player was found, and 1 means a match. Any other value shows
		// nothing.
		case 201:
			PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.ConfirmTitle, string.Empty), TextLocalizer.GetText(TextKeys.FriendNotFoundMessage, string.Empty), null);
			break;
		case 1:
			yield return LoadFriendIcon(entry.CardId);
			PopupManager.ShowPopupFriendSearchResult(TextLocalizer.GetText(TextKeys.FriendSearchResultTitle, string.Empty), entry, m_FriendIconSprite, OnFollowRequest, ReleaseFriendIcon);
			break;
		}
	}

	/// <summary>
	/// A failed search only waits one frame.
	/// </summary>
	private IEnumerator OnSearchError()
	{
		yield return null;
	}
}
