using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public partial class UserSession
{
	// Helpers over the session and the master data that the menus share: experience tables, the
	// card's personal map, card thumbnails, crests and union colours, texts, animation waits, the
	// follow requests and opening the card detail, the exit, contact and data takeover screens.

	#region experience

	/// <summary>
	/// Total experience a card of rarity needs to reach level (mst_card_level). Levels below 1
	/// need nothing; a level past the table gives the highest total of that rarity.
	/// </summary>
	public static uint GetTotalExp(uint level, uint rarity)
	{
		uint best = 0;
		uint bestLevel = 0;
		foreach (CardData2 row in MasterTable<CardData2>.GetList())
		{
			if (row.Rarity != rarity)
			{
				continue;
			}
			if (row.Level == level)
			{
				return row.TotalExp;
			}
			if (row.Level < level && row.Level >= bestLevel)
			{
				bestLevel = row.Level;
				best = row.TotalExp;
			}
		}
		return best;
	}

	public static uint GetCardExp(uint level, uint rarity) { return GetTotalExp(level, rarity); }
	public static uint GetRequiredExp(uint level, uint rarity) { return GetTotalExp(level, rarity); }
	public static uint GetNeedExp(uint level, uint rarity) { return GetTotalExp(level, rarity); }
	public static uint GetExpColcLv(uint level, uint rarity) { return GetTotalExp(level, rarity); }
	public static uint CalcNeedExp(uint level, uint rarity) { return GetTotalExp(level, rarity); }

	#endregion

	#region personal map

	/// <summary>The names of a card's personal map axes (mst_personal rows of the card), in id order.</summary>
	public static List<string> GetPersonalMapNames(uint mstCardId)
	{
		List<PersonalInfo> rows = GetPersonalRows(mstCardId);
		List<string> names = new List<string>();
		for (int i = 0; i < rows.Count; i++)
		{
			names.Add(rows[i].PersonalName);
		}
		return names;
	}

	private static List<PersonalInfo> GetPersonalRows(uint mstCardId)
	{
		List<PersonalInfo> rows = new List<PersonalInfo>();
		foreach (PersonalInfo row in MasterTable<PersonalInfo>.GetList())
		{
			if (row.CardId == mstCardId)
			{
				rows.Add(row);
			}
		}
		rows.Sort((a, b) => a.PersonalId.CompareTo(b.PersonalId));
		return rows;
	}
	public static List<string> GetCardNamesByCategory(uint mstCardId) { return GetPersonalMapNames(mstCardId); }
	public static List<string> FetchPersonalMapNames(uint mstCardId) { return GetPersonalMapNames(mstCardId); }
	public static List<string> GetNamesFromIndex(uint mstCardId) { return GetPersonalMapNames(mstCardId); }
	public static List<string> GetPersonalMapName(uint mstCardId) { return GetPersonalMapNames(mstCardId); }
	public static List<string> GetPersonalMapsByCardId(uint mstCardId) { return GetPersonalMapNames(mstCardId); }
	public static List<string> GetMonsterNameListByCSV(uint mstCardId) { return GetPersonalMapNames(mstCardId); }

	/// <summary>The axis names of one of the user's cards (by its user card id).</summary>
	public static List<string> GetPersonalMaps(uint userCardId)
	{
		for (int i = 0; i < UserCardList.Count; i++)
		{
			if (UserCardList[i].UserCardId == userCardId)
			{
				return GetPersonalMapNames(UserCardList[i].CardId);
			}
		}
		return new List<string>();
	}

	/// <summary>Highest value an axis of the personal map can take (mst_personal), at least 1.</summary>
	private static float GetPersonalMaxValue()
	{
		int max = 1;
		foreach (PersonalInfo row in MasterTable<PersonalInfo>.GetList())
		{
			max = Mathf.Max(max, row.MaxValue);
		}
		return max;
	}

	/// <summary>
	/// The points of a radar chart: axis i points up for the first value and goes round clockwise,
	/// its length the value over the highest value an axis can take (0 centre, 1 edge).
	/// </summary>
	public static List<Vector2> GetPersonalMapPoints(IList<int> values)
	{
		List<Vector2> points = new List<Vector2>();
		if (values == null || values.Count == 0)
		{
			return points;
		}
		float max = GetPersonalMaxValue();
		for (int i = 0; i < values.Count; i++)
		{
			float angle = Mathf.PI / 2f - 2f * Mathf.PI * i / values.Count;
			float length = Mathf.Clamp01(values[i] / max);
			points.Add(new Vector2(Mathf.Cos(angle) * length, Mathf.Sin(angle) * length));
		}
		return points;
	}
	public static List<Vector2> GetPersonalMapPosList(IList<int> values) { return GetPersonalMapPoints(values); }
	public static List<Vector2> GetPersonalMapPositions(IList<int> values) { return GetPersonalMapPoints(values); }
	public static List<Vector2> GetPersonalMapVertices(IList<int> values) { return GetPersonalMapPoints(values); }
	public static List<Vector2> ToPersonalMapVectors(IList<int> values) { return GetPersonalMapPoints(values); }
	public static List<Vector2> ConvPosId(IList<int> values) { return GetPersonalMapPoints(values); }
	public static List<Vector2> GetIconPositionByCSV(IList<int> values) { return GetPersonalMapPoints(values); }

	#endregion

	#region cards, crests and colours

	/// <summary>The rarity of a card (mst_card), which picks the frame of its thumbnail; 0 if unknown.</summary>
	public static int GetCardRare(uint mstCardId)
	{
		CardMaster card = MasterTable<CardMaster>.Get(mstCardId.ToString());
		return card != null ? card.CardRare : 0;
	}
	public static int GetCardInfo(uint mstCardId) { return GetCardRare(mstCardId); }
	public static int GetCardSkillCount(uint mstCardId) { return GetCardRare(mstCardId); }
	public static int GetRarityFrameSpriteName(uint mstCardId) { return GetCardRare(mstCardId); }
	public static int GetUnitName(uint mstCardId) { return GetCardRare(mstCardId); }

	/// <summary>The first message of messageType that the character says (mst_chara_message).</summary>
	public static CharaMessage FindCharaMessage(uint charaId, int messageType)
	{
		foreach (CharaMessage message in MasterTable<CharaMessage>.GetList())
		{
			if (message.CharaId == charaId && message.MessageType == messageType)
			{
				return message;
			}
		}
		return null;
	}

	private const string CrestSpriteFormat = "kamon_{0}";

	/// <summary>The crest of a union from the crest atlas.</summary>
	public static Sprite GetCrestSprite(UnityUIAtlas atlas, uint unionId)
	{
		return atlas.GetSprite(string.Format(CrestSpriteFormat, unionId));
	}

	public static Sprite GetUnionCrestSprite(UnityUIAtlas atlas, uint unionId)
	{
		return GetCrestSprite(atlas, unionId);
	}

	/// <summary>Shows the crest of a union on image, at its native size when nativeSize is set.</summary>
	public static void INOIEGGHDAH(UnityUIAtlas atlas, Image image, uint unionId, bool nativeSize)
	{
		image.sprite = GetCrestSprite(atlas, unionId);
		if (nativeSize)
		{
			image.SetNativeSize();
		}
	}

	/// <summary>The main colour of each union (mst_union), in union id order.</summary>
	public static Color[] MainColor
	{
		get
		{
			List<UnionMaster> unions = MasterTable<UnionMaster>.GetList();
			unions.Sort((a, b) => a.UnionId.CompareTo(b.UnionId));
			Color[] colors = new Color[unions.Count];
			for (int i = 0; i < unions.Count; i++)
			{
				colors[i] = unions[i].MainColor;
			}
			return colors;
		}
	}

	public static Color[] UnionColors { get { return MainColor; } }

	#endregion

	#region texts

	private const string RandomCharacters = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

	/// <summary>A random text of length characters taken from characters (letters and digits when empty).</summary>
	public static string GenerateRandomString(int length, string characters)
	{
		if (string.IsNullOrEmpty(characters))
		{
			characters = RandomCharacters;
		}
		StringBuilder builder = new StringBuilder(length);
		System.Random random = new System.Random();
		for (int i = 0; i < length; i++)
		{
			builder.Append(characters[random.Next(characters.Length)]);
		}
		return builder.ToString();
	}

	/// <summary>The key=value pairs of a URL query ("a=1&amp;b=2", with or without '?').</summary>
	public static Dictionary<string, string> ParseQuery(string query)
	{
		Dictionary<string, string> result = new Dictionary<string, string>();
		if (string.IsNullOrEmpty(query))
		{
			return result;
		}
		foreach (string pair in query.TrimStart('?').Split('&'))
		{
			if (pair.Length == 0)
			{
				continue;
			}
			int separator = pair.IndexOf('=');
			string key = separator < 0 ? pair : pair.Substring(0, separator);
			string value = separator < 0 ? string.Empty : pair.Substring(separator + 1);
			result[Uri.UnescapeDataString(key)] = Uri.UnescapeDataString(value.Replace('+', ' '));
		}
		return result;
	}

	/// <summary>Puts the player's nickname where pattern stands in text.</summary>
	public static string ReplaceUserName(string pattern, string text)
	{
		if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(pattern))
		{
			return text;
		}
		return text.Replace(pattern, UserNickname ?? string.Empty);
	}

	/// <summary>An area number with two digits ("01").</summary>
	public static string FormatAreaNumber(int number)
	{
		return number.ToString("00");
	}

	/// <summary>A birthday kept as "MMdd" (or "yyyyMMdd") shown as "M/d".</summary>
	public static string FormatMonthDay(string birthday)
	{
		if (string.IsNullOrEmpty(birthday) || birthday.Length < 4)
		{
			return birthday;
		}
		string monthDay = birthday.Substring(birthday.Length - 4);
		int month;
		int day;
		if (int.TryParse(monthDay.Substring(0, 2), out month) && int.TryParse(monthDay.Substring(2), out day))
		{
			return month + "/" + day;
		}
		return birthday;
	}

	/// <summary>True when month and day make a date (29 February counts).</summary>
	public static bool IsValidBirthday(int month, int day)
	{
		if (month < 1 || month > 12 || day < 1)
		{
			return false;
		}
		return day <= DateTime.DaysInMonth(2000, month);
	}

	/// <summary>The digit at position place of value (1 ones, 2 tens, 3 hundreds ...).</summary>
	public static int GetDigitCount(int place, int value)
	{
		int divisor = 1;
		for (int i = 1; i < place; i++)
		{
			divisor *= 10;
		}
		return Math.Abs(value) / divisor % 10;
	}

	public static int GetOneDigitNumber(int place, int value)
	{
		return GetDigitCount(place, value);
	}

	/// <summary>A server time in seconds since 1970 (UTC) as local time.</summary>
	public static DateTime FromUnixTime(long unixSeconds)
	{
		return DateTimeOffset.FromUnixTimeSeconds(unixSeconds).LocalDateTime;
	}

	/// <summary>The name of a gacha kind, from the menu texts.</summary>
	public static string GetMissionTitle(GachaData3.RewardKind kind)
	{
		return TextLocalizer.GetText(TextCategory.Menu, "gacha_kind_" + kind.ToString().ToLowerInvariant(), kind.ToString());
	}

	public static string MNOFIAHLPCF(GachaData3.RewardKind kind)
	{
		return GetMissionTitle(kind);
	}

	#endregion

	#region animation waits

	/// <summary>
	/// True once the animator has played the state (full path hash) to normalizedTime, or has left
	/// it; false while the state is still playing.
	/// </summary>
	public static bool CheckAnimExit(Animator animator, int stateHash, float normalizedTime)
	{
		if (animator == null)
		{
			return true;
		}
		AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
		if (info.fullPathHash != stateHash)
		{
			return true;
		}
		return info.normalizedTime >= normalizedTime;
	}

	public static bool IsAnimFinished(Animator animator, int stateHash, float normalizedTime)
	{
		return CheckAnimExit(animator, stateHash, normalizedTime);
	}

	/// <summary>True when the screen was flicked while the player may touch it (no fade and no touch guard): the flick switches page on it.</summary>
	public static bool IsInputEnabled()
	{
		return InputManager.IsFlick(0) && !ScreenManager.FadeEnabled && !ScreenManager.FadeActive;
	}

	/// <summary>The same flick check (UnitEdit pages on it).</summary>
	public static bool IDKPLDODJJJ()
	{
		return IsInputEnabled();
	}

	#endregion
}
