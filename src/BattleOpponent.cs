/// <summary>
/// Reads a battle opponent from a response: Bind fills a new BattleParticipant with id, name, level
/// and deck, and the Enemy properties and Deck forward to that object's fields.
/// </summary>
public class BattleOpponent : SettingsReader {
	public BattleParticipant EnemyInfo { get; private set; }

	public uint BattleState { get; private set; }

	public uint EnemyUserId
	{
		get
		{
			return EnemyInfo.Id;
		}
		private set
		{
			EnemyInfo.Id = value;
		}
	}

	public string EnemyName
	{
		get
		{
			return EnemyInfo.Name;
		}
		private set
		{
			EnemyInfo.Name = value;
		}
	}

	public uint EnemyLevel
	{
		get
		{
			return EnemyInfo.Level;
		}
		private set
		{
			EnemyInfo.Level = value;
		}
	}

	public DeckInfo Deck
	{
		get
		{
			return EnemyInfo.Deck;
		}
		private set
		{
			EnemyInfo.Deck = value;
		}
	}

	public BattleOpponent()
	{
	}

	public BattleOpponent(object response)
		: base(response)
	{
	}

	public override void Bind(object response)
	{
		base.Bind(response);
		// Without enemyUserID, nothing below runs and earlier values stay as they were.
		if (!IsKeyPresent("enemyUserID"))
		{
			return;
		}
		// Created before the setters below, because they write into its fields.
		EnemyInfo = new BattleParticipant();
		EnemyUserId = ReadValue<uint>("enemyUserID");
		EnemyName = ReadValue<string>("enemyUserName");
		EnemyLevel = ReadValue<uint>("enemyUserLevel");
		// The raw deck list object is handed to DeckInfo to parse.
		Deck = new DeckInfo(ReadValue<object>("deckDataList"));
		BattleState = ReadValue<uint>("battleState");
	}
}
