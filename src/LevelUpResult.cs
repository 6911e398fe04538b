/// <summary>
/// Holds the outcome of a level-up as unsigned values: experience, the level, max BP and max follow
/// before and after, the user's level cap, and a list of reward records with a separate count. Bind
/// fills every field from a keyed source through the inherited ReadValue, ReadObjectList and
/// IsKeyPresent helpers, after running the base binding. Each property has a private setter, and in
/// this class only Bind calls those setters, so callers only read. The many Get, Read and Fetch
/// methods each return one backing field unchanged, giving the same value as the matching property.
/// </summary>
public class LevelUpResult : SettingsReader {
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint exp;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint beforeExp;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint beforeLevel;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint afterLevel;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint beforeMaxBp;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint afterMaxBp;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint beforeMaxFollow;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint afterMaxFollow;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint userMaxLevel;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.Collections.Generic.List<GameDataRecord> levelUpRewards;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint levelUpRewardCount;
    [System.Runtime.CompilerServices.SpecialName]
    public System.Collections.Generic.List<GameDataRecord> GetLevelUpRewards() {
        return levelUpRewards;
    }
    /// <summary>
    /// Public read, private write: callers get the shared list, while only Bind replaces the list
    /// itself.
    /// </summary>
    public System.Collections.Generic.List<GameDataRecord> LevelUpRewards {
        get {
            return levelUpRewards;
        }
        private set {
            levelUpRewards = value;
        }
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint GetAfterMaxFollow() {
        return afterMaxFollow;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint GetExp() {
        return exp;
    }
    public uint LevelUpRewardCount {
        get {
            return levelUpRewardCount;
        }
        private set {
            levelUpRewardCount = value;
        }
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint GetExpRaw() {
        return exp;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint GetUserMaxLevel() {
        return userMaxLevel;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint ReadUserMaxLevel() {
        return userMaxLevel;
    }
    public uint BeforeLevel {
        get {
            return beforeLevel;
        }
        private set {
            beforeLevel = value;
        }
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint GetAfterLevel() {
        return afterLevel;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint ReadAfterLevel() {
        return afterLevel;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint ReadExp() {
        return exp;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint GetBeforeExp() {
        return beforeExp;
    }
    public uint AfterMaxBp {
        get {
            return afterMaxBp;
        }
        private set {
            afterMaxBp = value;
        }
    }
    /// <summary>
    /// Leaves every uint field at 0 and the reward list null until Bind is called.
    /// </summary>
    public LevelUpResult() {
    }
    [System.Runtime.CompilerServices.SpecialName]
    public System.Collections.Generic.List<GameDataRecord> ReadLevelUpRewards() {
        return levelUpRewards;
    }
    /// <summary>
    /// Adds nothing beyond passing source on to the base constructor.
    /// </summary>
    public LevelUpResult(object source) : base(source) {
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint GetBeforeMaxFollow() {
        return beforeMaxFollow;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint GetBeforeLevel() {
        return beforeLevel;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint ReadBeforeExp() {
        return beforeExp;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint ReadBeforeLevel() {
        return beforeLevel;
    }
    public override void Bind(object source) {
        // Runs the base binding first so whatever the base sets up from source is in place before
        // the key reads below.
        base.Bind(source);
        // Each ReadValue<uint> call looks up one key by exact name. Renaming a key string changes
        // which value lands in the field.
        Exp = this.ReadValue<uint>("exp");
        BeforeExp = this.ReadValue<uint>("beforeExp");
        BeforeLevel = this.ReadValue<uint>("beforeLevel");
        AfterLevel = this.ReadValue<uint>("afterLevel");
        BeforeMaxBp = this.ReadValue<uint>("beforeMaxBp");
        AfterMaxBp = this.ReadValue<uint>("afterMaxBp");
        BeforeMaxFollow = this.ReadValue<uint>("beforeMaxFollow");
        AfterMaxFollow = this.ReadValue<uint>("afterMaxFollow");
        UserMaxLevel = this.ReadValue<uint>("userMaxLevel");
        // The key here is "levelUpReward" in the singular while the property is plural. The second
        // argument is passed as null.
        LevelUpRewards = this.ReadObjectList<GameDataRecord>("levelUpReward", null);
        // Only the count is guarded by IsKeyPresent, so a source without "levelUpRewardCount"
        // still binds, with the count set to zero.
        if (IsKeyPresent("levelUpRewardCount")) {
            LevelUpRewardCount = this.ReadValue<uint>("levelUpRewardCount");
        } else {
            // Setting 0 explicitly also clears a count left by an earlier Bind on the same
            // instance. For example, a source with three records under "levelUpReward" and no
            // count key ends with LevelUpRewards.Count of 3 and LevelUpRewardCount of 0.
            LevelUpRewardCount = 0u;
        }
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint FetchBeforeLevel() {
        return beforeLevel;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint GetBeforeMaxBp() {
        return beforeMaxBp;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint FetchUserMaxLevel() {
        return userMaxLevel;
    }
    /// <summary>
    /// Level cap property. GetUserMaxLevel, ReadUserMaxLevel, FetchUserMaxLevel and their Copy and
    /// Final variants return the same field.
    /// </summary>
    public uint UserMaxLevel {
        get {
            return userMaxLevel;
        }
        private set {
            userMaxLevel = value;
        }
    }
    [System.Runtime.CompilerServices.SpecialName]
    public System.Collections.Generic.List<GameDataRecord> FetchLevelUpRewards() {
        return levelUpRewards;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint ReadBeforeMaxFollow() {
        return beforeMaxFollow;
    }
    public uint BeforeMaxBp {
        get {
            return beforeMaxBp;
        }
        private set {
            beforeMaxBp = value;
        }
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint GetBeforeLevelValue() {
        return beforeLevel;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint ReadBeforeMaxBp() {
        return beforeMaxBp;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint GetLevelUpRewardCount() {
        return levelUpRewardCount;
    }
    public uint AfterLevel {
        get {
            return afterLevel;
        }
        private set {
            afterLevel = value;
        }
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint ReadExpValue() {
        return exp;
    }
    public uint AfterMaxFollow {
        get {
            return afterMaxFollow;
        }
        private set {
            afterMaxFollow = value;
        }
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint ReadLevelUpRewardCount() {
        return levelUpRewardCount;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint GetBeforeLevelCopy() {
        return beforeLevel;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint GetAfterMaxBp() {
        return afterMaxBp;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint GetAfterMaxFollowCopy() {
        return afterMaxFollow;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public System.Collections.Generic.List<GameDataRecord> GetLevelUpRewardsCopy() {
        return levelUpRewards;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint GetAfterLevelCopy() {
        return afterLevel;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint GetAfterMaxBpCopy() {
        return afterMaxBp;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint GetUserMaxLevelCopy() {
        return userMaxLevel;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint GetBeforeMaxFollowCopy() {
        return beforeMaxFollow;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint ReadAfterMaxBp() {
        return afterMaxBp;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint ReadAfterMaxFollow() {
        return afterMaxFollow;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint GetExpCopy() {
        return exp;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint ReadLevelUpRewardCountFinal() {
        return levelUpRewardCount;
    }
    public uint BeforeMaxFollow {
        get {
            return beforeMaxFollow;
        }
        private set {
            beforeMaxFollow = value;
        }
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint ReadExpFinal() {
        return exp;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint ReadUserMaxLevelFinal() {
        return userMaxLevel;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint ReadAfterLevelFinal() {
        return afterLevel;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public System.Collections.Generic.List<GameDataRecord> ReadLevelUpRewardsFinal() {
        return levelUpRewards;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint ReadBeforeMaxBpFinal() {
        return beforeMaxBp;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint ReadAfterMaxFollowFinal() {
        return afterMaxFollow;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public System.Collections.Generic.List<GameDataRecord> ReadLevelUpRewardsCopy() {
        return levelUpRewards;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint ReadBeforeLevelCopy() {
        return beforeLevel;
    }
    public uint BeforeExp {
        get {
            return beforeExp;
        }
        private set {
            beforeExp = value;
        }
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint ReadBeforeExpFinal() {
        return beforeExp;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint ReadAfterMaxFollowCopy() {
        return afterMaxFollow;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint ReadExpCopy() {
        return exp;
    }
    /// <summary>
    /// Backs the exp field. GetExp, GetExpRaw, ReadExp, ReadExpValue, GetExpCopy, ReadExpCopy and
    /// ReadExpFinal all return this same value.
    /// </summary>
    public uint Exp {
        get {
            return exp;
        }
        private set {
            exp = value;
        }
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint ReadAfterLevelCopy() {
        return afterLevel;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint ReadBeforeMaxFollowFinal() {
        return beforeMaxFollow;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint ReadBeforeExpCopy() {
        return beforeExp;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint ReadBeforeExpLast() {
        return beforeExp;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint ReadBeforeExpAgain() {
        return beforeExp;
    }
}
