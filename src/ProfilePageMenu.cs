/*
 * Drives a profile screen for either the player's own profile or another user's. Init sets up the
 * shared header, then either shows a title and fades in (when a "cardStatus" parameter is present)
 * or starts a load routine. The follow button sends a request code chosen by FollowState through
 * UserSession.ChangeFollowStatus. Its reply comes back to OnFollowResponse, which redraws the
 * three follow buttons and the friend-type icon and sets the next code to send. Name and nickname
 * inputs are re-validated on each change to toggle their change buttons. Back and Home fade out to
 * another menu, and destruction releases the card sprites listed in LoadedCardIds.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class ProfilePageMenu : BaseMenu {

	#region Menu inspector
	[SerializeField] GameObject m_FriendProfileObj = null;
	[SerializeField] GameObject m_UserProfileObj = null;

	/*----------------ここまでユーザー-------------------*/
	[SerializeField] UserProfilePageUI m_UserProfileUI = null;
	/*----------------ここから相手-------------------*/
	[SerializeField] FriendProfilePageUI m_FriendProfileUI = null;
	/*------------------------------------------------*/

	/*共有-----------*/
	[SerializeField] UnityEngine.UI.Text m_TotalPowerLbl = null;
	[SerializeField] UnityUIAtlas m_CommonUIAtlas = null;
	
	/*サムネイルする人--------------------*/
	[SerializeField] BattleCardThum m_CardThumnail = null;
	/*ユニット一覧-------------------------*/
	[SerializeField] Transform m_UnitsCardListRoot = null;
	[SerializeField] UnityEngine.UI.Image m_CardStandTexture = null;
	#endregion

	#region Profile Informations
	/// <summary>
	/// Identifies the viewed user in every follow request; both this and TargetFriendCode are
	/// passed unchanged to ChangeFollowStatus.
	/// </summary>
	uint TargetUserId;
	string TargetFriendCode;

	/// <summary>
	/// Picks the request code OnFollowAndRelease sends: Follow sends 1 and FollowRelease sends 2.
	/// Every follow reply resets it through ApplyFollowState.
	/// </summary>
	FollowStateKind FollowState = FollowStateKind.Follow;
	ProfileMode ProfileType = ProfileMode.Friend;
	#endregion

	#region 共有-------------

	private const string RedButtonSprite		= "com_btn_m_off_red";
	private const string GreenButtonSprite		= "com_btn_m_off_green";
	/// <summary>
	/// Filled with EnabledColorName or DisabledColorName, giving "com_btn_s_simple_white" or
	/// "com_btn_s_simple_gray".
	/// </summary>
	private const string ButtonSpriteFormat		= "com_btn_s_simple_{0}";

	private const string EnabledColorName		= "white";
	private const string DisabledColorName		= "gray";

	private Sprite[] CardSprites = null;
	#endregion

	#region リソース管理

	/// <summary>
	/// Holds the ids whose sprites ReleaseLoadedCards hands back to SpriteLoader; it may stay null,
	/// which releases nothing.
	/// </summary>
	List<ulong>		LoadedCardIds			= null;

	#endregion


	public override void Init(Dictionary<string, object> parameters) {
		base.Init(parameters);
		SetupCommonUI();

		// With "cardStatus" present no load routine runs. Only the title is chosen by ProfileType,
		// and fading is switched off once the fade-in ends.
		if(parameters.ContainsKey("cardStatus")) {
			if(ProfileType == ProfileMode.User) {
				CommonUI.ShowTitle(CommonUI.TitleKind.Other, TextLocalizer.GetText(TextKeys.PROFILE_USER_TITLE, string.Empty));
			}
			else {
				CommonUI.ShowTitle(CommonUI.TitleKind.Other, TextLocalizer.GetText(TextKeys.PROFILE_FRIEND_TITLE, string.Empty));
			}
			ScreenManager.FadeIn(()=> {
				ScreenManager.FadeEnabled = false;
			});
		}
		else {
			StartCoroutine(CreateProfileLoadRoutine(parameters));
		}
	}

	/// <summary>
	/// Hides the footer, which OnExit shows again when the menu is left.
	/// </summary>
	void SetupCommonUI() {
		CommonUI.Show(CommonUI.MenuKind.SkinShip);
		CommonUI.HideFooter();
		CommonUI.ShowHome();
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
	}

	public override void OnExit() {
		base.OnExit();
		
		CommonUI.ShowFooter();
	}

	void OnDestroy() {
		ReleaseLoadedCards();
	}

	#region ユーザーステータス関連
	/// <summary>
	/// フォローステータスUI適正化.
	/// </summary>
	void ApplyFollowState(int followStatus) {
		// Status 1: only the middle button shows, red with the release label. Status 2: the outer
		// buttons show, a green follow button and a red one. Status 3: the outer buttons show,
		// both red, the left labelled release. Status 0: only the middle button shows, green with
		// the follow label. Any other value changes nothing, not even FollowState.
		switch (followStatus) {
			case 1:
				FollowState = FollowStateKind.FollowRelease;
				m_FriendProfileUI.m_BtnImgs[0].gameObject.SetActive(false);
				m_FriendProfileUI.m_BtnImgs[1].gameObject.SetActive(true);
				m_FriendProfileUI.m_BtnImgs[2].gameObject.SetActive(false);
				m_FriendProfileUI.m_BtnImgs[1].SetSpriteFromAtlas(m_CommonUIAtlas, RedButtonSprite, false);
				m_FriendProfileUI.m_Labels[1].text = TextLocalizer.GetText(TextKeys.FRIEND_RELEASE_BTN_LBL, string.Empty);
				break;
			case 2:
				FollowState = FollowStateKind.Follow;
				m_FriendProfileUI.m_BtnImgs[0].gameObject.SetActive(true);
				m_FriendProfileUI.m_BtnImgs[1].gameObject.SetActive(false);
				m_FriendProfileUI.m_BtnImgs[2].gameObject.SetActive(true);
				m_FriendProfileUI.m_BtnImgs[0].SetSpriteFromAtlas(m_CommonUIAtlas, GreenButtonSprite, false);
				m_FriendProfileUI.m_BtnImgs[2].SetSpriteFromAtlas(m_CommonUIAtlas, RedButtonSprite, false);
				m_FriendProfileUI.m_Labels[0].text = TextLocalizer.GetText(TextKeys.FRIEND_BLUE_BTN_LBL, string.Empty);
				m_FriendProfileUI.m_Labels[2].text = TextLocalizer.GetText(TextKeys.FRIEND_RED_BTN_LBL, string.Empty);
				break;
			case 3:
				FollowState = FollowStateKind.FollowRelease;
				m_FriendProfileUI.m_BtnImgs[0].gameObject.SetActive(true);
				m_FriendProfileUI.m_BtnImgs[1].gameObject.SetActive(false);
				m_FriendProfileUI.m_BtnImgs[2].gameObject.SetActive(true);
				m_FriendProfileUI.m_BtnImgs[0].SetSpriteFromAtlas(m_CommonUIAtlas, RedButtonSprite, false);
				m_FriendProfileUI.m_BtnImgs[2].SetSpriteFromAtlas(m_CommonUIAtlas, RedButtonSprite, false);
				m_FriendProfileUI.m_Labels[0].text = TextLocalizer.GetText(TextKeys.FRIEND_RELEASE_BTN_LBL, string.Empty);
				m_FriendProfileUI.m_Labels[2].text = TextLocalizer.GetText(TextKeys.FRIEND_RED_BTN_LBL, string.Empty);
				break;
			case 0:
				FollowState = FollowStateKind.Follow;
				m_FriendProfileUI.m_BtnImgs[0].gameObject.SetActive(false);
				m_FriendProfileUI.m_BtnImgs[1].gameObject.SetActive(true);
				m_FriendProfileUI.m_BtnImgs[2].gameObject.SetActive(false);
				m_FriendProfileUI.m_BtnImgs[1].SetSpriteFromAtlas(m_CommonUIAtlas, GreenButtonSprite, false);
				m_FriendProfileUI.m_Labels[1].text = TextLocalizer.GetText(TextKeys.FRIEND_BLUE_BTN_LBL, string.Empty);
				break;
			default:
			break;
		}
	}

	void UpdateFriendTypeIcon(int friendType) {
		// The icon is turned on first so every non-zero type shows. Type 0 hides it and returns
		// before any sprite lookup.
		m_FriendProfileUI.m_FriendTypeImg.gameObject.SetActive(true);
		
		if(friendType == 0) {
			m_FriendProfileUI.m_FriendTypeImg.gameObject.SetActive(false);
			return;
		}
		var imgName = FriendTypeText.GetSpriteName(friendType);

		m_FriendProfileUI.m_FriendTypeImg.SetSpriteFromAtlas(m_CommonUIAtlas, imgName, false);
	}

	/// <summary>
	/// フォロー状態のセット.
	/// </summary>
	void OnFollowResponse(GameScreenData jsondata) {
		if(jsondata != null) {
			// The same SecondaryValue drives both the button layout and the icon, so reply 0 gives
			// the green follow button and no icon.
			ApplyFollowState(jsondata.SecondaryValue);
			UpdateFriendTypeIcon(jsondata.SecondaryValue);
		}
	}

	#endregion

	#region UI内ボタンアクション
	protected override void OnBack() {
		base.OnBack();
		// Fading is switched back on because Init may have turned it off after its fade-in.
		// Without this the fade-out could be skipped.
		ScreenManager.FadeEnabled = true;
		// Friend profiles return to the friend list, and every other mode returns to the main
		// menu.
		if(ProfileType == ProfileMode.Friend) {
			ScreenManager.FadeOut(()=>
				UnitySceneManager.LoadMenu(SceneId.FriendListMenu,null,true)
			);
		}
		else {
			ScreenManager.FadeOut(()=>
				UnitySceneManager.LoadMenu(SceneId.MainMenu,null,true)
			);
		}
	}

	public void OnHome() {
		SoundManager.PlaySE(2u, false);
		ScreenManager.FadeEnabled = true;
		ScreenManager.FadeOut(()=>
			UnitySceneManager.LoadMenu(SceneId.MainMenu,null,true)
		);
	}

	//ユーザー版
	/// <summary>
	/// ユーザー名バリデーションチェック.
	/// </summary>
	public void OnUserNameValueCheck() {
		var flg = false;
		// The inequality test uses the raw text but the length limits use the trimmed text, so
		// "Bob " differs from "Bob" here yet is sent as "Bob" by OnUserNameChangeBtn.
		if (string.Compare(m_UserProfileUI.m_UserNameInput.text, UserSession.UserName) != 0
			&& m_UserProfileUI.m_UserNameInput.text.Trim().Length >= GameConfig.InitialStep
			&& m_UserProfileUI.m_UserNameInput.text.Trim().Length <= GameConfig.MaxListSize) {
			flg = true;
		} else {
			flg = false;
		}
		// A valid entry gets the white sprite and an enabled button. Otherwise the button gets the
		// gray sprite and is disabled, so it cannot be pressed.
		m_UserProfileUI.m_UserNameChangeBtnImg.SetSprite(m_CommonUIAtlas.GetSprite(string.Format(ButtonSpriteFormat, (flg ? EnabledColorName : DisabledColorName))), false);
		m_UserProfileUI.m_UserNameChangeBtnlbl.color = (flg ? DisabledColor : DisabledButtonColor);
		m_UserProfileUI.m_UserNameChangeBtn.enabled = flg;
	}

	public void OnUserNameChangeBtn() {
		SoundManager.PlaySE(2u, false);
		// The rules are checked again on the trimmed text, because the button state may be out of
		// date. A failure shows the popup with the same bounds instead of sending a request.
		if (string.Compare(m_UserProfileUI.m_UserNameInput.text.Trim(), UserSession.UserName) != 0
			&& m_UserProfileUI.m_UserNameInput.text.Trim().Length >= GameConfig.InitialStep
			&& m_UserProfileUI.m_UserNameInput.text.Trim().Length <= GameConfig.MaxListSize) {
			RequestNameChange(ChangeMode.USERNAME, m_UserProfileUI.m_UserNameInput.text.Trim());
		}
		else {
			ShowNameLengthError(GameConfig.InitialStep, GameConfig.MaxListSize);
		}
	}

	public void OnUserNickNameValueCheck() {
		var flg = false;
		// Same rule as the user name, with the bounds InitialCount and MaxSlotCount.
		if (string.Compare(m_UserProfileUI.m_UserNickNameInput.text, UserSession.NickName) !=0 
			&& m_UserProfileUI.m_UserNickNameInput.text.Trim().Length >= GameConfig.InitialCount
			&& m_UserProfileUI.m_UserNickNameInput.text.Trim().Length <= GameConfig.MaxSlotCount) {
			flg = true;
		} else {
			flg = false;	
		}
		m_UserProfileUI.m_UserNickNameChangeBtnImg.SetSprite(m_CommonUIAtlas.GetSprite(string.Format(ButtonSpriteFormat, (flg ? EnabledColorName : DisabledColorName))), false);
		m_UserProfileUI.m_UserNickNameChangeBtnlbl.color = (flg ? DisabledColor : DisabledButtonColor);
		m_UserProfileUI.m_UserNickNameChangeBtn.enabled = flg;
	}

	void ShowNickNameLengthError(int Min, int Max) {
		// Min and Max are passed as format arguments 0 and 1 to the localized message.
		PopupManager.ShowCommonConfirm(TextLocalizer.GetText(TextKeys.REQ_CODE_CHECK_TITLE, string.Empty), string.Format(TextLocalizer.GetText(TextKeys.REQ_CODE_CHECK_MESSAGE_LBL, string.Empty),Min,Max),null);
	}

	#region フレンド操作
	/// <summary>
	/// ボタンイベント　フォロー/フォロー解除.
	/// </summary>
	public void OnFollowAndRelease() {
		SoundManager.PlaySE(2u, false);
		// The reply does not change FollowState directly. OnFollowResponse sets it from the
		// returned status.
		switch(FollowState) {
		case FollowStateKind.Follow:
			UserSession.ChangeFollowStatus(TargetUserId, TargetFriendCode, 1, OnFollowResponse);
			break;
		case FollowStateKind.FollowRelease:
			UserSession.ChangeFollowStatus(TargetUserId, TargetFriendCode, 2, OnFollowResponse);
			break;
		default:
			break;
		}

	}

	void RequestFollowRemoval() {
		// Sends code 3, the one code OnFollowAndRelease never sends. The reply goes through
		// OnFollowResponse as usual.
		UserSession.ChangeFollowStatus(TargetUserId, TargetFriendCode, 3, OnFollowResponse);
	}
	#endregion

	/// <summary>
	/// ボタンイベント　ストーンショップへ遷移へ遷移.
	/// </summary>
	public void onStoneShop() {
	}

	static void GoToOptionCredit() {
		UnitySceneManager.LoadMenu(SceneId.OptionCredit, null, false);
	}
	#endregion

	void ReleaseLoadedCards() {
		// A null list means nothing was loaded, so the loop is skipped.
		if(LoadedCardIds != null) {
			for(int i = 0; i < LoadedCardIds.Count; i++) {
				SpriteLoader.ReleaseResource(LoadedCardIds[i]);
			}
		}
	}
}
