public class MasterDataRecord4 : SettingsReader {
    private const string DefaultLimitTimeColor = "AA630A";
    public MasterDataRecord4(object source) : base(source) {
    }
    public string LimitTimeColor {
        get;
        private set;
    }
    public string LimitTime {
        get;
        private set;
    }
    public string ItemCount {
        get;
        private set;
    }
    public uint MstItemId {
        get;
        private set;
    }
    public override void Bind(object source) {
        base.Bind(source);
        // uint.Parse throws if the value read for mst_item_id is null, empty, negative or not a
        // whole number, so Bind stops there and leaves the later properties unset.
        MstItemId = uint.Parse(this.ReadValue<string>("mst_item_id"));
        ItemCount = this.ReadValue<string>("count");
        LimitTime = this.ReadValue<string>("limit_time");
        LimitTimeColor = this.ReadValue<string>("limit_time_color");
        // LimitTimeColor falls back to the default when missing or empty, so it is never empty
        // after Bind; count and limit_time get no default.
        if (string.IsNullOrEmpty(LimitTimeColor)) {
            LimitTimeColor = DefaultLimitTimeColor;
        }
    }
    public MasterDataRecord4() {
    }
}
