/// <summary>
/// Holds one receive flag, read from the receive_flg key each time Bind runs, after the base fill.
/// </summary>
public class MenuPanelData : SettingsReader
{
  // Properties
  public uint ReceiveFlag { get; set; }

  // Methods
  public MenuPanelData()
  {
  }

  public MenuPanelData(object source) : base(source)
  {
  }

  public override void Bind(object source)
  {
    base.Bind(source);
    ReceiveFlag = this.ReadValue<uint>("receive_flg");
  }
}
