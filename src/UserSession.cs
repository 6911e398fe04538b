using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Elnotec;

/// <summary>
/// The player's session, shared by the whole game: who is logged in (CurrentSession, names), the
/// server environment, the user's data from the server (BP, SP, stones, items, cards, decks, main
/// stories), the master data holder, the local save files (one PreferenceStore, saved through
/// its Save*/Load* files) and the review state (ReviewFlow). Everything is static; the single
/// instance (instance) holds the data that menus read as instance data.
/// Several members are other names of one value (CurrentBp, BP, CurrentBp ...): each reads and
/// writes the same field.
/// </summary>
public partial class UserSession
{
	public static UserSession instance = new UserSession();

	private static PreferenceStore s_Store = new PreferenceStore();
	private static ReviewFlow s_ReviewFlow = new ReviewFlow();

	#region session and environment

	/// <summary>The server the game talks to (set by Startup, switched by the review check).</summary>
	public static ServerEnvironment CurrentEnvironment { get; set; }

	/// <summary>The logged-in user's id, sent as "userID" with the requests.</summary>
	public static uint CurrentSession { get; set; }

	/// <summary>The keys the user holds (the item of kind Key): the header's key count, the story unlock's check, the tutorial's key counter.</summary>
	public static int UserId
	{
		get { return GetItemCount(InventoryRecord.MaterialKind.Key); }
	}

	/// <summary>The id other players search for (friend code).</summary>
	public static uint PlayerId { get; set; }

	public static string UserName { get; set; }

	public static string UserNickname { get; set; }

	public static string Nickname { get { return UserNickname; } set { UserNickname = value; } }
	public static string NickName { get { return UserNickname; } set { UserNickname = value; } }
	public static string UserNickName { get { return UserNickname; } set { UserNickname = value; } }

	/// <summary>Login hash that the server gave at login; sent back with every request.</summary>
	public static string LoginHash { get; set; }

	public static string UniqueLoginHash { get { return LoginHash; } set { LoginHash = value; } }
	public static string UserLevelHp { get { return LoginHash; } set { LoginHash = value; } }

	/// <summary>Version of the master data the client holds; sent as "masterVersion".</summary>
	public static uint MasterVersion { get; set; }

	/// <summary>Version of the downloaded files.</summary>
	public static int DownloadVersion { get; set; }

	public static uint FavoriteCharaId { get; set; }

	/// <summary>Set once the main menu has shown its first-visit notice in this session.</summary>
	public static bool IsFirstNoticeShown { get; set; }

	/// <summary>
	/// Index of the save folder: each server environment keeps its own save files.
	/// </summary>
	public static int SaveIndex { get; private set; }

	public static void SetSaveIndex()
	{
		SaveIndex = (int)CurrentEnvironment;
		// The review state is kept with the saves, so it is read again from the new folder.
		s_ReviewFlow.SyncStatus(null);
	}

	public static bool IsDevelop()
	{
		return CurrentEnvironment == ServerEnvironment.Develop || CurrentEnvironment == ServerEnvironment.Dev_Stg;
	}

	/// <summary>
	/// Starts a new session: the stores are created empty, the user's values are cleared.
	/// </summary>
	public static void Initialize()
	{
		instance = new UserSession();
		s_Store = new PreferenceStore();
		s_Store.ResetDefaults();
		s_ReviewFlow = new ReviewFlow();
		Clear();
	}

	/// <summary>Forgets the logged-in user's data (a new registration follows).</summary>
	public static void Clear()
	{
		CurrentSession = 0;
		PlayerId = 0;
		UserName = string.Empty;
		UserNickname = string.Empty;
		LoginHash = string.Empty;
		ItemList = new List<InventoryRecord>();
		UserCardList = new List<CardData3>();
		DeckList = new List<DeckInfo>();
		FreeStoneCount = 0;
		PaidStoneCount = 0;
		instance.mainStories = new List<ChapterCatalog>();
	}

	public static UserSession GetInstance()
	{
		return instance;
	}

	/// <summary>The master data (the master tables themselves are static).</summary>
	public sealed class MasterData
	{
		/// <summary>Drops any loaded table, so the next load reads the current files.</summary>
		public void Initialize()
		{
			MasterLoadManager.DataAllRelease();
		}
	}

	private static readonly MasterData s_Master = new MasterData();

	public static MasterData GetMaster()
	{
		return s_Master;
	}

	/// <summary>Prepares the instance data after the stores are loaded.</summary>
	public void Setup()
	{
		if (mainStories == null)
		{
			mainStories = new List<ChapterCatalog>();
		}
		CurrentSession = s_Store.Revision;
		DownloadVersion = s_Store.Priority;
	}

	/// <summary>
	/// In the develop environment: creates the master folder, so that master files put there are
	/// read before the ones shipped with the game.
	/// </summary>
	public static void CreateMasterFile()
	{
		NumberFormatter.EnsureDirectory(System.IO.Path.Combine(NumberFormatter.GetDownloadDirectory(), "master"));
	}

	/// <summary>Reads the main save and the review state that ReviewFlow keeps.</summary>
	public static void Load()
	{
		Load(null);
	}

	public static void Load(Action<bool> callback)
	{
		// The main save (key, session, options), which Setup and the debug scenes read after this.
		s_Store.LoadAlias(null);
		if (s_ReviewFlow.IsProfileCached())
		{
			s_ReviewFlow.SyncStatus(callback);
		}
		else if (callback != null)
		{
			callback(false);
		}
	}

	#endregion

	#region review state

	public static ReviewFlow GetPlayerPrefs()
	{
		return s_ReviewFlow;
	}

	/// <summary>Keeps the server's review status (1: in review, else released) and saves it.</summary>
	public static void SetReviewStatus(uint status)
	{
		s_ReviewFlow.Status = status == 1 ? ReviewState.InReview : ReviewState.Released;
		s_ReviewFlow.FetchStatus(null);
	}

	#endregion

	#region local save files

	/// <summary>The one local store of the user's key, names, token and game options.</summary>
	public static PreferenceStore GetPreferences() { return s_Store; }
	public static PreferenceStore GetPreferenceStore() { return s_Store; }
	public static PreferenceStore GetGameOptionData() { return s_Store; }
	public static PreferenceStore GetUserData() { return s_Store; }
	public static PreferenceStore GetTokenInfo() { return s_Store; }
	public static PreferenceStore GetStore() { return s_Store; }

	/// <summary>Loads the main save (key, session, options).</summary>
	public static void LoadMainSave(Action<bool> callback) { s_Store.LoadAlias(callback); }

	/// <summary>Loads the user file (password, names).</summary>
	public static void LoadUserFile(Action<bool> callback) { s_Store.LoadPrefix(callback); }

	/// <summary>Loads the data-connect file.</summary>
	public static void LoadDataConnectFile(Action<bool> callback) { s_Store.LoadSource(callback); }

	/// <summary>Loads the token file.</summary>
	public static void LoadTokenFile(Action<bool> callback) { s_Store.LoadQuery(callback); }

	/// <summary>True when a backup of the user's key exists on this device.</summary>
	public static bool HasKeyBackup()
	{
		return s_Store.HasKey();
	}

	public static void SaveGameOption(Action<bool> callback) { s_Store.SaveAlias(callback); }
	public static void SavePreferences(Action<bool> callback) { s_Store.SaveAlias(callback); }
	public static void SaveUserStore(Action<bool> callback) { s_Store.SavePrefix(callback); }

	public static void SaveUserData()
	{
		s_Store.SaveAlias(null);
		s_Store.SavePrefix(null);
	}

	/// <summary>
	/// Saves a store after registration or a data takeover: the main save, the backup of the key,
	/// the user file, then the data-connect and token files (the title's player ID), then calls onComplete.
	/// </summary>
	public static IEnumerator SaveRegisteredStore(PreferenceStore store, Action onComplete)
	{
		bool done = false;
		store.SaveAlias(_ => { done = true; });
		yield return new WaitUntil(() => done);
		done = false;
		store.ResetKey(_ => { done = true; });
		yield return new WaitUntil(() => done);
		done = false;
		store.SavePrefix(_ => { done = true; });
		yield return new WaitUntil(() => done);
		yield return SaveConnectFiles(store, onComplete);
	}

	/// <summary>Saves the data-connect and token files of a store, then calls onComplete.</summary>
	public static IEnumerator SaveConnectFiles(PreferenceStore store, Action onComplete)
	{
		bool done = false;
		store.SaveSource(_ => { done = true; });
		yield return new WaitUntil(() => done);
		done = false;
		store.SaveQuery(_ => { done = true; });
		yield return new WaitUntil(() => done);
		if (onComplete != null)
		{
			onComplete();
		}
	}

	#endregion
}
