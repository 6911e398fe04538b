/// <summary>
/// Holds the settings behind a raid event screen. When Bind receives a source, it first lets the
/// base reader load it. It then reads three nested sections and wraps each in its own
/// SettingsReader to build a RewardProgress, a RaidEventInfo and a StoryRankReward, and it also
/// reads a boss flag and a script name. These five values sit in private fields, exposed through
/// read-only properties and many getter methods, and stay null or false until Bind has run.
/// </summary>
public class UiScreenState : SettingsReader
{
    /// <summary>
    /// Built from the "eventRaidData" section in Bind; null before the first Bind.
    /// </summary>
    private RaidEventInfo eventRaidValue;
    /// <summary>
    /// Holds the RewardProgress built from the "allPoint" section; null before the first Bind.
    /// </summary>
    private RewardProgress allPointPath;
    /// <summary>
    /// Holds the StoryRankReward built from the "userPoint" section; null before the first Bind.
    /// </summary>
    private StoryRankReward userPointKey;
    /// <summary>
    /// Set in Bind from IsHidden("appearBossFlg"); false until then.
    /// </summary>
    private bool appearBossFlag;
    /// <summary>
    /// Read directly as a string from the "scriptName" key.
    /// </summary>
    private string scriptName;

    /// <summary>
    /// Fields stay at their defaults (null references, false flag) until Bind is called.
    /// </summary>
    public UiScreenState()
    {
    }

    /// <summary>
    /// Passes the source to the base constructor; the fields here are filled when Bind runs,
    /// not by this constructor itself.
    /// </summary>
    public UiScreenState(object source) : base(source)
    {
    }

    /// <summary>
    /// Setters are private, so these values change only through Bind.
    /// </summary>
    public RaidEventInfo EventRaidValue
    {
        get { return eventRaidValue; }
        private set { eventRaidValue = value; }
    }
    public RewardProgress AllPointPath { get { return allPointPath; } private set { allPointPath = value; } }
    public StoryRankReward UserPointKey { get { return userPointKey; } private set { userPointKey = value; } }
    public bool AppearBossFlag
    {
        get { return appearBossFlag; }
        private set { appearBossFlag = value; }
    }
    public string ScriptName
    {
        get { return scriptName; }
        private set { scriptName = value; }
    }

    /// <summary>
    /// All eight methods return eventRaidValue as it is at the moment of the call; none keeps a
    /// separate earlier, cached or stored copy, so they always give the same result.
    /// </summary>
    public RaidEventInfo GetValueText() { return eventRaidValue; } public RaidEventInfo GetValueTextFromCache() { return eventRaidValue; } public RaidEventInfo GetValueTextCurrent() { return eventRaidValue; } public RaidEventInfo GetValueTextPrevious() { return eventRaidValue; } public RaidEventInfo GetValueTextLoaded() { return eventRaidValue; } public RaidEventInfo GetValueTextStored() { return eventRaidValue; } public RaidEventInfo GetValueTextLocal() { return eventRaidValue; } public RaidEventInfo GetValueTextOther() { return eventRaidValue; }
    /// <summary>
    /// All seventeen methods return the current allPointPath field, so names such as Previous,
    /// Backup or Saved do not refer to a separate snapshot.
    /// </summary>
    public RewardProgress GetAssetPath() { return allPointPath; } public RewardProgress GetAssetPathCurrent() { return allPointPath; } public RewardProgress GetAssetPathLoaded() { return allPointPath; } public RewardProgress GetAssetPathCached() { return allPointPath; } public RewardProgress GetAssetPathStored() { return allPointPath; } public RewardProgress GetAssetPathPrevious() { return allPointPath; } public RewardProgress GetAssetPathNext() { return allPointPath; } public RewardProgress GetAssetPathAlt() { return allPointPath; } public RewardProgress GetAssetPathSource() { return allPointPath; } public RewardProgress GetAssetPathOrigin() { return allPointPath; } public RewardProgress GetAssetPathOther() { return allPointPath; } public RewardProgress GetAssetPathExtra() { return allPointPath; } public RewardProgress GetAssetPathLocal() { return allPointPath; } public RewardProgress GetAssetPathBackup() { return allPointPath; } public RewardProgress GetAssetPathSaved() { return allPointPath; } public RewardProgress GetAssetPathFinal() { return allPointPath; } public RewardProgress GetAssetPathLast() { return allPointPath; }
    /// <summary>
    /// All eleven methods return the current userPointKey field, including GetUserKeyStored2.
    /// </summary>
    public StoryRankReward GetUserKey() { return userPointKey; } public StoryRankReward GetUserKeyCurrent() { return userPointKey; } public StoryRankReward GetUserKeyPrevious() { return userPointKey; } public StoryRankReward GetUserKeyNext() { return userPointKey; } public StoryRankReward GetUserKeyAlt() { return userPointKey; } public StoryRankReward GetUserKeyLoaded() { return userPointKey; } public StoryRankReward GetUserKeyStored() { return userPointKey; } public StoryRankReward GetUserKeyStored2() { return userPointKey; } public StoryRankReward GetUserKeyOrigin() { return userPointKey; } public StoryRankReward GetUserKeyExtra() { return userPointKey; } public StoryRankReward GetUserKeyLocal() { return userPointKey; }
    /// <summary>
    /// All eleven methods return appearBossFlag, the same value as the AppearBossFlag property.
    /// </summary>
    public bool GetIsEnabled() { return appearBossFlag; } public bool GetIsEnabledLoaded() { return appearBossFlag; } public bool GetIsEnabledCached() { return appearBossFlag; } public bool GetIsEnabledStored() { return appearBossFlag; } public bool GetIsEnabledCurrent() { return appearBossFlag; } public bool GetIsEnabledPrevious() { return appearBossFlag; } public bool GetIsEnabledOrigin() { return appearBossFlag; } public bool GetIsEnabledNext() { return appearBossFlag; } public bool GetIsEnabledAlt() { return appearBossFlag; } public bool GetIsEnabledExtra() { return appearBossFlag; } public bool GetIsEnabledBackup() { return appearBossFlag; }
    /// <summary>
    /// All ten methods return the current scriptName field.
    /// </summary>
    public string GetLabelNext() { return scriptName; } public string GetLabelLoaded() { return scriptName; } public string GetLabelCached() { return scriptName; } public string GetLabelStored() { return scriptName; } public string GetLabelCurrent() { return scriptName; } public string GetLabelPrevious() { return scriptName; } public string GetLabelOrigin() { return scriptName; } public string GetLabelAlt() { return scriptName; } public string GetLabelOther() { return scriptName; } public string GetLabelLocal() { return scriptName; }

    /// <summary>
    /// Overrides the base load step; it runs base.Bind(source) first so this reader's data
    /// is in place before the keyed reads below.
    /// </summary>
    public override void Bind(object source)
    {
        base.Bind(source);
        // Each nested section is read as a raw object and given its own new SettingsReader before
        // the typed object is built. A later call to Bind replaces all five values with freshly
        // built ones.
        AllPointPath = new RewardProgress(new SettingsReader(this.ReadValue<object>("allPoint")));
        EventRaidValue = new RaidEventInfo(new SettingsReader(this.ReadValue<object>("eventRaidData")));
        UserPointKey = new StoryRankReward(new SettingsReader(this.ReadValue<object>("userPoint")));
        // The key is spelled "appearBossFlg", unlike the property name, so it has to match the
        // source data exactly as written.
        AppearBossFlag = IsHidden("appearBossFlg");
        // Unlike the three sections above, the script name is stored as read, with no reader
        // wrapper.
        ScriptName = this.ReadValue<string>("scriptName");
    }
}
