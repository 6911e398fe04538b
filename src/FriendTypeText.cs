using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Texts and sprite names that several screens build the same way: the friend (follow) type icon,
/// the card's type and rarity parts of its sprite names, area mission texts, weekdays; and the
/// requests that resume a battle the player left ("battle/battleComeback").
/// </summary>
public static class FriendTypeText
{
	#region follow type

	private const string FollowIconFormat = "com_icon_friendtype_{0}";

	/// <summary>The icon of a follow status (follow, follower, mutual); empty when neither follows.</summary>
	public static string GetSpriteName(GameConfig.FollowStatus status)
	{
		if (status == GameConfig.FollowStatus.NotFollowAndFollower)
		{
			return string.Empty;
		}
		return string.Format(FollowIconFormat, (int)status);
	}

	public static string GetSpriteName(int status) { return GetSpriteName((GameConfig.FollowStatus)status); }
	public static string GetSpriteName(uint status) { return GetSpriteName((GameConfig.FollowStatus)status); }
	public static string CreateFollowerTextureString(int status) { return GetSpriteName(status); }
	public static string CreateFollowerTextureString(uint status) { return GetSpriteName(status); }

	#endregion

	#region card type and rarity

	/// <summary>Two digits of a number, as the sprite names number their variants ("03").</summary>
	public static string AppendZeroCountAtFirst(int number)
	{
		return number.ToString("00");
	}

	/// <summary>The card type (element) part of a sprite name.</summary>
	public static string GetTypeName(int elementId)
	{
		return AppendZeroCountAtFirst(elementId);
	}

	/// <summary>The enemy type part of an icon name.</summary>
	public static string GetTypeLabel(int enemyType) { return AppendZeroCountAtFirst(enemyType); }

	/// <summary>The rarity part of a frame sprite name ("n", "s", "r", "sr", "ur").</summary>
	public static string GetRarityName(int rarity)
	{
		switch ((GameConfig.Rarity2)rarity)
		{
			case GameConfig.Rarity2.Normal2: return "n";
			case GameConfig.Rarity2.Super: return "s";
			case GameConfig.Rarity2.Rare: return "r";
			case GameConfig.Rarity2.SuperRare: return "sr";
			case GameConfig.Rarity2.UltraRare: return "ur";
			default: return AppendZeroCountAtFirst(rarity);
		}
	}

	/// <summary>The name of a rarity as the menus show it.</summary>
	public static string BPKFDEHLGPL(int rarity)
	{
		return TextLocalizer.GetText(TextCategory.Menu, "rarity_" + GetRarityName(rarity), GetRarityName(rarity).ToUpperInvariant());
	}

	#endregion

	#region texts

	/// <summary>The text of an area mission (its requirement's title).</summary>
	public static string GetMissionLabel(AreaMissionMaster mission)
	{
		MissionRequirement requirement = MasterTable<MissionRequirement>.Get(mission.MissionRequirementId.ToString());
		return requirement != null ? requirement.Title : string.Empty;
	}

	public static string GetText(AreaMissionMaster mission) { return GetMissionLabel(mission); }

	private const string WeekdayCharacters = "日月火水木金土";

	/// <summary>The weekday in brackets, as the news dates show it: "(月)".</summary>
	public static string GetDayOfWeekText(DayOfWeek day)
	{
		return "(" + WeekdayCharacters[(int)day] + ")";
	}

	#endregion

	#region battle resume

	/// <summary>
	/// Asks for the data of the battle mode the player had running and hands it to onLoaded.
	/// </summary>
	public static void RequestBattleData(uint battleMode, Action<uint, object> onLoaded, Func<IEnumerator> onError)
	{
		Hashtable args = new Hashtable();
		args["battleMode"] = battleMode;
		Api.Request("battle/battleComeback", args, result =>
		{
			if (onLoaded != null)
			{
				onLoaded(battleMode, result);
			}
		}, onError);
	}

	/// <summary>Asks for the battle the player left (comeBackId) and hands its data to onLoaded.</summary>
	public static void ResumeBattle(uint comeBackId, Action<uint, object> onLoaded, Func<IEnumerator> onError)
	{
		Hashtable args = new Hashtable();
		args["battleComeBackID"] = comeBackId;
		Api.Request("battle/battleComeback", args, result =>
		{
			if (onLoaded != null)
			{
				onLoaded(comeBackId, result);
			}
		}, onError);
	}

	public static void RetryBattle(uint comeBackId, Action<uint, object> onLoaded, Func<IEnumerator> onError)
	{
		ResumeBattle(comeBackId, onLoaded, onError);
	}

	/// <summary>Opens the battle scene with the resumed battle's data.</summary>
	public static void OnResumeBattle(uint comeBackId, object battleData)
	{
		Dictionary<string, object> args = new Dictionary<string, object>();
		args["battleData"] = battleData;
		ScreenManager.FadeOut(() => UnitySceneManager.LoadScene(SceneName.Battle, args, true));
	}

	#endregion
}
