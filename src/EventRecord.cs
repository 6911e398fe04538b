/*
 * Holds one event entry (numeric id, type code, banner image string, a flag, start time, sort
 * value and name) read out of a source object through the SettingsReader base. Bind is the usual
 * entry point: it lets the base take the source first, then pulls each field by key with ReadValue
 * and the flag with IsHidden. ReplaceSource follows the same pattern with a different set of keys
 * and IsReady for the flag. Setters are private, so values change only inside those two methods.
 * The many Read* methods each return one backing field unchanged.
 */
using System;
using System.Diagnostics;

public class EventRecord : SettingsReader {
    // Properties
    public uint Id
    {
        get {
            return this.id;
        }
        private set {
            this.id = value;
        }
    }

    public int EventType
    {
        get {
            return this.eventType;
        }
        private set {
            this.eventType = value;
        }
    }

    public string BannerImage
    {
        get {
            return this.bannerImage;
        }
        private set {
            this.bannerImage = value;
        }
    }

    /// <summary>
    /// Filled from IsHidden in Bind but from IsReady in ReplaceSource, so its value depends on
    /// which method loaded the record.
    /// </summary>
    public bool IsNew
    {
        get {
            return this.isNew;
        }
        private set {
            this.isNew = value;
        }
    }

    public System.DateTime StartTime
    {
        get {
            return this.startTime;
        }
        private set {
            this.startTime = value;
        }
    }

    public long SortOrder
    {
        get {
            return this.sortOrder;
        }
        private set {
            this.sortOrder = value;
        }
    }

    public string EventName
    {
        get {
            return this.eventName;
        }
        private set {
            this.eventName = value;
        }
    }

    // Methods
    public EventRecord()
    {
    }

    /// <summary>
    /// Forwards source to the base constructor. The parameterless constructor leaves every field at
    /// its default: 0, null, false and DateTime.MinValue.
    /// </summary>
    public EventRecord(object source)
        : base(source)
    {
    }

    /// <summary>
    /// Each Read* accessor returns its backing field directly, so two accessors on the same field
    /// always give equal results, e.g. ReadId and ReadIdNumber.
    /// </summary>
    public uint ReadId()
    {
        return this.id;
    }

    public long ReadSortValue()
    {
        return this.sortOrder;
    }

    public long ReadSortIndex()
    {
        return this.sortOrder;
    }

    public long ReadSortMark()
    {
        return this.sortOrder;
    }

    public long ReadSortKey()
    {
        return this.sortOrder;
    }

    public long ReadSortWeight()
    {
        return this.sortOrder;
    }

    public long ReadSortRank()
    {
        return this.sortOrder;
    }

    /// <summary>
    /// Private Set* helpers write the field directly and are called only from ReplaceSource.
    /// </summary>
    private void SetId(uint value)
    {
        this.id = value;
    }

    public uint ReadRecordId()
    {
        return this.id;
    }

    public uint ReadIdNumber()
    {
        return this.id;
    }

    public System.DateTime ReadStartWindow()
    {
        return this.startTime;
    }

    public System.DateTime ReadStartLabel()
    {
        return this.startTime;
    }

    public System.DateTime ReadStartDate()
    {
        return this.startTime;
    }

    public System.DateTime ReadStartTime()
    {
        return this.startTime;
    }

    public System.DateTime ReadStartStamp()
    {
        return this.startTime;
    }

    public string ReadBannerImage()
    {
        return this.bannerImage;
    }

    public string ReadBannerKey()
    {
        return this.bannerImage;
    }

    public string ReadBannerPath()
    {
        return this.bannerImage;
    }

    public string ReadBannerLink()
    {
        return this.bannerImage;
    }

    public string ReadBannerUri()
    {
        return this.bannerImage;
    }

    public string ReadBannerUrl()
    {
        return this.bannerImage;
    }

    public string ReadBannerSource()
    {
        return this.bannerImage;
    }

    public string ReadBannerFile()
    {
        return this.bannerImage;
    }

    public string ReadBannerText()
    {
        return this.bannerImage;
    }

    public string ReadEventName()
    {
        return this.eventName;
    }

    private void SetSortOrder(long value)
    {
        this.sortOrder = value;
    }

    public bool ReadIsNewFlag()
    {
        return this.isNew;
    }

    public bool ReadIsNewStatus()
    {
        return this.isNew;
    }

    public bool ReadIsNewToggle()
    {
        return this.isNew;
    }

    /// <summary>
    /// Despite its name, this returns the same isNew flag as ReadIsNew.
    /// </summary>
    public bool ReadIsActive()
    {
        return this.isNew;
    }

    public bool ReadIsNew()
    {
        return this.isNew;
    }

    public int ReadEventIndex()
    {
        return this.eventType;
    }

    public int ReadEventLevel()
    {
        return this.eventType;
    }

    public int ReadEventRank()
    {
        return this.eventType;
    }

    public int ReadEventKind()
    {
        return this.eventType;
    }

    public int ReadEventNumber()
    {
        return this.eventType;
    }

    /// <summary>
    /// Returns eventName, the same value as ReadEventName.
    /// </summary>
    public string ReadEventLabel()
    {
        return this.eventName;
    }

    public int ReadEventType()
    {
        return this.eventType;
    }

    private void SetEventType(int value)
    {
        this.eventType = value;
    }

    public uint ReadIdentifier()
    {
        return this.id;
    }

    public uint ReadIdScore()
    {
        return this.id;
    }

    public bool ReadIsNewCheck()
    {
        return this.isNew;
    }

    private void SetEventName(string value)
    {
        this.eventName = value;
    }

    public System.DateTime ReadStartEpoch()
    {
        return this.startTime;
    }

    public bool ReadIsNewMark()
    {
        return this.isNew;
    }

    public System.DateTime ReadStartTick()
    {
        return this.startTime;
    }

    private void SetStartTime(System.DateTime value)
    {
        this.startTime = value;
    }

    public System.DateTime ReadStartMoment()
    {
        return this.startTime;
    }

    public System.DateTime ReadStartDay()
    {
        return this.startTime;
    }

    public System.DateTime ReadStartRange()
    {
        return this.startTime;
    }

    public System.DateTime ReadStartHour()
    {
        return this.startTime;
    }

    public long ReadSortScore()
    {
        return this.sortOrder;
    }

    public long ReadSortTotal()
    {
        return this.sortOrder;
    }

    /// <summary>
    /// Gives the source to base.Bind, which runs the SettingsReader version rather than the
    /// override below, then reads every field under this method's own keys. For example, the id
    /// comes from key "%" here but from "mstEventID" in Bind.
    /// </summary>
    public override void ReplaceSource(object source)
    {
        base.Bind(source);
        // Fields are assigned in a fixed order, and each read depends only on the source bound in
        // the previous step.
        this.SetId(this.ReadValue<uint>("%"));
        this.SetEventType(this.ReadValue<int>("waveID"));
        this.BannerImage = this.ReadValue<string>("back_cardStatusFlg");
        // The flag is set through the public property, while the other fields go through private
        // Set* helpers; both write the same backing fields.
        this.IsNew = this.IsReady("cardLevel");
        this.SetStartTime(this.ReadValue<System.DateTime>("battlemenu_helpselect_plus"));
        this.SetSortOrder(this.ReadValue<long>("reward_type_value"));
        // The name is read under "mstEventID", the key Bind uses for the id.
        this.SetEventName(this.ReadValue<string>("mstEventID"));
    }

    public override void Bind(object source)
    {
        // The base must take the source before any ReadValue call, because every read that follows
        // uses it.
        base.Bind(source);
        this.Id = this.ReadValue<uint>("mstEventID");
        this.EventType = this.ReadValue<int>("eventType");
        this.BannerImage = this.ReadValue<string>("bannerImage");
        // Only the flag is read with IsHidden instead of ReadValue.
        this.IsNew = this.IsHidden("newflag");
        this.StartTime = this.ReadValue<System.DateTime>("startTime");
        // The sort key is read as a long from "sort", and every ReadSort* accessor returns it.
        this.SortOrder = this.ReadValue<long>("sort");
        this.EventName = this.ReadValue<string>("eventName");
    }

    // Fields
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private uint id;
    /// <summary>
    /// Hiding the backing fields from the debugger leaves only the properties visible when
    /// inspecting a record.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int eventType;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string bannerImage;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool isNew;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private System.DateTime startTime;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long sortOrder;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string eventName;
}
