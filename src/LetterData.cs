/// <summary>
/// Holds an effect type and letter id, read from the effectType and letterID keys whenever Bind
/// runs, after the base fill.
/// </summary>
public class LetterData : GameDataRecord
{
  // Properties
  public int EffectType { get; set; }
  public uint LetterId { get; set; }

  // Methods
  public LetterData(object source) : base(source)
  {
  }

  public LetterData()
  {
  }

  public override void Bind(object source)
  {
    base.Bind(source);
    EffectType = this.ReadValue<int>("effectType");
    LetterId = this.ReadValue<uint>("letterID");
  }
}
