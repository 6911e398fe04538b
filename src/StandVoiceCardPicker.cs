/// <summary>
/// Picks the drawn cards that a stand voice names. levels holds one level per drawn card (3 for
/// rarity 3 cards, else the card's rarity); PickCards gives, per card, its index when its level
/// matches the voiced card's rarity, else -1. Null when nothing was drawn.
/// </summary>
public static class StandVoiceCardPicker
{
	public static int[] PickCards(int[] levels, uint cardId, int rare)
	{
		if (levels == null || levels.Length == 0)
		{
			return null;
		}
		int[] result = new int[levels.Length];
		for (int i = 0; i < levels.Length; i++)
		{
			result[i] = (levels[i] == rare) ? i : -1;
		}
		return result;
	}
}
