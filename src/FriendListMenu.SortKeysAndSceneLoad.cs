/*
 * Declares a nested helper that keeps one parameter dictionary and opens menus through
 * UnitySceneManager, plus small enums for sort direction, friend sort key and follow kind.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class FriendListMenu  : BaseMenu {
	private sealed class SceneLoadContext
	{
		/// <summary>
		/// Shared by every load method below; each passes it unchanged to UnitySceneManager, so set
		/// it before calling any of them.
		/// </summary>
		internal Dictionary<string, object> Parameters;

		internal void LoadSceneSilently()
		{
			UnitySceneManager.LoadMenu((SceneId)(-31), Parameters, false);
		}

		internal void LoadSceneWithFade()
		{
			UnitySceneManager.LoadMenu((SceneId)85, Parameters, true);
		}

		/// <summary>
		/// Opens the chosen friend's profile page with the stored parameters.
		/// </summary>
		internal void NavigateLoadMenu8()
		{
			UnitySceneManager.LoadMenu(SceneId.ProfilePageMenu, Parameters, true);
		}

		internal void LoadSceneAsync()
		{
			UnitySceneManager.ShowMenuWithLoading((SceneId)(-43), Parameters, false);
		}
	}

	private enum SortDirection
	{
		ASC = 1,
		DESC = 2,
	}	
	private enum FriendSortKey
	{
		USER_LEVEL = 1,
		LAST_LOGIN = 2,
	}	
	private enum FollowKind
	{
		FOLLOW = 1,
		FOLLOWER = 2,
	}
}
