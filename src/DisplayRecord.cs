/// <summary>
/// Holds a title, body text, UnionId and button label taken from a data object; Bind runs the base
/// binding first, then fills each property through ReadValue under its own key.
/// </summary>
public class DisplayRecord : SettingsReader
{
	public string Title { get; private set; }

	public string Text { get; private set; }

	public uint UnionId { get; private set; }

	public string ButtonText { get; private set; }

	public DisplayRecord()
	{
	}

	public DisplayRecord(object data) : base(data)
	{
	}

	public override void Bind(object data)
	{
		base.Bind(data);
		Title = this.ReadValue<string>("correlationTitle");
		Text = this.ReadValue<string>("correlationTxt");
		UnionId = this.ReadValue<uint>("mstUnionID");
		ButtonText = this.ReadValue<string>("buttonTxt");
	}
}
