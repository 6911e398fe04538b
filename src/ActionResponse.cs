/// <summary>
/// Fills typed response fields from a keyed data object. Bind passes the data to SettingsReader
/// first, then reads each key into a property. Only responseType is read every time; stoneCount,
/// settlementID, status and processType are read only when their key exists, so a missing key
/// leaves the property's earlier value as it was.
/// </summary>
public class ActionResponse : SettingsReader {
    public enum ProcessType : int {
        Buy = 1,
        Use = 2,
    }
    public enum Phase : int {
        Start = 1,
        End = 2,
    }
    public enum ResponseType : int {
        Null = 0,
        None = 1,
        Error = 2,
        IsSettlement = 3,
    }
    public ActionResponse.ProcessType CurrentProcess { get; set; }
    public ActionResponse(object data)
        : base(data) {
    }
    public uint PrimaryId { get; set; }
    public ActionResponse.ResponseType Response { get; set; }
    public uint Tier { get; set; }
    public uint StoneCount { get; set; }
    public ActionResponse() {
    }
    public ActionResponse.Phase CurrentPhase { get; set; }
    public override void Bind(object data) {
        base.Bind(data);
        // The uint goes through int into the enum, so a number outside 0–3 becomes an unnamed enum
        // value and raises no error.
        Response = (ActionResponse.ResponseType)(int)this.ReadValue<uint>("responseType");
        if (IsKeyPresent("stoneCount")) {
            StoneCount = this.ReadValue<uint>("stoneCount");
        }
        if (IsKeyPresent("settlementID")) {
            SettlementId = this.ReadValue<ulong>("settlementID");
        }
        if (IsKeyPresent("status")) {
            // status 1 maps to Start and 2 to End; other numbers are kept as unnamed values.
            CurrentPhase = (ActionResponse.Phase)(int)this.ReadValue<uint>("status");
        }
        if (IsKeyPresent("processType")) {
            CurrentProcess = (ActionResponse.ProcessType)(int)this.ReadValue<uint>("processType");
        }
    }
    public ulong SettlementId { get; set; }
}
