/// <summary>
/// Holds an unsigned start and end pair, set directly through the two-value constructor or read
/// from a source's "start" and "end" values by Bind.
/// </summary>
public class RangeSettingRecord : SettingsReader {

	public RangeSettingRecord(){
	}

	public RangeSettingRecord(object source) : base(source) {
	}

	public RangeSettingRecord (uint start, uint end) {
		Start = start;
		End = end;
	}

	// Properties
	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	public uint Start { get; private set; }

	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	public uint End { get; private set; }

	public override void Bind(object source) {
		base.Bind(source);
		// Each Bind call overwrites both Start and End, replacing any values that were set through
		// the constructor.
		Start = this.ReadValue<uint>("start");
		End = this.ReadValue<uint>("end");
	}
}
