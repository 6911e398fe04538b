/*
 * Reads a PvP battle payload into three read-only properties, which only Bind assigns, and only
 * after the base class has processed the same json.
 */
using System.Collections.Generic;

public class PvpBattleData : SettingsReader
{

	public MasterDataRecord BattleUserData { get; private set; }

	public List<BattleOpponent> EnemyUserDataList { get; private set; }

	public uint MstPvpId { get; private set; }

	public PvpBattleData()
	{
	}

	public PvpBattleData(object json) : base(json)
	{
	}

	public override void Bind(object json)
	{
            base.Bind(json);
            // Without battleUserData, all three properties keep their defaults: a null record, a
            // null list and a zero id, even when the other two keys are present.
            if (!IsKeyPresent("battleUserData"))
            {
                return;
            }
            BattleUserData = new MasterDataRecord(this.ReadValue<object>("battleUserData"));
            EnemyUserDataList = this.ReadObjectList<BattleOpponent>("enemyUserDataList", null);
            MstPvpId = this.ReadValue<uint>("mstPvpID");
    }

}
