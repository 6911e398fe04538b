/*
 * Binds data through the base reader, then loads the presentList entries into EntryList as
 * DataItem objects.
 */
using System.Collections.Generic;

public class ResponseDataLoader : SettingsReader
{
	public List<DataItem> EntryList
	{
		get;
		private set;
	}

	public ResponseDataLoader()
	{
	}

	public ResponseDataLoader(object data) : base(data)
	{
	}

	public override void Bind(object data)
	{
		base.Bind(data);
		// A missing key leaves EntryList unchanged, which is null if it was never set.
		if (!IsKeyPresent("presentList"))
		{
			return;
		}
		EntryList = ReadObjectList<DataItem>("presentList", null);
	}
}
