/// <summary>
/// Binding runs the base binding first, then gives the stage exactly one wave, built from the same
/// data and marked as the boss wave, replacing any earlier wave list.
/// </summary>
public class SelectionPanel : QuestStage {
    public SelectionPanel(object data) : base(data) {
    }

    public override void Bind(object data) {
        base.Bind(data);
        BattleUnit unit = new BattleUnit(data);
        Waves = new System.Collections.Generic.List<BattleUnit>();
        Waves.Add(unit);
        WaveCount = 1;
        Waves[0].SetBossWave(true);
    }

    public SelectionPanel() {
    }
}
