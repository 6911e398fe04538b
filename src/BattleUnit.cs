/*
 * Holds one battle wave read from server data. Bind reads each named key into a property: absent
 * numeric keys give 0 through ReadOptional, and the lists come through ReadObjectList. The many
 * getters and properties after Clear are aliases that return the same list instances as the main
 * properties. A change made through one alias is therefore seen through all of them.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// バトル1ウェーブ分のデータ(サーバーの wave の1件): 味方と敵の並び、ボス、BGM、ユニットスキル、
/// そしてこのウェーブのバトルログ(battleLog). ログは BattleManager が順に再生する。
/// </summary>
public class BattleUnit : SettingsReader
{
	public uint WaveId { get; set; }

	/// <summary>BattleConfig.EnemyWaveKind の値.</summary>
	public int WaveKind { get; set; }

	/// <summary>何戦目か(ウェーブ開始カットインの番号).</summary>
	public uint BattleNum { get; set; }

	/// <summary>このウェーブのあとの動き(3 ならバトル終了).</summary>
	public int NextEventID { get; set; }

	public int WaveStatus { get; set; }

	/// <summary>ボス登場の出し方(3 なら味方UIを戻さない).</summary>
	public int BossAppearUINum { get; set; }

	public uint BgmID { get; set; }

	/// <summary>
	/// Same value as BgmID.
	/// </summary>
	public uint BgmCueID { get { return BgmID; } }

	/// <summary>敵軍の倍率.</summary>
	public int m_MagniType { get; set; }

	/// <summary>
	/// Not read from the data; it stays false until SetBossWave or MarkBossWave sets it.
	/// </summary>
	public bool IsBossWave { get; private set; }

	/// <summary>ウェーブ開始時の画面効果(battleEffect).</summary>
	public EO_BATTLE_EFFECT BattleEffect { get; set; }

	/// <summary>このウェーブを抜けたときの報酬(rewardList).</summary>
	public List<GameDataRecord> RewardList { get; set; }

	/// <summary>このウェーブのバトルログ.</summary>
	public List<BattleActionRecord> BattleLog { get; set; }

	/// <summary>
	/// Alias of BattleLog that returns the same list.
	/// </summary>
	public List<BattleActionRecord> Battle_log { get { return BattleLog; } }

	/// <summary>味方のカード(ウェーブの出撃メンバー).</summary>
	public List<UserCardRecord> EnemyCards { get; set; }

	/// <summary>敵の並び.</summary>
	public List<GameDataRecord4> EnemyPartyDataList { get; set; }

	/// <summary>ボス.</summary>
	public List<GameDataRecord4> BossCards { get; set; }

	/// <summary>PvP の相手のカード.</summary>
	public List<UserCardRecord> PvPEnemyCardList { get; set; }

	/// <summary>このウェーブの開始時に発動する味方のユニットスキル.</summary>
	public List<ApiRequestModel> UnitSkillList { get; set; }

	/// <summary>このウェーブの開始時に発動する相手のユニットスキル.</summary>
	public List<ApiRequestModel> OpponentSkillList { get; set; }

	/// <summary>
	/// A unit built without data has every list empty rather than null, so callers can iterate it
	/// directly.
	/// </summary>
	public BattleUnit()
	{
		Clear();
	}

	public BattleUnit(object data) : base(data)
	{
	}

	public override void Bind(object data)
	{
		base.Bind(data);
		// Clear gives every list a new instance before the reads, so lists handed out by an
		// earlier Bind are not reused for this wave.
		Clear();
		WaveId = ReadOptional<uint>("waveID");
		WaveKind = ReadOptional<int>("waveKind");
		BattleNum = ReadOptional<uint>("battleNum");
		NextEventID = ReadOptional<int>("nextEventID");
		WaveStatus = ReadOptional<int>("waveStatus");
		BossAppearUINum = ReadOptional<int>("bossAppearUINum");
		BgmID = ReadOptional<uint>("bgmID");
		// The magniType key is stored in the m_MagniType property.
		m_MagniType = ReadOptional<int>("magniType");
		BattleLog = ReadObjectList<BattleActionRecord>("battleLog", null);
		EnemyCards = ReadObjectList<UserCardRecord>("userCardList", null);
		EnemyPartyDataList = ReadObjectList<GameDataRecord4>("enemyList", null);
		BossCards = ReadObjectList<GameDataRecord4>("bossList", null);
		PvPEnemyCardList = ReadObjectList<UserCardRecord>("enemyCardList", null);
		UnitSkillList = ReadObjectList<ApiRequestModel>("unitSkillList", null);
		OpponentSkillList = ReadObjectList<ApiRequestModel>("enemyUnitSkillList", null);
		// A missing battleEffect key gives 0, which is cast to the enum's 0 value.
		BattleEffect = (EO_BATTLE_EFFECT)ReadOptional<int>("battleEffect");
		RewardList = ReadObjectList<GameDataRecord>("rewardList", null);
	}

	private void Clear()
	{
		BattleLog = new List<BattleActionRecord>();
		EnemyCards = new List<UserCardRecord>();
		EnemyPartyDataList = new List<GameDataRecord4>();
		BossCards = new List<GameDataRecord4>();
		PvPEnemyCardList = new List<UserCardRecord>();
		UnitSkillList = new List<ApiRequestModel>();
		OpponentSkillList = new List<ApiRequestModel>();
		RewardList = new List<GameDataRecord>();
	}

	private T ReadOptional<T>(string key)
	{
		// Absent keys give default(T), for example 0 for int and uint, so a wave without
		// bossAppearUINum reads as 0.
		return IsKeyPresent(key) ? ReadValue<T>(key) : default(T);
	}

	public EO_BATTLE_EFFECT GetBattleEffect() { return BattleEffect; }

	public List<GameDataRecord> GetRewardList() { return RewardList; }

	/// <summary>
	/// Stores the caller's list itself, not a copy, so later changes to that list show in
	/// EnemyCards; AssignEnemyCards does the same.
	/// </summary>
	public void SetEnemyCards(List<UserCardRecord> cards) { EnemyCards = cards; }

	public void AssignEnemyCards(List<UserCardRecord> cards) { EnemyCards = cards; }

	public List<GameDataRecord4> GetBossCards() { return BossCards; }

	/// <summary>ボスのウェーブにする.</summary>
	public void SetBossWave(bool isBoss) { IsBossWave = isBoss; }

	/// <summary>
	/// Same as SetBossWave.
	/// </summary>
	public void MarkBossWave(bool isBoss) { SetBossWave(isBoss); }

	// 味方のユニットスキル(呼び出し側の各所で使われている名前).
	public List<ApiRequestModel> GetUnitSkillList() { return UnitSkillList; }
	public List<ApiRequestModel> GetUnitSkillDataList() { return UnitSkillList; }
	public List<ApiRequestModel> GetPlayerSkillDataList() { return UnitSkillList; }
	public List<ApiRequestModel> GetEffectUnitSkillDataList() { return UnitSkillList; }
	/// <summary>
	/// Returns UnitSkillList, like the getters above.
	/// </summary>
	public List<ApiRequestModel> enemySkillPlaceList { get { return UnitSkillList; } }

	// 相手のユニットスキルと、それを持つ相手のカード.
	public List<ApiRequestModel> GetOpponentSkillList() { return OpponentSkillList; }
	public List<ApiRequestModel> GetOpponentSkillDataList() { return OpponentSkillList; }
	public List<ApiRequestModel> GetEnemySkillList() { return OpponentSkillList; }
	public List<ApiRequestModel> GetEnemySkillDataList() { return OpponentSkillList; }
	public List<ApiRequestModel> GetEnemyEffectSkillList() { return OpponentSkillList; }
	public List<ApiRequestModel> GetEnemyEffectSkillDataList() { return OpponentSkillList; }
	/// <summary>
	/// The entries above and this one return OpponentSkillList; the ones below return
	/// PvPEnemyCardList, the cards read from enemyCardList.
	/// </summary>
	public List<ApiRequestModel> pvpOtherSkillPlaceList { get { return OpponentSkillList; } }
	public List<UserCardRecord> GetEnemyCasterUnitData() { return PvPEnemyCardList; }
	public List<UserCardRecord> GetEnemyEffectCasterUnitData() { return PvPEnemyCardList; }
	public List<UserCardRecord> GetOpponentCasterUnitData() { return PvPEnemyCardList; }
	public List<UserCardRecord> pvpOtherUnitController { get { return PvPEnemyCardList; } }
}
