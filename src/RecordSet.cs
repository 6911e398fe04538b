/*
 * Holds an event list and a filter list read from a source object. Each list is built by
 * ReadObjectList under a key that depends on which method loaded the source.
 */
using System.Collections.Generic;

public class RecordSet : SettingsReader {
    // Methods
    public RecordSet()
    {
    }

    public RecordSet(object source)
        : base(source)
    {
    }

    public override void ResetSource(object source)
    {
        base.HCDOAAOEFCI(source);
        // The reads pass null as their second argument, and each list is reassigned every time.
        this.Records = this.ReadObjectList<EventRecord>("appIdToken", null);
        this.Filters = this.ReadObjectList<PageLoader>("PopupAppExit", null);
    }

    public override void Bind(object source)
    {
        base.Bind(source);
        this.Records = this.ReadObjectList<EventRecord>("eventList", null);
        this.Filters = this.ReadObjectList<PageLoader>("filterList", null);
    }

    // Fields
    public System.Collections.Generic.List<EventRecord> Records;
    /// <summary>
    /// A public field, so callers can replace or modify the list directly.
    /// </summary>
    public System.Collections.Generic.List<PageLoader> Filters;
}
