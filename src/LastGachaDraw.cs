using System.Collections.Generic;

/// <summary>
/// The cards of the last draw, as GachaResultAnimation.Start reads them: the first card picks the
/// jingle and the wait, and the list becomes the animation's resultCards. Null or empty when no
/// draw is held; Start then uses a placeholder card.
/// </summary>
public static class LastGachaDraw
{
	public static List<CardMaster> LastDrawCards;
}
