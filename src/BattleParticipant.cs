/// <summary>
/// Plain holder for one battle side's id, name, level, deck and flag.
/// </summary>
public class BattleParticipant {
	public uint Id;

	public string Name;

	public uint Level;

	public DeckInfo Deck;

	public uint Flag;
}
