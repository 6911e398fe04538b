/*
 * Reads a named record from a response: Bind stores the name, the level key as Rank, and a
 * DeckInfo list read from deckDataList.
 */
using System.Collections.Generic;

public class MasterDataRecord : SettingsReader {
	public string Name { get; private set; }

	public uint Rank { get; private set; }

	public List<DeckInfo> Records;

	public MasterDataRecord(object response)
		: base(response)
	{
	}

	public MasterDataRecord()
	{
	}

	public override void Bind(object response)
	{
		base.Bind(response);
		// Without a name key, no field is set.
		if (!IsKeyPresent("name"))
		{
			return;
		}
		Name = ReadValue<string>("name");
		Rank = ReadValue<uint>("level");
		Records = ReadObjectList<DeckInfo>("deckDataList", null);
	}
}
