/// <summary>
/// Result of presentBox/receivePresent: the message telling what was received.
/// </summary>
public class PresentPopupData : SettingsReader
{
	public string Text { get; private set; }

	public PresentPopupData()
	{
	}

	public PresentPopupData(object source) : base(source)
	{
	}

	public override void Bind(object source)
	{
		base.Bind(source);
		Text = ReadValue<string>("message");
	}
}
