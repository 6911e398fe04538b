/*
 * Holds one raid boss record read from a source object: event and boss ids, a status, name, level,
 * guide text, current and maximum hp, image, element id and a limit time. Bind fills all eleven
 * values through ReadValue after base.Bind. ApplyCardParams, ApplyTitleParams and ApplyAreaParams
 * fill the same values after other base calls and with other keys, partly through private setter
 * methods. Outside code can only read the values, through properties or duplicate accessor
 * methods. GetElementColorName and GetElementLookupKey turn ElementId into a string for three card
 * colors, and into an empty string for anything else.
 */
using System;
using System.Runtime.CompilerServices;

public class RaidBossEntry : SettingsReader
{
    /// <summary>
    /// Numbering starts at 1, so First is 1, Apper 2, Retreat 3, Limit 4 and Other 5. A Status of
    /// 0, such as the field's default before any bind, matches no named member.
    /// </summary>
    public enum BossStatus
    {
        First = 1,
        Apper,
        Retreat,
        Limit,
        Other
    }

    [CompilerGenerated]
    private uint eventId;

    [CompilerGenerated]
    private uint bossId;

    [CompilerGenerated]
    private BossStatus status;

    [CompilerGenerated]
    private string bossName;

    [CompilerGenerated]
    private int level;

    [CompilerGenerated]
    private string guide;

    /// <summary>
    /// Current hp, read from "hp" in Bind, while MaxHp below comes from "hp_max". No code here
    /// clamps Hp to the range 0 to MaxHp or checks that MaxHp is above 0.
    /// </summary>
    [CompilerGenerated]
    private int hp;

    [CompilerGenerated]
    private int maxHp;

    [CompilerGenerated]
    private string bossImage;

    /// <summary>
    /// Kept as an int and cast to GameConfig.CardColor only inside the two string lookups at the
    /// end of the class.
    /// </summary>
    [CompilerGenerated]
    private int elementId;

    /// <summary>
    /// Holds default(DateTime), which is DateTime.MinValue, until one of the bind methods assigns
    /// it.
    /// </summary>
    [CompilerGenerated]
    private DateTime limitTime;

    public uint EventId
    {
        [CompilerGenerated]
        get
        {
            return eventId;
        }
        [CompilerGenerated]
        private set
        {
            eventId = value;
        }
    }

    public uint BossId
    {
        [CompilerGenerated]
        get
        {
            return bossId;
        }
        [CompilerGenerated]
        private set
        {
            bossId = value;
        }
    }

    public BossStatus Status
    {
        [CompilerGenerated]
        get
        {
            return status;
        }
        [CompilerGenerated]
        private set
        {
            status = value;
        }
    }

    public string BossName
    {
        [CompilerGenerated]
        get
        {
            return bossName;
        }
        [CompilerGenerated]
        private set
        {
            bossName = value;
        }
    }

    public int Level
    {
        [CompilerGenerated]
        get
        {
            return level;
        }
        [CompilerGenerated]
        private set
        {
            level = value;
        }
    }

    public string Guide
    {
        [CompilerGenerated]
        get
        {
            return guide;
        }
        [CompilerGenerated]
        private set
        {
            guide = value;
        }
    }

    public int Hp
    {
        [CompilerGenerated]
        get
        {
            return hp;
        }
        [CompilerGenerated]
        private set
        {
            hp = value;
        }
    }

    public int MaxHp
    {
        [CompilerGenerated]
        get
        {
            return maxHp;
        }
        [CompilerGenerated]
        private set
        {
            maxHp = value;
        }
    }

    public string BossImage
    {
        [CompilerGenerated]
        get
        {
            return bossImage;
        }
        [CompilerGenerated]
        private set
        {
            bossImage = value;
        }
    }

    public int ElementId
    {
        [CompilerGenerated]
        get
        {
            return elementId;
        }
        [CompilerGenerated]
        private set
        {
            elementId = value;
        }
    }

    public DateTime LimitTime
    {
        [CompilerGenerated]
        get
        {
            return limitTime;
        }
        [CompilerGenerated]
        private set
        {
            limitTime = value;
        }
    }

    /// <summary>
    /// The Read, Peek and Lookup methods here return a backing field directly, and the private Set
    /// and Assign methods write one. The Apply*Params methods mix these with property setters that
    /// store into the same fields, so both paths give the same result.
    /// </summary>
    [CompilerGenerated]
    public uint ReadEventId()
    {
        return eventId;
    }

    [CompilerGenerated]
    private void SetEventId(uint value)
    {
        eventId = value;
    }

    [CompilerGenerated]
    public uint ReadBossId()
    {
        return bossId;
    }

    [CompilerGenerated]
    public uint PeekBossId()
    {
        return bossId;
    }

    [CompilerGenerated]
    public uint ReadBossIdRaw()
    {
        return bossId;
    }

    [CompilerGenerated]
    public uint PeekEventId()
    {
        return eventId;
    }

    [CompilerGenerated]
    private void AssignBossImage(string value)
    {
        bossImage = value;
    }

    [CompilerGenerated]
    private void SetStatus(BossStatus value)
    {
        status = value;
    }

    [CompilerGenerated]
    private void AssignStatus(BossStatus value)
    {
        status = value;
    }

    [CompilerGenerated]
    public BossStatus ReadStatus()
    {
        return status;
    }

    [CompilerGenerated]
    public BossStatus PeekStatus()
    {
        return status;
    }

    [CompilerGenerated]
    public string ReadBossName()
    {
        return bossName;
    }

    [CompilerGenerated]
    public string PeekBossName()
    {
        return bossName;
    }

    [CompilerGenerated]
    private void SetBossName(string value)
    {
        bossName = value;
    }

    [CompilerGenerated]
    public int ReadLevel()
    {
        return level;
    }

    [CompilerGenerated]
    public int PeekLevel()
    {
        return level;
    }

    [CompilerGenerated]
    public string LookupBossName()
    {
        return bossName;
    }

    [CompilerGenerated]
    public string ReadGuide()
    {
        return guide;
    }

    [CompilerGenerated]
    private void SetGuide(string value)
    {
        guide = value;
    }

    [CompilerGenerated]
    public int ReadHp()
    {
        return hp;
    }

    [CompilerGenerated]
    private void SetHp(int value)
    {
        hp = value;
    }

    [CompilerGenerated]
    public int PeekMaxHp()
    {
        return maxHp;
    }

    [CompilerGenerated]
    public int ReadMaxHp()
    {
        return maxHp;
    }

    [CompilerGenerated]
    private void SetMaxHp(int value)
    {
        maxHp = value;
    }

    [CompilerGenerated]
    public string ReadBossImage()
    {
        return bossImage;
    }

    [CompilerGenerated]
    private void SetBossImage(string value)
    {
        bossImage = value;
    }

    [CompilerGenerated]
    public int ReadElementId()
    {
        return elementId;
    }

    [CompilerGenerated]
    private void SetElementId(int value)
    {
        elementId = value;
    }

    [CompilerGenerated]
    public DateTime ReadLimitTime()
    {
        return limitTime;
    }

    [CompilerGenerated]
    public DateTime PeekLimitTime()
    {
        return limitTime;
    }

    /// <summary>
    /// Runs base.Bind first, then reads each property from its own key, for example "hp" into Hp
    /// and "hp_max" into MaxHp. Every property is overwritten on each call, so binding a new source
    /// replaces all eleven values rather than merging with the old ones.
    /// </summary>
    public override void Bind(object source)
    {
        base.Bind(source);
        EventId = this.ReadValue<uint>("mst_event_raid_id");
        BossId = this.ReadValue<uint>("mst_raid_boss_id");
        Status = this.ReadValue<BossStatus>("status");
        BossName = this.ReadValue<string>("raid_boss_name");
        Level = this.ReadValue<int>("level");
        Guide = this.ReadValue<string>("guide");
        Hp = this.ReadValue<int>("hp");
        MaxHp = this.ReadValue<int>("hp_max");
        BossImage = this.ReadValue<string>("raid_boss_image");
        LimitTime = this.ReadValue<DateTime>("limit_time");
        ElementId = this.ReadValue<int>("element_id");
    }

    /// <summary>
    /// Fills the same eleven properties as Bind, but from a different set of keys and after
    /// a different base call.
    /// </summary>
    public virtual void ApplyCardParams(object source)
    {
        base.ResetSource(source);
        SetEventId(this.ReadValue<uint>("areaID"));
        BossId = this.ReadValue<uint>("card/ca_");
        SetStatus(this.ReadValue<BossStatus>("2"));
        BossName = this.ReadValue<string>("userID");
        Level = this.ReadValue<int>("id");
        Guide = this.ReadValue<string>("targetUserId");
        Hp = this.ReadValue<int>("card_thum/ca_thum_");
        SetMaxHp(this.ReadValue<int>("userName"));
        SetBossImage(this.ReadValue<string>("userCardParamData"));
        LimitTime = this.ReadValue<DateTime>("common_sort");
        SetElementId(this.ReadValue<int>("atkSeNo"));
    }

    /// <summary>
    /// Runs after base.HCDOAAOEFCI. Level and ElementId are both read from the key "00", so they
    /// end up equal whenever ReadValue returns the same result for the same key.
    /// </summary>
    public virtual void ApplyTitleParams(object source)
    {
        base.HCDOAAOEFCI(source);
        SetEventId(this.ReadValue<uint>("title"));
        BossId = this.ReadValue<uint>("masterVersion");
        SetStatus(this.ReadValue<BossStatus>("voiceDownloadData"));
        SetBossName(this.ReadValue<string>("billing"));
        Level = this.ReadValue<int>("00");
        Guide = this.ReadValue<string>("actionTypeValue");
        Hp = this.ReadValue<int>("{0}<size=30>\u8ecd</size>");
        SetMaxHp(this.ReadValue<int>("option_itemlist_date_limit"));
        AssignBossImage(this.ReadValue<string>("damageList"));
        LimitTime = this.ReadValue<DateTime>("PopupNews");
        ElementId = this.ReadValue<int>("00");
    }

    /// <summary>
    /// Runs after base.SetSource and, like the other Apply*Params methods, sets all eleven
    /// properties. Here Hp is read from "areaID", the key that ApplyCardParams reads into EventId.
    /// </summary>
    public virtual void ApplyAreaParams(object source)
    {
        base.SetSource(source);
        EventId = this.ReadValue<uint>("status_total_power");
        BossId = this.ReadValue<uint>("area_name");
        AssignStatus(this.ReadValue<BossStatus>("battlemenu_troopselect_recommended"));
        BossName = this.ReadValue<string>("menu_com_title_story");
        Level = this.ReadValue<int>("card/");
        SetGuide(this.ReadValue<string>("back"));
        SetHp(this.ReadValue<int>("areaID"));
        MaxHp = this.ReadValue<int>("masterVersion");
        SetBossImage(this.ReadValue<string>("movie/"));
        LimitTime = this.ReadValue<DateTime>("card_description");
        ElementId = this.ReadValue<int>("0000");
    }

    /// <summary>
    /// This constructor reads no keys itself; it only hands the source to the base constructor.
    /// </summary>
    public RaidBossEntry(object source)
        : base(source)
    {
    }

    public RaidBossEntry()
    {
    }

    /// <summary>
    /// Casts ElementId to GameConfig.CardColor and returns "red", "blue" or "green" for the three
    /// matching members. Any other value falls through the switch and returns string.Empty, never
    /// null. For example, an ElementId equal to the value of CardColor.GREEN gives "green".
    /// </summary>
    public string GetElementColorName()
    {
        string result = string.Empty;
        switch ((GameConfig.CardColor)ElementId)
        {
            case GameConfig.CardColor.RED:
                result = "red";
                break;
            case GameConfig.CardColor.BLUE:
                result = "blue";
                break;
            case GameConfig.CardColor.GREEN:
                result = "green";
                break;
        }
        return result;
    }

    /// <summary>
    /// Uses the same cast and the same three cases as GetElementColorName, each mapped to a fixed
    /// key string, and returns string.Empty otherwise. Adding a color to one switch and not the
    /// other would give a name with an empty key, or a key with an empty name.
    /// </summary>
    public string GetElementLookupKey()
    {
        string result = string.Empty;
        switch ((GameConfig.CardColor)ElementId)
        {
            case GameConfig.CardColor.RED:
                result = "skinship/releaseBreakaway";
                break;
            case GameConfig.CardColor.BLUE:
                result = "mainstory_unlock_use";
                break;
            case GameConfig.CardColor.GREEN:
                result = "mst_reward_pack_id";
                break;
        }
        return result;
    }
}
