/// <summary>
/// Holds one battle action read from a key-value source. Bind reads the turn numbers, acting player
/// ids and team, action and critical codes, targets, and per-slot damage, target state and HP
/// values into fields. The many properties and Get methods then return those same fields. Per-slot
/// data comes from numbered keys into arrays of BattleConfig.s_READONLY_CHARA_MAX entries, and an
/// absent key gives zero. The list and array accessors need Bind to have run first, because the
/// parameterless constructor leaves them null.
/// </summary>
public class BattleActionRecord : SettingsReader
{
    private uint battleTurn;
    private uint subBattleTurn;
    private System.Collections.Generic.List<int> playerIds;
    private uint playerTeam;
    private uint actionType;
    private uint actionTypeValue;
    private uint criticalType;
    private uint targetTeam;
    private System.Collections.Generic.List<uint> targetIds;
    private long[] totals;
    /// <summary>
    /// Bind gives every slot a list. It holds the values that parsed, or a single 0 when the key is
    /// missing. A present key whose segments all fail to parse gives an empty list.
    /// </summary>
    private System.Collections.Generic.List<long>[] damageLists;
    private uint[] targetStates;
    private uint[] userHpValues;
    private uint[] enemyHpValues;
    private uint annihilationType;
    /// <summary>
    /// This field is set only through IsActive2 or SetActive, and Bind never touches it. It is
    /// separate from isActive, which mirrors IsLastAttack.
    /// </summary>
    private bool isActive2;
    public uint[] UserHpValues
    {
        get
        {
            return userHpValues;
        }

        private set
        {
            userHpValues = value;
        }
    }

    public uint TargetTeam
    {
        get
        {
            return targetTeam;
        }

        private set
        {
            targetTeam = value;
        }
    }

    public uint AnnihilationType
    {
        get
        {
            return annihilationType;
        }

        private set
        {
            annihilationType = value;
        }
    }

    public uint CriticalType
    {
        get
        {
            return criticalType;
        }

        private set
        {
            criticalType = value;
        }
    }

    public System.Collections.Generic.List<int> PlayerIds
    {
        get
        {
            return playerIds;
        }

        private set
        {
            playerIds = value;
        }
    }

    public uint[] GetTargetStates ()
    {
        return targetStates;
    }

    public uint SubBattleTurn
    {
        get
        {
            return subBattleTurn;
        }

        private set
        {
            subBattleTurn = value;
        }
    }

    public uint GetCriticalType ()
    {
        return criticalType;
    }

    public uint GetActionTypeValue ()
    {
        return actionTypeValue;
    }

    /// <summary>
    /// This needs at least two player ids; with fewer, List indexing throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public int GetPlayerSecondId ()
    {
        return GetPlayerIds()[1];
    }

    public uint ActionType
    {
        get
        {
            return actionType;
        }

        private set
        {
            actionType = value;
        }
    }

    public System.Collections.Generic.List<uint> TargetIds
    {
        get
        {
            return targetIds;
        }

        private set
        {
            targetIds = value;
        }
    }

    public override void Bind ( object source )
    {
        // The base binding runs first, before any key is read for this record.
        base.Bind(source);
        BattleTurn = this.ReadValue<uint>("battleTurn");
        // The lookup uses the key spelled subButtleTurn exactly as written.
        SubBattleTurn = this.ReadValue<uint>("subButtleTurn");
        // The playerID key holds a comma-separated list and is passed with an offset argument of
        // -1.
        PlayerIds = ParseOffsetIntsComma("playerID", -1);
        PlayerTeam = this.ReadValue<uint>("playerTeam");
        ActionType = this.ReadValue<uint>("actionType");
        ActionTypeValue = this.ReadValue<uint>("actionTypeValue");
        CriticalType = this.ReadValue<uint>("criticalType");

        // This key is optional. When it is absent the field keeps its current value: 0 on a new
        // record, or the earlier value if Bind runs again.
        if (IsKeyPresent("annihilationType"))
        {
            AnnihilationType = this.ReadValue<uint>("annihilationType");
        }

        // This is true only when lastAttack exists and is nonzero, and the short-circuit skips
        // reading a missing key.
        IsLastAttack = IsKeyPresent("lastAttack") && this.ReadValue<uint>("lastAttack") != 0u;

        // TargetIds starts as an empty list, so it is never null after Bind, even without a
        // targetID key.
        TargetIds = new System.Collections.Generic.List<uint>();

        if (IsKeyPresent("targetID"))
        {
            TargetIds = ParseUIntsComma("targetID");
        }

        if (IsKeyPresent("targetTeam"))
        {
            TargetTeam = this.ReadValue<uint>("targetTeam");
        }

        // Bind allocates all five per-slot arrays anew each time, so arrays a caller got from an
        // earlier Bind no longer belong to the record.
        Totals = new long[BattleConfig.s_READONLY_CHARA_MAX];
        DamageLists = new System.Collections.Generic.List<long>[BattleConfig.s_READONLY_CHARA_MAX];
        TargetStates = new uint[BattleConfig.s_READONLY_CHARA_MAX];
        UserHpValues = new uint[BattleConfig.s_READONLY_CHARA_MAX];
        EnemyHpValues = new uint[BattleConfig.s_READONLY_CHARA_MAX];

        for (int i = 0; i < BattleConfig.s_READONLY_CHARA_MAX; i++)
        {
            // Keys are numbered from 1, so slot i = 0 reads damage1 and the last slot reads the
            // key ending in s_READONLY_CHARA_MAX.
            string keyName = "damage" + (i + 1).ToString();

            if (IsKeyPresent(keyName))
            {
                DamageLists[i] = new System.Collections.Generic.List<long>();
                // Each comma segment that parses as a long is appended in order, and segments that
                // fail TryParse are skipped; for example, "10,x,30" gives [10, 30].
                InvokeForEachCommaSegment(keyName, id => {
                    long val = 0;
                    if (long.TryParse(id, out val))
                    {
                        DamageLists[i].Add(val);
                    }
                });
            }
            else
            {
                // A missing damage key yields [0] rather than an empty list.
                DamageLists[i] = new System.Collections.Generic.List<long>()
                {
                    0
                };
            }

            keyName = "targetState" + (i + 1).ToString();

            if (IsKeyPresent(keyName))
            {
                TargetStates[i] = this.ReadValue<uint>(keyName);
            }
            else
            {
                TargetStates[i] = 0;
            }

            keyName = "userHP" + (i + 1).ToString();

            if (IsKeyPresent(keyName))
            {
                UserHpValues[i] = this.ReadValue<uint>(keyName);
            }
            else
            {
                UserHpValues[i] = 0;
            }

            keyName = "enemyHP" + (i + 1).ToString();

            if (IsKeyPresent(keyName))
            {
                EnemyHpValues[i] = this.ReadValue<uint>(keyName);
            }
            else
            {
                EnemyHpValues[i] = 0;
            }
        }
    }

    public int FirstPlayerId
    {
        get
        {
            // This reads index 0 directly, so it throws when the list is null before Bind or holds
            // no ids.
            return PlayerIds[0];
        }
    }

    public uint[] GetTargetStateValues ()
    {
        return targetStates;
    }

    public long[] Totals
    {
        get
        {
            return totals;
        }

        private set
        {
            totals = value;
        }
    }

    public uint GetCriticalTypeValue ()
    {
        return criticalType;
    }

    public System.Collections.Generic.List<long>[] DamageLists
    {
        get
        {
            return damageLists;
        }

        private set
        {
            damageLists = value;
        }
    }

    public System.Collections.Generic.List<int> GetPlayerIdList ()
    {
        return playerIds;
    }

    public uint[] EnemyHpValues
    {
        get
        {
            return enemyHpValues;
        }

        private set
        {
            enemyHpValues = value;
        }
    }

    public uint GetCriticalTypeCode ()
    {
        return criticalType;
    }

    public uint ActionTypeValue
    {
        get
        {
            return actionTypeValue;
        }

        private set
        {
            actionTypeValue = value;
        }
    }

    public bool IsActive2
    {
        get
        {
            return isActive2;
        }

        set
        {
            isActive2 = value;
        }
    }

    /// <summary>
    /// This returns the stored array itself, so a caller's writes change the record's totals.
    /// </summary>
    public long[] GetTotals ()
    {
        return totals;
    }

    public long[] GetTotalsCopy ()
    {
        return totals;
    }

    public System.Collections.Generic.List<uint> GetTargetIds ()
    {
        return targetIds;
    }

    public uint BattleTurn
    {
        get
        {
            return battleTurn;
        }

        private set
        {
            battleTurn = value;
        }
    }

    public System.Collections.Generic.List<long>[] GetDamageLists ()
    {
        return damageLists;
    }

    public void SetActive ( bool active )
    {
        IsActive2 = active;
    }

    public uint GetPlayerTeam ()
    {
        return playerTeam;
    }

    public uint GetActionTypeRaw ()
    {
        return actionTypeValue;
    }

    public uint[] GetTargetStatesRaw ()
    {
        return targetStates;
    }

    public System.Collections.Generic.List<long>[] GetDamageListsRaw ()
    {
        return damageLists;
    }

    /// <summary>
    /// Every list and array stays null until Bind is called.
    /// </summary>
    public BattleActionRecord ()
    {
    }

    public uint PlayerTeam
    {
        get
        {
            return playerTeam;
        }

        private set
        {
            playerTeam = value;
        }
    }

    public uint GetBattleTurn ()
    {
        return battleTurn;
    }

    public uint[] GetUserHpValues ()
    {
        return userHpValues;
    }

    public uint GetPlayerTeamRaw ()
    {
        return playerTeam;
    }

    public uint GetBattleTurnRaw ()
    {
        return battleTurn;
    }

    public System.Collections.Generic.List<int> GetPlayerIds ()
    {
        return playerIds;
    }

    public int GetSecondPlayerId ()
    {
        return PlayerIds[1];
    }

    public BattleActionRecord ( object source ) : base(source)
    {
    }

    public uint[] GetEnemyHpValues ()
    {
        return enemyHpValues;
    }

    public System.Collections.Generic.List<int> GetPlayerIdsAlt ()
    {
        return playerIds;
    }

    public uint[] TargetStates
    {
        get
        {
            return targetStates;
        }

        private set
        {
            targetStates = value;
        }
    }

    /// <summary>
    /// この行動でバトルが決まる(最後の一撃). 演出はスローにし、最後の一撃のボイスを出す.
    /// </summary>
    public bool IsLastAttack { get; private set; }

    /// <summary>
    /// isActive and isPlayback both just return IsLastAttack; neither reads isActive2.
    /// </summary>
    public bool isActive { get { return IsLastAttack; } }

    public bool isPlayback { get { return IsLastAttack; } }

    /// <summary>この行動のあと、HP の残っている味方がいるか.</summary>
    public bool HasSurviveInPlayer
    {
        get
        {
            // The null check sits in the loop condition, so a record without HP data reports
            // false. For {0, 0, 5} the loop returns true at index 2, and all zeros fall through to
            // false.
            for (int i = 0; UserHpValues != null && i < UserHpValues.Length; i++)
            {
                if (UserHpValues[i] > 0u)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
