using System.Collections.Generic;

/// <summary>
/// バトルシーン. シーン遷移(UnitySceneManager.LoadScene(SceneName.Battle))で渡されたバトルデータ
/// (battleData / pvpBattleData / coopBattleData)をシーンの BattleManager に渡す.
/// </summary>
public class BattleScene : BaseScene
{
	public override void Init(Dictionary<string, object> args)
	{
		base.Init(args);
		uint areaId = ParamReader.DNEIPADMFPB<uint>(args, "areaID", 0u);
		BattleManager manager = SingletonMonoBehaviour<BattleManager>.Instance;
		if (args.ContainsKey("pvpBattleData"))
		{
			manager.InitBattleData(new SelectionPanel(args["pvpBattleData"]), 0u, BattleManager.BattleType.PvPBattle);
		}
		else if (args.ContainsKey("coopBattleData"))
		{
			manager.InitBattleData(new QuestStage(args["coopBattleData"]), areaId, BattleManager.BattleType.CoopBattle);
		}
		else
		{
			manager.InitBattleData(new QuestStage(ParamReader.DNEIPADMFPB<object>(args, "battleData", null)), areaId, BattleManager.BattleType.StageBattle);
		}
	}
}
