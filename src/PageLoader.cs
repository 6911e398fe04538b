/*
 * Fills a title and start and end times from a bound source, reading each by key through ReadValue
 * after the base class binds it.
 */
using System;

public class PageLoader : SettingsReader
{
	public string Title { get; private set; }

	public DateTime StartTime { get; private set; }

	public DateTime EndTime { get; private set; }

	public override void Bind(object source)
	{
		base.Bind(source);
		Title = this.ReadValue<string>("title");
		StartTime = this.ReadValue<DateTime>("start_time");
		EndTime = this.ReadValue<DateTime>("end_time");
	}

	public PageLoader(object source)
		: base(source)
	{
	}

	public PageLoader()
	{
	}
}
