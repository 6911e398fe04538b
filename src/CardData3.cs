/*
 * Holds one card owned by a user, filled either from a parsed data object through Bind or built
 * directly from a level and four stats. Bind reads each key in turn, converting list entries by
 * hand and computing Power from the stats it has just read. Keys that Bind checks with
 * IsKeyPresent first are optional: when they are absent, the matching property keeps whatever
 * value it already had. Every getter hands back a stored property without further work.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Card state with public getters and private setters, so values change only through the
/// constructors or Bind.
/// </summary>
public class CardData3 : SettingsReader
{
    public uint UserCardId { get; private set; }
    public uint UserId { get; private set; }
    public uint CardId { get; private set; }
    public uint CardNumber { get; private set; }
    /// <summary>
    /// Filled only when "personal_bonus_ids" is present; otherwise it stays null on an object made
    /// with the parameterless constructor.
    /// </summary>
    public List<uint> PersonalBonusIds { get; private set; }
    public string SpecialSkillInfo { get; private set; }
    public string StoryIds { get; private set; }
    public float PersonalValueTotal { get; private set; }
    public int Level { get; private set; }
    public int Hp { get; private set; }
    public int Atk { get; private set; }
    public int Def { get; private set; }
    public int Spd { get; private set; }
    /// <summary>
    /// Sum of Hp, Atk, Def and Spd. It is never read from the data, only computed.
    /// </summary>
    public int Power { get; private set; }
    public int Exp { get; private set; }
    public int EvolutionState { get; private set; }
    public int LimitBreakNum { get; private set; }
    public int MaxLevel { get; private set; }
    public int MaxLimitBreakNum { get; private set; }
    public uint SkillId { get; private set; }
    public string SkillInfo { get; private set; }
    public List<int> PersonalValueList { get; private set; }
    public int BreakawayState { get; private set; }
    public bool IsLocked { get; private set; }
    public List<MasterDataRecord2> Items { get; private set; }
    public int ObtainType { get; private set; }
    public int OpenStoryCount { get; private set; }
    public int MaxStoryCount { get; private set; }
    public DateTime ObtainedTime { get; private set; }
    public int IconType { get; private set; }

    /// <summary>
    /// Each getter, including its Raw-numbered variants, returns the same backing property
    /// unchanged, so any of them can be used.
    /// </summary>
    public uint GetUserCardId()
    {
        return UserCardId;
    }
    public uint GetUserCardIdRaw()
    {
        return UserCardId;
    }
    public uint GetUserCardIdRaw2()
    {
        return UserCardId;
    }
    public uint GetUserId()
    {
        return UserId;
    }
    public uint GetMasterCardId()
    {
        return CardId;
    }
    public uint GetMasterCardIdRaw()
    {
        return CardId;
    }
    public uint GetCardNumber()
    {
        return CardNumber;
    }
    public uint GetCardNumberRaw()
    {
        return CardNumber;
    }
    public List<uint> GetPersonalBonusIds()
    {
        return PersonalBonusIds;
    }
    public List<uint> GetPersonalBonusIdsRaw()
    {
        return PersonalBonusIds;
    }
    public string GetSpecialSkillInfo()
    {
        return SpecialSkillInfo;
    }
    public string GetStoryIds()
    {
        return StoryIds;
    }
    public string GetStoryIdsRaw()
    {
        return StoryIds;
    }
    public string GetStoryIdsRaw2()
    {
        return StoryIds;
    }
    public int GetLevel()
    {
        return Level;
    }
    public int GetLevelRaw()
    {
        return Level;
    }
    public int GetLevelRaw2()
    {
        return Level;
    }
    public int GetAtk()
    {
        return Atk;
    }
    public int GetAtkRaw()
    {
        return Atk;
    }
    public int GetAtkRaw2()
    {
        return Atk;
    }
    public int GetDef()
    {
        return Def;
    }
    public int GetSpd()
    {
        return Spd;
    }
    public int GetSpdRaw()
    {
        return Spd;
    }
    public int GetSpdRaw2()
    {
        return Spd;
    }
    /// <summary>
    /// Returns Power, which is only current as of the last constructor run or Bind.
    /// </summary>
    public int GetTotalStats()
    {
        return Power;
    }
    public int GetTotalStatsRaw()
    {
        return Power;
    }
    public int GetTotalStatsRaw2()
    {
        return Power;
    }
    public int GetExp()
    {
        return Exp;
    }
    public int GetExpRaw()
    {
        return Exp;
    }
    public int GetExpRaw2()
    {
        return Exp;
    }
    public int GetEvolutionState()
    {
        return EvolutionState;
    }
    public int GetLimitBreakNum()
    {
        return LimitBreakNum;
    }
    public int GetMaxLevel()
    {
        return MaxLevel;
    }
    public int GetMaxLimitBreakNum()
    {
        return MaxLimitBreakNum;
    }
    public int GetMaxLimitBreakNumRaw()
    {
        return MaxLimitBreakNum;
    }
    public uint GetSkillId()
    {
        return SkillId;
    }
    public uint GetSkillIdRaw()
    {
        return SkillId;
    }
    public uint GetSkillIdRaw2()
    {
        return SkillId;
    }
    public string GetSkillInfo()
    {
        return SkillInfo;
    }
    public string GetSkillInfoRaw()
    {
        return SkillInfo;
    }
    public bool GetIsLocked()
    {
        return IsLocked;
    }
    public bool GetIsLockedRaw()
    {
        return IsLocked;
    }
    public bool GetIsLockedRaw2()
    {
        return IsLocked;
    }
    public bool GetIsLockedRaw3()
    {
        return IsLocked;
    }
    public List<MasterDataRecord2> GetItems()
    {
        return Items;
    }
    public List<MasterDataRecord2> GetItemsRaw()
    {
        return Items;
    }
    public List<MasterDataRecord2> GetItemsRaw2()
    {
        return Items;
    }
    public int GetOpenStoryCount()
    {
        return OpenStoryCount;
    }
    public int GetOpenStoryCountRaw()
    {
        return OpenStoryCount;
    }
    public int GetIconType()
    {
        return IconType;
    }
    public int GetIconTypeRaw()
    {
        return IconType;
    }
    public int GetIconTypeRaw2()
    {
        return IconType;
    }
    public int GetIconTypeRaw3()
    {
        return IconType;
    }
    public int GetIconTypeRaw4()
    {
        return IconType;
    }

    public CardData3()
    {

    }
    /// <summary>
    /// Builds a card from stats alone, with no ids and no skill data. For example, level 10 with
    /// stats 100, 50, 40, 30 gives Power 220.
    /// </summary>
    public CardData3(int level, int nHp, int nAtk, int nDef, int nSpd)
    {
        Level = level;
        Hp = nHp;
        Atk = nAtk;
        Def = nDef;
        Spd = nSpd;
        // Five zero entries, so code indexing positions 0 to 4 of PersonalValueList finds values
        // on a card built this way.
        List<int> initform = new List<int>();
        initform.Add(0);
        initform.Add(0);
        initform.Add(0);
        initform.Add(0);
        initform.Add(0);
        PersonalValueList = initform;
        // An empty list rather than null.
        Items = new List<MasterDataRecord2>();
        Power = Hp + Atk + Def + Spd;
    }
    /// <summary>
    /// Passes the source object to the base constructor and sets nothing here, so PersonalValueList
    /// and Items are assigned only if Bind sets them.
    /// </summary>
    public CardData3(System.Object source) : base(source) { }

    public override void Bind(object jsonObject)
    {
        // The base class binds first, before any key of this card is read.
        base.Bind(jsonObject);
        UserCardId = ReadValue<uint>("user_card_id");
        UserId = ReadValue<uint>("user_id");
        CardId = ReadValue<uint>("mst_card_id");
        PersonalValueTotal = ReadValue<float>("personal_value_total");
        // When the key is present but its value is null, the result is an empty list rather than
        // null. Null entries are skipped, so the list can be shorter than the source.
        if (IsKeyPresent("personal_bonus_ids"))
        {
            PersonalBonusIds = new List<uint>();
            List<System.Object> bnb = ReadValue<List<System.Object>>("personal_bonus_ids");
            if (bnb != null)
            {
                for(int bni = 0;bni < bnb.Count;bni++)
                {
                    if (bnb[bni] != null)
                    {
                        // Each entry goes through its string form, so a number like 12 or a string
                        // "12" both give 12. A negative or non-numeric entry makes uint.Parse
                        // throw and stops Bind partway.
                        PersonalBonusIds.Add(uint.Parse(bnb[bni].ToString()));
                    }
                }
            }
        }
        if (IsKeyPresent("story_ids"))
        {
            StoryIds = ReadValue<string>("story_ids");
        }
        Level = ReadValue<int>("level");
        Hp = ReadValue<int>("hp");
        Atk = ReadValue<int>("atk");
        Def = ReadValue<int>("def");
        Spd = ReadValue<int>("spd");
        // Must stay after the four stat reads above; moved earlier, it would sum the previous
        // values.
        Power = Hp + Atk + Def + Spd;
        Exp = ReadValue<int>("exp");
        EvolutionState = ReadValue<int>("evolution_state");
        LimitBreakNum = ReadValue<int>("limit_break_num");
        MaxLevel = ReadValue<int>("max_level");
        MaxLimitBreakNum = ReadValue<int>("max_limit_break_num");
        // Without the "skill" key, SkillId keeps its earlier value, 0 on a new object.
        if (IsKeyPresent("skill"))
        {
            SkillId = ReadValue<uint>("skill");
        }
        SkillInfo = ReadValue<string>("skill_info");
        // Same conversion as the bonus ids, but with int.Parse, so negative values are accepted.
        // Unlike the stats constructor, this list is not padded to five entries.
        if (IsKeyPresent("personal_value_list"))
        {
            PersonalValueList = new List<int>();
            List<System.Object> bec = ReadValue<List<System.Object>>("personal_value_list");
            if (bec != null)
            {
                for(int bed = 0;bed < bec.Count;bed++)
                {
                    if (bec[bed] != null)
                    {
                        PersonalValueList.Add(int.Parse(bec[bed].ToString()));
                    }
                }
            }
        }
        BreakawayState = ReadValue<int>("breakaway_state");
        // Any nonzero flag counts as locked. For example, 1 or 2 both give true, and only 0 gives
        // false.
        IsLocked = ReadValue<int>("lock_flg") == 0 ? false : true;
        if (IsKeyPresent("get_item_list"))
        {
            // Replaces the whole list. When the key is absent, Items keeps its previous value,
            // which stays null on an object made with the parameterless constructor.
            Items = ReadObjectList<MasterDataRecord2>("get_item_list",null);
        }
        if (IsKeyPresent("get_type"))
        {
            ObtainType = ReadValue<int>("get_type");
        }
        OpenStoryCount = ReadValue<int>("open_story_count");
        MaxStoryCount = ReadValue<int>("max_story_count");
        CardNumber = ReadValue<uint>("card_no");
        if (IsKeyPresent("specialSkillInfo"))
        {
            SpecialSkillInfo = ReadValue<string>("specialSkillInfo");
        }
        if (IsKeyPresent("iconType"))
        {
            IconType = ReadValue<int>("iconType");
        }
        // Read last; the "getTime" key has no IsKeyPresent check.
        ObtainedTime = ReadValue<System.DateTime>("getTime");
    }

}
