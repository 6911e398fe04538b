/*
 * Holds the reply for battle setup, read through SettingsReader. Bind fills the troop list from
 * the "mainStory" entry. While a tutorial is pending, it also pushes the "mstUnionID" value into
 * the TutorialManager singleton. Bind never reads the support or card lists. They change only
 * through their property setters or the Set methods, and each Get or Set method shares its backing
 * field with the matching property.
 */
using System.Collections.Generic;

public class BattleSetupResponse : SettingsReader
{
	private List<ChapterCatalog> troopEntries;

	private List<StoryEventRecord> supportEntries;

	private List<StillData> cardEntries;

	public List<ChapterCatalog> TroopEntries
	{
		get
		{
			return troopEntries;
		}
		set
		{
			troopEntries = value;
		}
	}

	public List<StoryEventRecord> SupportEntries
	{
		get
		{
			return supportEntries;
		}
		set
		{
			supportEntries = value;
		}
	}

	public List<StillData> CardEntries
	{
		get
		{
			return cardEntries;
		}
		set
		{
			cardEntries = value;
		}
	}

	/// <summary>
	/// メインストーリー
	/// </summary>
	/// <param name="json"></param>
	public override void Bind(object json)
	{
		// The base Bind runs first, so the reader holds this json before any key below is read.
		base.Bind(json);
		// Replaces the whole troop list on each Bind. The second argument is the default handed to
		// the reader.
		TroopEntries = ReadObjectList<ChapterCatalog>("mainStory", null);
		// Both checks must pass. If the "mstUnionID" key is missing or no tutorial is pending, the
		// tutorial progress is left unchanged.
		if (IsKeyPresent("mstUnionID") && TutorialManager.IsTutorialPending)
		{
			// Writes into shared singleton state, so binding this response has an effect beyond
			// this object.
			SingletonMonoBehaviour<TutorialManager>.Instance.ProgressIndex = ReadValue<uint>("mstUnionID");
		}
	}

	public BattleSetupResponse()
	{
	}

	public BattleSetupResponse(object json)
		: base(json)
	{
	}

    /// <summary>
    /// All six troop getters return the same list instance, so a change made through one is seen
    /// through the others and through TroopEntries.
    /// </summary>
    public List<ChapterCatalog> GetTroopEntries() { return troopEntries; }
    public List<ChapterCatalog> GetTroopEntriesView() { return troopEntries; }
    public List<ChapterCatalog> GetTroopEntriesCache() { return troopEntries; }
    public List<ChapterCatalog> GetTroopEntriesSnapshot() { return troopEntries; }
    public List<ChapterCatalog> GetTroopEntriesStore() { return troopEntries; }
    public List<ChapterCatalog> GetTroopEntriesList() { return troopEntries; }
    /// <summary>
    /// Each card, support and troop setter below only swaps the reference: the list passed in is
    /// stored as is, not copied.
    /// </summary>
    public void SetCardEntries(List<StillData> value) {
        cardEntries = value;
    }

    public List<StillData> GetCardEntries() { return cardEntries; }
    public List<StoryEventRecord> GetSupportEntries() { return supportEntries; }
    public void SetCardEntriesBuffer(List<StillData> value) {
        cardEntries = value;
    }

    public List<StoryEventRecord> GetSupportEntriesStore() { return supportEntries; }
    public List<StillData> GetCardEntriesBuffer() { return cardEntries; }
    public List<StoryEventRecord> GetSupportEntriesCache() { return supportEntries; }
    public void SetCardEntriesStore(List<StillData> value) {
        cardEntries = value;
    }

    public List<StillData> GetCardEntriesStore() { return cardEntries; }
    public List<StoryEventRecord> GetSupportEntriesList() { return supportEntries; }
    public void SetCardEntriesList(List<StillData> value) {
        cardEntries = value;
    }

    public void SetTroopEntriesStore(List<ChapterCatalog> value) {
        troopEntries = value;
    }

    public void SetTroopEntries(List<ChapterCatalog> value) {
        troopEntries = value;
    }

    public void SetTroopEntriesCache(List<ChapterCatalog> value) {
        troopEntries = value;
    }

    public void SetTroopEntriesList(List<ChapterCatalog> value) {
        troopEntries = value;
    }

    public void SetSupportEntries(List<StoryEventRecord> value) {
        supportEntries = value;
    }

    public void SetSupportEntriesBuffer(List<StoryEventRecord> value) {
        supportEntries = value;
    }

    public void SetSupportEntriesStore(List<StoryEventRecord> value) {
        supportEntries = value;
    }
}
