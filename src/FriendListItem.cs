/*
 * Fills one friend-list row from a profile record: name, level, login text, a friend-type icon
 * taken from an atlas, and a card thumbnail. A tap reports the row's user id through a stored
 * callback. Init stores the record and a thumbnail index. SetUpdateThumnailCallback later asks a
 * supplied function for the sprite at that index, and it re-initializes the thumbnail only until a
 * non-null sprite has been applied. Init must run before that method, which reads the stored
 * record. Every Bind method forwards its arguments to Init unchanged.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class FriendListItem : MonoBehaviour
{
	[SerializeField]
	private Text m_UserNameLbl;

	[SerializeField]
	private Text m_UserLevelLbl;

	[SerializeField]
	private Text m_LastLoginLbl;

	[SerializeField]
	private Image m_FriendTypeImg;

	[SerializeField]
	private BattleCardThum m_CardThumnail;

	[SerializeField]
	private UnityUIAtlas m_CommonUIAtlas;

	private Action<uint> m_OnClickCallback;

	private uint m_UserId;

	/// <summary>
	/// Becomes true only once a non-null sprite has reached the card thumbnail. After that, further
	/// SetThumbnail calls do nothing.
	/// </summary>
	private bool m_IsThumbnailSet;

	/// <summary>
	/// Key passed to the getThumbnail function in SetUpdateThumnailCallback to fetch this row's
	/// sprite.
	/// </summary>
	private int m_ThumbnailIndex;

	private UserProfileRecord m_UserData;

	public void Init(UserProfileRecord userData, Sprite thumbnail, int thumbnailIndex, Action<uint> onClick)
	{
		// Cleared first so the SetThumbnail call below always re-initializes the card. Without
		// this, a row initialized again for another friend would keep the previous card image.
		m_IsThumbnailSet = false;
		m_ThumbnailIndex = thumbnailIndex;
		m_UserData = userData;
		m_UserId = m_UserData.UserId;
		m_UserNameLbl.text = m_UserData.UserName;
		m_UserLevelLbl.text = m_UserData.Level.ToString();
		m_LastLoginLbl.text = m_UserData.LoginText;
		// The friend type is mapped to a sprite name, which is then looked up in the common UI
		// atlas.
		string b = FriendTypeText.GetSpriteName(m_UserData.FriendType);
		ImageExtensions.SetSpriteFromAtlas(m_FriendTypeImg, m_CommonUIAtlas, b, false);
		// Rarity is looked up from the record's card id. If the thumbnail is null, the flag stays
		// false, so a later SetUpdateThumnailCallback can still fill it in.
		SetThumbnail(thumbnail, enableTap: false, UserSession.GetCardRare(m_UserData.CardId), m_UserData.CardId);
		// Stored last. A tap before Init finds a null callback and only plays the sound.
		m_OnClickCallback = onClick;
	}

	private void SetThumbnail(Sprite sprite, bool enableTap, int rarity, uint cardId)
	{
		// Example: Init with a null sprite initializes the card and leaves the flag false. A later
		// update returning a sprite initializes it again and sets the flag. Any call after that is
		// skipped.
		if (!m_IsThumbnailSet)
		{
			m_CardThumnail.Init(sprite, enableTap, rarity, cardId, 0u, 0, null, 1, 0, null);
			m_IsThumbnailSet = (sprite != null);
		}
	}

	public void SetUpdateThumnailCallback(Func<int, Sprite> getThumbnail)
	{
		// The sprite comes from the caller's function for the stored index. Rarity and card id are
		// read again from the record kept by Init.
		SetThumbnail(getThumbnail(m_ThumbnailIndex), enableTap: false, UserSession.GetCardRare(m_UserData.CardId), m_UserData.CardId);
	}

	public void OnClickItem()
	{
		// The sound effect plays on every tap, even when no callback is set.
		SoundManager.PlaySE(2u, false);
		if (m_OnClickCallback != null)
		{
			m_OnClickCallback(m_UserId);
		}
	}

	// The friend list's other bind copies call Init under these names.
	public void BindFriendAway(UserProfileRecord userData, Sprite thumbnail, int thumbnailIndex, Action<uint> onClick) { Init(userData, thumbnail, thumbnailIndex, onClick); }
	public void BindFriendBlocked(UserProfileRecord userData, Sprite thumbnail, int thumbnailIndex, Action<uint> onClick) { Init(userData, thumbnail, thumbnailIndex, onClick); }
	public void BindFriendBusy(UserProfileRecord userData, Sprite thumbnail, int thumbnailIndex, Action<uint> onClick) { Init(userData, thumbnail, thumbnailIndex, onClick); }
	public void BindFriendGuest(UserProfileRecord userData, Sprite thumbnail, int thumbnailIndex, Action<uint> onClick) { Init(userData, thumbnail, thumbnailIndex, onClick); }
	public void BindFriendInvited(UserProfileRecord userData, Sprite thumbnail, int thumbnailIndex, Action<uint> onClick) { Init(userData, thumbnail, thumbnailIndex, onClick); }
	public void BindFriendLocked(UserProfileRecord userData, Sprite thumbnail, int thumbnailIndex, Action<uint> onClick) { Init(userData, thumbnail, thumbnailIndex, onClick); }
	public void BindFriendMember(UserProfileRecord userData, Sprite thumbnail, int thumbnailIndex, Action<uint> onClick) { Init(userData, thumbnail, thumbnailIndex, onClick); }
	public void BindFriendModerator(UserProfileRecord userData, Sprite thumbnail, int thumbnailIndex, Action<uint> onClick) { Init(userData, thumbnail, thumbnailIndex, onClick); }
	public void BindFriendMuted(UserProfileRecord userData, Sprite thumbnail, int thumbnailIndex, Action<uint> onClick) { Init(userData, thumbnail, thumbnailIndex, onClick); }
	public void BindFriendOffline(UserProfileRecord userData, Sprite thumbnail, int thumbnailIndex, Action<uint> onClick) { Init(userData, thumbnail, thumbnailIndex, onClick); }
	public void BindFriendOnline(UserProfileRecord userData, Sprite thumbnail, int thumbnailIndex, Action<uint> onClick) { Init(userData, thumbnail, thumbnailIndex, onClick); }
	public void BindFriendPending(UserProfileRecord userData, Sprite thumbnail, int thumbnailIndex, Action<uint> onClick) { Init(userData, thumbnail, thumbnailIndex, onClick); }
	public void BindFriendPrimary(UserProfileRecord userData, Sprite thumbnail, int thumbnailIndex, Action<uint> onClick) { Init(userData, thumbnail, thumbnailIndex, onClick); }
	public void BindFriendRemote(UserProfileRecord userData, Sprite thumbnail, int thumbnailIndex, Action<uint> onClick) { Init(userData, thumbnail, thumbnailIndex, onClick); }
	public void BindFriendRequester(UserProfileRecord userData, Sprite thumbnail, int thumbnailIndex, Action<uint> onClick) { Init(userData, thumbnail, thumbnailIndex, onClick); }
	public void BindFriendSecondary(UserProfileRecord userData, Sprite thumbnail, int thumbnailIndex, Action<uint> onClick) { Init(userData, thumbnail, thumbnailIndex, onClick); }
	public void BindFriendTertiary(UserProfileRecord userData, Sprite thumbnail, int thumbnailIndex, Action<uint> onClick) { Init(userData, thumbnail, thumbnailIndex, onClick); }
}
