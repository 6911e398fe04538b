using System.Collections.Generic;

/// <summary>
/// One login bonus from the loginBonus response: its reward per day (null for a day without a
/// reward), how many days the player has logged in so far (1-based, today included), and the
/// message shown with today's reward.
/// </summary>
public class BonusData : SettingsReader
{
	public List<LetterData> Letters { get; private set; }

	public int LoginCount { get; private set; }

	public string Message { get; private set; }

	public BonusData()
	{
	}

	public BonusData(object source) : base(source)
	{
	}

	public override void Bind(object source)
	{
		base.Bind(source);
		LoginCount = ReadValue<int>("login_count");
		Message = ReadValue<string>("message");
		Letters = ReadObjectList<LetterData>("rewards");
	}
}
