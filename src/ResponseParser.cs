/*
 * Reads two EmissionTable lists from a source object: Bind hands the source to the base reader,
 * then fills each list from its named entry.
 */
using System.Collections.Generic;

public class ResponseParser : SettingsReader
{
    public List<EmissionTable> Emissions { get; private set; }
    public List<EmissionTable> DecisionEmissions { get; private set; }

    public ResponseParser()
    {
    }

    public ResponseParser(object source) : base(source)
    {
    }

    public override void Bind(object source)
    {
        // This runs first so the reads below go through the newly bound source.
        base.Bind(source);
        Emissions = this.ReadObjectList<EmissionTable>("emissions", null);
        DecisionEmissions = this.ReadObjectList<EmissionTable>("decisionEmissions", null);
    }
}
