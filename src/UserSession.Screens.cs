using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class UserSession
{
	// Screens and requests that many menus open the same way: the card detail, the follow
	// requests, the exit and contact pages, the data takeover, reward icons; and the views of the
	// local store that some menus use (GetUserStore, GetConfig).

	#region card detail

	/// <summary>
	/// Opens the card status menu for the card mstCardId of user userId; its back button returns
	/// to backMenu with backData. onOpen runs before the fade.
	/// </summary>
	public static void OpenCardDetail(uint mstCardId, uint userId, SceneId backMenu, Dictionary<string, object> backData = null, Action onOpen = null)
	{
		Dictionary<string, object> args = new Dictionary<string, object>();
		args["mstCardId"] = mstCardId;
		args["userId"] = userId;
		args["back_menu"] = backMenu;
		if (backData != null)
		{
			args["backData"] = backData;
		}
		if (userId == CurrentSession)
		{
			CardData3 card = UserCardList.Find(c => c.CardId == mstCardId);
			if (card != null)
			{
				args["cardParam"] = card;
			}
		}
		if (onOpen != null)
		{
			onOpen();
		}
		ScreenManager.FadeEnabled = true;
		ScreenManager.FadeOut(() => UnitySceneManager.LoadMenu(SceneId.CardStatus, args, true));
	}

	public static void ShowCardDetail(uint mstCardId, uint userId, SceneId backMenu, Dictionary<string, object> backData = null, Action onOpen = null)
	{
		OpenCardDetail(mstCardId, userId, backMenu, backData, onOpen);
	}

	public static void OpenCardStatus(uint mstCardId, uint userId, SceneId backMenu, Dictionary<string, object> backData = null, Action onOpen = null)
	{
		OpenCardDetail(mstCardId, userId, backMenu, backData, onOpen);
	}

	public static void OpenUserCardDetail(uint mstCardId, uint userId, SceneId backMenu, Dictionary<string, object> backData = null, Action onOpen = null)
	{
		OpenCardDetail(mstCardId, userId, backMenu, backData, onOpen);
	}

	public static void PushMenu(uint mstCardId, uint userId, SceneId backMenu, Dictionary<string, object> backData = null, Action onOpen = null)
	{
		OpenCardDetail(mstCardId, userId, backMenu, backData, onOpen);
	}

	/// <summary>Opens the card at cardIndex of the user's deck deckIndex.</summary>
	public static void ShowCardParameter(uint cardIndex, uint deckIndex, SceneId backMenu, Dictionary<string, object> backData = null, Action onOpen = null)
	{
		List<CardData3> cards = GetDeckCards((int)deckIndex);
		if (cardIndex >= cards.Count || cards[(int)cardIndex] == null)
		{
			return;
		}
		OpenCardDetail(cards[(int)cardIndex].CardId, CurrentSession, backMenu, backData, onOpen);
	}

	#endregion

	#region follow

	/// <summary>
	/// Follows (type 1), unfollows (2) or removes a follower (3) targetUserId ("friend/follow");
	/// callback gets the answer (its status tells the new follow state), or null on failure.
	/// </summary>
	public static void ChangeFollowStatus(uint targetUserId, string friendCode, int type, Action<GameScreenData> callback)
	{
		Hashtable args = new Hashtable();
		args["userID"] = CurrentSession;
		args["targetUserId"] = targetUserId;
		args["type"] = type;
		Api.Request("friend/follow", args, result =>
		{
			if (callback != null)
			{
				callback(new GameScreenData(result));
			}
		}, null);
	}

	public static void RequestFollow(uint targetUserId, string userName, int type, Action<GameScreenData> callback)
	{
		ChangeFollowStatus(targetUserId, userName, type, callback);
	}

	#endregion

	#region exit, contact and takeover

	/// <summary>Asks whether to quit the app; OK (the popup's yes, ShowPopupAppExit's cnlCallback) quits, No keeps the game.</summary>
	public static void ShowExitPopup()
	{
		PopupManager.ShowPopupAppExit(
			TextLocalizer.GetText(TextCategory.Menu, "common_app_exit_title", "終了"),
			TextLocalizer.GetText(TextCategory.Menu, "common_app_exit_message", "ゲームを終了しますか？"),
			null, 2, null, ApplicationHelper.Quit, 2);
	}

	/// <summary>The back key on the title screen: the exit question.</summary>
	public static void BBGLOJENHIJ()
	{
		ShowExitPopup();
	}

	/// <summary>Opens the support page (FAQ and contact) of the environment.</summary>
	public static void OAPKHHAAGKJ()
	{
		ApplicationHelper.OpenUrl(CurrentEnvironment == Elnotec.ServerEnvironment.Release || CurrentEnvironment == Elnotec.ServerEnvironment.InReview
			? GameConfig.FaqUrl : GameConfig.TestFaqUrl);
	}

	/// <summary>
	/// Takes over the data of an existing account (account link page); onSave stores the account
	/// that comes back.
	/// </summary>
	public static void JMDKPFNMEPM(Action<PreferenceStore, Action> onSave)
	{
		MarvelousConnect.PageOpen(MarvelousConnect.AuthorizeMode.CONNECT, onSave);
	}

	/// <summary>Links this account to a new external account (account link page).</summary>
	public static void EKCAJFPLGPE(Action<PreferenceStore, Action> onSave)
	{
		MarvelousConnect.PageOpen(MarvelousConnect.AuthorizeMode.REGIST, onSave);
	}

	/// <summary>Tells the header to redraw BP and SP.</summary>
	public static void CDPOFADNIOD()
	{
		if (OnStatusChanged != null)
		{
			OnStatusChanged();
		}
	}

	/// <summary>Tells the header to redraw the item counts.</summary>
	public static void JDCNIMDFHKM()
	{
		RefreshUserItems();
	}

	/// <summary>Tells the header to redraw the stones.</summary>
	public static void JPOBPDJCHLK()
	{
		if (OnStoneChanged != null)
		{
			OnStoneChanged();
		}
	}

	/// <summary>Saves the user file after a name change; callback tells whether it was written.</summary>
	public static void KIDFNONDIHJ(Action<bool> callback)
	{
		s_Store.Query = UserName ?? string.Empty;
		s_Store.Tag = UserNickname ?? string.Empty;
		s_Store.SavePrefix(callback);
	}

	#endregion

	#region views of the local store

	/// <summary>The names as the user file keeps them.</summary>
	public sealed class UserStore
	{
		public string UserName
		{
			get { return s_Store.Query; }
			set { s_Store.Query = value; UserSession.UserName = value; }
		}

		public string NickName
		{
			get { return s_Store.Tag; }
			set { s_Store.Tag = value; UserSession.UserNickname = value; }
		}
	}

	private static readonly UserStore s_UserStore = new UserStore();

	public static UserStore GetUserStore()
	{
		return s_UserStore;
	}

	/// <summary>The sound volumes of the game options.</summary>
	public sealed class SoundConfig
	{
		public uint BgmVolume { get { return s_Store.Interval; } set { s_Store.Interval = value; } }
		public uint SeVolume { get { return s_Store.Quota; } set { s_Store.Quota = value; } }
		public uint VoiceVolume { get { return s_Store.Timeout; } set { s_Store.Timeout = value; } }
	}

	private static readonly SoundConfig s_SoundConfig = new SoundConfig();

	public static SoundConfig GetConfig()
	{
		return s_SoundConfig;
	}

	#endregion

	#region reward icons

	/// <summary>
	/// Loads the icon of a reward (kind and id) and hands its name, resource key and sprite to
	/// onLoaded.
	/// </summary>
	public static Coroutine LoadRewardResource(GameConfig.ResourceCategory kind, uint id, Action<string, ulong, Sprite> onLoaded)
	{
		return SingletonMonoBehaviour<Api>.Instance.StartCoroutine(LoadRewardRoutine(kind, id, onLoaded));
	}

	private static IEnumerator LoadRewardRoutine(GameConfig.ResourceCategory kind, uint id, Action<string, ulong, Sprite> onLoaded)
	{
		string name = GetRewardName(kind, id);
		yield return SpriteLoader.LoadSpriteByKind(id, kind, (key, handle, sprite) =>
		{
			if (onLoaded != null)
			{
				onLoaded(name, key, sprite);
			}
		});
	}

	private static string GetRewardName(GameConfig.ResourceCategory kind, uint id)
	{
		if (kind == GameConfig.ResourceCategory.Card)
		{
			CardMaster card = MasterTable<CardMaster>.Get(id.ToString());
			if (card != null)
			{
				return card.GetCardName();
			}
		}
		if (kind == GameConfig.ResourceCategory.Item)
		{
			ItemMaster item = MasterTable<ItemMaster>.Get(id.ToString());
			if (item != null)
			{
				return item.ItemName;
			}
		}
		// The stones are one kind: a present's stones carry id 0 and the raid's next reward a nonzero id (MenuCoopMain
		// reads 0 as no reward), so their name does not depend on the id.
		if (kind == GameConfig.ResourceCategory.Billing)
		{
			id = 0;
		}
		return TextLocalizer.GetText(TextCategory.Menu, "reward_name_" + (int)kind + "_" + id, kind.ToString());
	}
	public static Coroutine LoadRewardSprite(GameConfig.ResourceCategory kind, uint id, Action<string, ulong, Sprite> onLoaded) { return LoadRewardResource(kind, id, onLoaded); }
	public static Coroutine GetRewardInfo(GameConfig.ResourceCategory kind, uint id, Action<string, ulong, Sprite> onLoaded) { return LoadRewardResource(kind, id, onLoaded); }

	#endregion
}
