/*
 * Holds a deck's name, total power, card IDs and user cards, which Bind fills from a source object
 * through SettingsReader's ReadValue and ReadObjectList. The source constructor hands the source
 * to the base and then calls Bind. The parameterless constructor leaves every field null or zero
 * until Bind is called.
 */
using System.Collections.Generic;
public class DeckInfo : SettingsReader
{
	private string deckName;

	private uint totalPower;

	private List<uint> cardIds;

	private List<CardData3> userCards;

	public string DeckName
	{
		get
		{
			return deckName;
		}
		private set
		{
			deckName = value;
		}
	}

	public uint TotalPower
	{
		get
		{
			return totalPower;
		}
		private set
		{
			totalPower = value;
		}
	}

	public List<uint> CardIds
	{
		get
		{
			return cardIds;
		}
		private set
		{
			cardIds = value;
		}
	}

	public List<CardData3> UserCards
	{
		get
		{
			return userCards;
		}
		private set
		{
			userCards = value;
		}
	}

	public DeckInfo()
	{
	}

	public DeckInfo(object source)
		: base(source)
	{
		Bind(source);
	}

	public override void Bind(object source)
	{
		base.Bind(source);
		DeckName = ReadValue<string>("deckName");
		TotalPower = ReadValue<uint>("totalPower");
		List<object> list = ReadValue<List<object>>("mstCardIDs");
		// A missing mstCardIDs list yields an empty CardIds, not null. Null entries become 0 so
		// positions match the source, and text that is not a valid uint makes uint.Parse throw.
		CardIds = new List<uint>();
		if (list != null)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i] != null)
				{
					CardIds.Add(uint.Parse(list[i].ToString()));
				}
				else
				{
					CardIds.Add(0u);
				}
			}
		}
		UserCards = ReadObjectList<CardData3>("userCardList", null);
	}

	/// <summary>
	/// Returns the stored list itself, so a caller's changes alter this deck.
	/// </summary>
	public List<CardData3> GetCards()
	{
		return userCards;
	}

	public uint GetPower()
	{
		return totalPower;
	}

	public uint GetPresentCount()
	{
		return totalPower;
	}

	public string GetName()
	{
		return deckName;
	}

	public string GetNameForPresent()
	{
		return deckName;
	}

	public string GetText()
	{
		return deckName;
	}

	public List<uint> GetCardIds()
	{
		return cardIds;
	}
}
