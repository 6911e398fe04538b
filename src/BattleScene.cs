using System.Collections.Generic;

/// <summary>
/// バトルシーン. シーン遷移(UnitySceneManager.LoadScene(SceneName.Battle))で渡されたバトルデータ
/// (battleData / pvpBattleData / coopBattleData)をシーンの BattleManager に渡す. 結果(resultData: チュートリアルの
/// BattleEnd から再開したときの tutorial/battleResult の応答)だけが渡されたときは結果から始める.
/// </summary>
public class BattleScene : BaseScene
{
	public override void Init(Dictionary<string, object> args)
	{
		base.Init(args);
		uint areaId = ParamReader.GetValue<uint>(args, "areaID", 0u);
		BattleManager manager = SingletonMonoBehaviour<BattleManager>.Instance;
		if (args.ContainsKey("pvpBattleData"))
		{
			manager.InitBattleData(new SelectionPanel(args["pvpBattleData"]), 0u, BattleManager.BattleType.PvPBattle);
		}
		else if (args.ContainsKey("coopBattleData"))
		{
			manager.InitBattleData(new QuestStage(args["coopBattleData"]), areaId, BattleManager.BattleType.CoopBattle);
		}
		else if (args.ContainsKey("resultData"))
		{
			manager.InitBattleResultData(new QuestStage(args["resultData"]).ResultData, BattleManager.BattleType.StageBattle);
		}
		else
		{
			// A battle resumed after the login (DownloadManager) comes without areaID: its data names the area.
			QuestStage data = new QuestStage(ParamReader.GetValue<object>(args, "battleData", null));
			manager.InitBattleData(data, areaId != 0u ? areaId : data.AreaId, BattleManager.BattleType.StageBattle);
		}
	}
}
