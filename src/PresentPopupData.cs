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

	public override void FAJPLCNAFAE(object source)
	{
		base.FAJPLCNAFAE(source);
		Text = ReadValue<string>("message");
	}
}
