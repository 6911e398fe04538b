/*
 * Reads the result of a skinship action. Bind takes the nested "skinshipResult" object and wraps
 * it in a second SettingsReader. From it, Bind copies the evolution flag, the bonus and story id
 * lists, the script, the card data and the bottle type into read-only properties, which the getter
 * methods below return.
 */
using System.Collections.Generic;

/// <summary>
/// スキンシップ結果レスポンス
/// </summary>
public class SkinshipResponse : SettingsReader
{
	/// <summary>
	/// 進化フラグ
	/// </summary>
	public int EvolutionFlag
	{
		get;
		private set;
	}

	/// <summary>
	/// 取得したパーソナルボーナスIDリスト
	/// </summary>
	public List<uint> PersonalBonusIds
	{
		get;
		private set;
	}

	/// <summary>
	/// 新規ストーリーIDリスト
	/// </summary>
	public List<uint> NewStoryIds
	{
		get;
		private set;
	}

	/// <summary>
	/// スクリプト
	/// </summary>
	public string Script
	{
		get;
		private set;
	}

	public CardData3 UserCardData
	{
		get;
		private set;
	}

	/// <summary>
	/// ボトル種別
	/// </summary>
	public int BottleType
	{
		get;
		private set;
	}

	public override void Bind(object json)
	{
		base.Bind(json);
		// The keys below are read from this nested reader, not from the top-level json.
		SettingsReader reader = new SettingsReader(ReadValue<object>("skinshipResult"));
		EvolutionFlag = reader.ReadValue<int>("evolutionFlg");
		// If the key is missing, the list stays null. If the key is present but its value is null,
		// the list is empty.
		if (reader.IsKeyPresent("getPersonalBonusIDs"))
		{
			PersonalBonusIds = new List<uint>();
			List<object> bonusIds = reader.ReadValue<List<object>>("getPersonalBonusIDs");
			if (bonusIds != null)
			{
				for (int n = 0; n < bonusIds.Count; n++)
				{
					if (bonusIds[n] != null)
					{
						// Null items are skipped. Every other item is parsed from its text form,
						// so a boxed 12 becomes 12u. A negative or non-numeric item makes
						// uint.Parse throw and stops Bind.
						PersonalBonusIds.Add(uint.Parse(bonusIds[n].ToString()));
					}
				}
			}
		}
		if (reader.IsKeyPresent("newStoryIDs"))
		{
			NewStoryIds = new List<uint>();
			List<object> storyIds = reader.ReadValue<List<object>>("newStoryIDs");
			if (storyIds != null)
			{
				for (int n = 0; n < storyIds.Count; n++)
				{
					if (storyIds[n] != null)
					{
						NewStoryIds.Add(uint.Parse(storyIds[n].ToString()));
					}
				}
			}
		}
		Script = reader.ReadValue<string>("script");
		// Built on every Bind, even when the key is absent, so UserCardData is not left null here.
		UserCardData = new CardData3(reader.ReadValue<object>("userCardData"));
		// Without the key, BottleType keeps its prior value, which is 0 on a new instance.
		if (reader.IsKeyPresent("bottleType"))
		{
			BottleType = reader.ReadValue<int>("bottleType");
		}
	}

    public SkinshipResponse() { }
    public SkinshipResponse(object json) : base(json) { }
    public CardData3 GetUserCardData() { return UserCardData; }
    public int GetEvolutionFlag() { return EvolutionFlag; }
    public List<uint> GetNewStoryIds() { return NewStoryIds; }
    public int GetEvolutionFlagValue() { return EvolutionFlag; }
    public List<uint> GetPersonalBonusIds() { return PersonalBonusIds; }
    public List<uint> GetNewStoryIdsList() { return NewStoryIds; }
    public int GetBottleType() { return BottleType; }
    public CardData3 GetUserCardDataValue() { return UserCardData; }
}
