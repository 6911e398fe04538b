/*
 * Holds the fields of one still image entry and fills them from a key-value source in Bind. Bind
 * first hands the source to the base class, then reads eight named keys through the inherited
 * ReadValue and stores each through a private setter. It then trims the file name at its first
 * dot. The Get, Read, Peek and Fetch methods return the same backing fields as the matching
 * properties, so every reader sees what the last Bind wrote.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Read-only record of one still image entry, filled from a key-value source; every setter is
/// private, so only Bind and the base constructor path change it.
/// </summary>
public class StillData : SettingsReader
{
    /// <summary>
    /// Backing fields are hidden from the debugger view, so inspect the public properties instead
    /// when debugging.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint stillId;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private StillData.StillKind kind;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string fileName;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string title;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint unionId;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string scriptName;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string voiceId;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint mainStoryId;

    #region Properties
    public string ScriptName
    {
        get { return this.scriptName; }
        private set { this.scriptName = value; }
    }

    public string VoiceId
    {
        get { return this.voiceId; }
        private set { this.voiceId = value; }
    }

    /// <summary>
    /// Returns the same field as FileName; like the other Get, Read, Peek and Fetch methods below,
    /// it is interchangeable with its property.
    /// </summary>
    public string GetFileName()
    {
        return this.fileName;
    }

    public uint GetStillId()
    {
        return this.stillId;
    }

    public string Title
    {
        get { return this.title; }
        private set { this.title = value; }
    }

    public uint StillId
    {
        get { return this.stillId; }
        private set { this.stillId = value; }
    }

    public StillData.StillKind GetKind()
    {
        return this.kind;
    }

    public string GetScriptName()
    {
        return this.scriptName;
    }

    public string ReadFileName()
    {
        return this.fileName;
    }

    public StillData.StillKind ReadKind()
    {
        return this.kind;
    }

    public uint GetUnionId()
    {
        return this.unionId;
    }
    #endregion Properties

    #region Constructor/Destructor
    /// <summary>
    /// Passes the source straight to the base constructor and adds no setup of its own.
    /// </summary>
    public StillData(object IKBIJCEGAAI)
        : base(IKBIJCEGAAI)
    {
    }
    #endregion Constructor/Destructor

    #region Methods
    /// <summary>
    /// Takes no source, so values come only from a later call to Bind.
    /// </summary>
    public StillData()
    {
    }

    public uint ReadStillId()
    {
        return this.stillId;
    }

    public string PeekFileName()
    {
        return this.fileName;
    }

    public string GetTitle4()
    {
        return this.title;
    }

    public string PeekScriptName()
    {
        return this.scriptName;
    }

    public StillData.StillKind PeekKind()
    {
        return this.kind;
    }

    public uint MainStoryId
    {
        get { return this.mainStoryId; }
        private set { this.mainStoryId = value; }
    }

    public string ReadScriptName()
    {
        return this.scriptName;
    }

    public string FileName
    {
        get { return this.fileName; }
        private set { this.fileName = value; }
    }

    public uint GetMainStoryId()
    {
        return this.mainStoryId;
    }

    public uint ReadMainStoryId()
    {
        return this.mainStoryId;
    }

    public StillData.StillKind Kind
    {
        get { return this.kind; }
        private set { this.kind = value; }
    }

    public uint PeekMainStoryId()
    {
        return this.mainStoryId;
    }

    public string PeekTitle()
    {
        return this.title;
    }

    public uint UnionId
    {
        get { return this.unionId; }
        private set { this.unionId = value; }
    }

    public uint FetchMainStoryId()
    {
        return this.mainStoryId;
    }

    public string FetchTitle()
    {
        return this.title;
    }

    public uint FetchStillId()
    {
        return this.stillId;
    }
    #endregion

    public uint FetchUnionId()
    {
        return this.unionId;
    }

    public uint PeekStillId()
    {
        return this.stillId;
    }

    /// <summary>
    /// Assigns all eight fields on every call, so binding again with another source replaces the
    /// whole record instead of merging into it.
    /// </summary>
    public override void Bind(object IKBIJCEGAAI)
    {
        // The base class handles the source before any key is read below.
        base.Bind(IKBIJCEGAAI);
        StillId = this.ReadValue<uint>("mst_still_id");
        FileName = this.ReadValue<string>("still_file_name");
        Title = this.ReadValue<string>("still_title");
        UnionId = this.ReadValue<uint>("mst_union_id");
        ScriptName = this.ReadValue<string>("script_name");
        // The still_type value is read as StillKind, whose named values are 1 Story, 2 Awakeing
        // and 3 Etc.
        Kind = this.ReadValue<StillData.StillKind>("still_type");
        VoiceId = this.ReadValue<string>("story_voice_id");
        MainStoryId = this.ReadValue<uint>("mst_main_story_id");

        // Cuts the name at its first dot, dropping the extension and anything after it:
        // "bg_01.png" becomes "bg_01", and "a.b.png" becomes "a". FileName must be non-null here,
        // since Contains is called on it directly.
        if (FileName.Contains("."))
        {
            FileName = FileName.Substring(0, FileName.IndexOf("."));
        }
    }

    public string FetchScriptName()
    {
        return this.scriptName;
    }

    public string GetVoiceId()
    {
        return this.voiceId;
    }

    public string FetchVoiceId()
    {
        return this.voiceId;
    }

    public StillData.StillKind FetchKind()
    {
        return this.kind;
    }

    public string FetchFileName()
    {
        return this.fileName;
    }

    /// <summary>
    /// Returns mainStoryId, the same value as MainStoryId and its other readers.
    /// </summary>
    public uint ReadMainStoryIdValue()
    {
        return this.mainStoryId;
    }

    public uint ReadStillIdValue()
    {
        return this.stillId;
    }

    /// <summary>
    /// Category of a still. Numbering starts at 1, so the default value 0 matches no named member.
    /// </summary>
    public enum StillKind
    {
        Story = 1,

        Awakeing = 2,

        Etc = 3,
    }
}
