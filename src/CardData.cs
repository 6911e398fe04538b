/*
 * Fills card properties from a source object: a nested "cardData" object supplies ids, rarity and
 * names, while the outer source supplies the personal value, comma-separated sub character ids and
 * story list. The parameterless constructor leaves every property at its default until Bind runs.
 */
using System.Collections.Generic;

public class CardData : SettingsReader
{
    public CardData(object source) : base(source)
    {
        this.Bind(source);
    }

    public CardData()
    {
    }

    public string CardName { get; private set; }

    public int Rarity { get; private set; }

    public uint CardNumber { get; private set; }

    public List<StoryCardData> CardStories { get; private set; }

    public List<uint> SubCharaIds { get; private set; }

    public uint CharaMasterId { get; private set; }

    public string Nickname { get; private set; }

    public override void Bind(object source)
    {
        base.Bind(source);
        // A separate reader wraps the nested "cardData" value, so the keys below are looked up
        // inside it.
        SettingsReader reader = new SettingsReader(base.ReadValue<object>("cardData"));
        this.CardMasterId = reader.ReadValue<uint>("mst_card_id");
        this.CardNumber = reader.ReadValue<uint>("card_no");
        this.Rarity = reader.ReadValue<int>("card_rare");
        this.Nickname = reader.ReadValue<string>("card_nickname");
        this.CardName = reader.ReadValue<string>("card_name");
        this.CharaMasterId = reader.ReadValue<uint>("mst_chara_id");
        // Read from the outer source, not the nested card object.
        this.PersonalValue = base.ReadValue<float>("personal");
        this.SubCharaIds = this.ParseUIntsComma("subCharaList");
        this.CardStories = base.ReadObjectList<StoryCardData>("cardStoryList", null);
    }

    public uint CardMasterId { get; private set; }

    public float PersonalValue { get; private set; }
}
