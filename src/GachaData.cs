/// <summary>
/// Gacha entry record filled from server data through Bind; each property keeps its last
/// read value until the next fill.
/// </summary>
public class GachaData : SettingsReader
{
  // Properties
  public string GachaName { get; private set; }
  public uint GachaSetId { get; private set; }
  public int PriceType { get; private set; }
  public uint MstGachaId { get; private set; }
  public int PrizeCount { get; private set; }
  public string PresentText { get; private set; }
  public uint PriceValue { get; private set; }
  public string Description { get; private set; }
  public bool IsLimited { get; private set; }
  public int PriceCount { get; private set; }
  /// <summary>Message shown when a draw that can be made only so often has reached its limit.</summary>
  public string LimitResultText { get; private set; }

  // Methods
  public override void Bind(object source)
  {
    // The base fill runs first so its own state is set before these fields are read.
    base.Bind(source);
    MstGachaId = this.ReadValue<uint>("mst_gacha_id");
    GachaSetId = this.ReadValue<uint>("gacha_set_id");
    GachaName = this.ReadValue<string>("gacha_name");
    Description = this.ReadValue<string>("description");
    PrizeCount = this.ReadValue<int>("prize_count");
    PriceType = this.ReadValue<int>("price_type");
    PriceValue = this.ReadValue<uint>("price_value");
    PriceCount = this.ReadValue<int>("price_count");
    PresentText = this.ReadValue<string>("present_text");
    LimitResultText = this.IsKeyPresent("limit_result_text") ? this.ReadValue<string>("limit_result_text") : string.Empty;
    // The server sends limit_flg as an integer; any nonzero value counts as limited, so both 1 and
    // 2 give true.
    IsLimited = this.ReadValue<int>("limit_flg") != 0;
  }

  public GachaData()
  {
  }

  /// <summary>
  /// Passes source to the base constructor rather than filling here directly.
  /// </summary>
  public GachaData(object source) : base(source)
  {
  }

  // Nested Types
  public enum PayType
  {
    PAY,
    NOTPAY
  }
}
