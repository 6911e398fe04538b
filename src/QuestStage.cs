/*
 * Holds one quest stage read from a keyed response. Bind fills recovery points, list type, area,
 * the enemy waves, an opponent name, an optional result block and user data, then flags the last
 * wave as a boss wave when it carries boss cards. Most remaining members are interchangeable
 * getters and setters over the same six fields. The wave helpers index into Waves directly, so
 * they depend on Bind, or a later FinalizeWaves or CommitWaves, having left a list with enough
 * entries.
 */
using System.Collections.Generic;
using System.Diagnostics;

public class QuestStage : SettingsReader
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int waveCount;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint recoveryPoint;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint maxRecoveryPoint;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int questListType;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string enemyUserName;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint areaId;

	/// <summary>
	/// Ordered enemy waves: index 0 is the first wave, and the last index is the one checked for a
	/// boss wave. The list is empty when the source has no wave key.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<BattleUnit> waves;

	public QuestStage()
	{
	}

	public QuestStage(object source) : base(source)
	{
	}

	/// <summary>
	/// base.Bind runs first so that lookups see this source. The recovery and list-type keys are
	/// read with no presence check, unlike the optional keys below.
	/// </summary>
	public override void Bind(object source)
	{
		base.Bind(source);
		RecoveryPoint = ReadValue<uint>("recoveryPoint");
		MaxRecoveryPoint = ReadValue<uint>("maxRecoveryPoint");
		QuestListType = ReadValue<int>("questListType");
		// An absent areaID is reset to 0 instead of keeping the value from an earlier Bind.
		if (IsKeyPresent("areaID"))
		{
			AreaId = ReadValue<uint>("areaID");
		}
		else
		{
			AreaId = 0u;
		}
		if (IsKeyPresent("wave"))
		{
			// The count comes from the list just read, and the last entry is marked as boss only
			// when it has boss cards. For 3 waves where Waves[2] holds two boss cards, WaveCount
			// becomes 3 and Waves[2] is marked. A present but empty list would index -1 and throw.
			Waves = ReadObjectList<BattleUnit>("wave", null);
			WaveCount = Waves.Count;
			if (Waves[WaveCount - 1].BossCards.Count > 0)
			{
				Waves[WaveCount - 1].SetBossWave(true);
			}
		}
		else
		{
			// With no wave key the list is empty, but WaveCount is left as it was, which is 0 on a
			// fresh object.
			Waves = new List<BattleUnit>();
		}
		// Cleared first so that a rebind without enemyUserName does not carry an earlier name
		// forward.
		EnemyUserName = string.Empty;
		if (IsKeyPresent("enemyUserName"))
		{
			EnemyUserName = ReadValue<string>("enemyUserName");
		}
		// Null when resultData is absent; otherwise built from that sub-value.
		ResultData = IsKeyPresent("resultData") ? new QuestDataResponse(ReadValue<object>("resultData")) : null;
		// Built from the whole source object, not from a sub-key.
		UserData = new RecoveryResponse(source);
	}

	/// <summary>バトル結果の応答(resultData). 結果の通信でだけ入る.</summary>
	public QuestDataResponse ResultData { get; private set; }

	/// <summary>応答のユーザー情報(userInfo).</summary>
	public RecoveryResponse UserData { get; private set; }

	// Waves と LeadWaveEnemies の別名(呼び出し側の各所で使われている名前).

	public List<BattleUnit> currentWaveEnemyList { get { return Waves; } }

	public List<UserCardRecord> otherUnit { get { return LeadWaveEnemies; } }

	public uint MaxRecoveryPoint
	{
		get
		{
			return maxRecoveryPoint;
		}
		set
		{
			this.maxRecoveryPoint = value;
		}
	}

	public int LoadQuestListType()
	{
		return this.questListType;
	}

	public void StoreQuestListType(int value)
	{
		this.questListType = value;
	}

	public int PeekQuestListType()
	{
		return this.questListType;
	}

	public void SetQuestListType(int value)
	{
		this.questListType = value;
	}

	public int ReadQuestListType()
	{
		return this.questListType;
	}

	public int FetchQuestListType()
	{
		return this.questListType;
	}

	public int GetQuestListType()
	{
		return this.questListType;
	}

	public int QuestListType
	{
		get
		{
			return this.questListType;
		}
		set
		{
			this.questListType = value;
		}
	}

	public void AssignQuestListType(int value)
	{
		this.questListType = value;
	}

	public uint GetRecoveryPoint()
	{
		return this.recoveryPoint;
	}

	public void AssignRecoveryPoint(uint value)
	{
		this.recoveryPoint = value;
	}

	public uint PeekRecoveryPoint()
	{
		return recoveryPoint;
	}

	public void InitRecoveryPoint(uint value)
	{
		this.recoveryPoint = value;
	}

	public uint ReadRecoveryPoint()
	{
		return this.recoveryPoint;
	}

	public void PutRecoveryPoint(uint value)
	{
		this.recoveryPoint = value;
	}

	public uint FetchRecoveryPoint()
	{
		return this.recoveryPoint;
	}

	public void OverwriteRecoveryPoint(uint value)
	{
		this.recoveryPoint = value;
	}

	public int GetWaveCount()
	{
		return this.waveCount;
	}

	/// <summary>
	/// The wave count setters are protected, so apart from Bind only subclasses, FinalizeWaves and
	/// CommitWaves change the count.
	/// </summary>
	protected void SetWaveCount(int value)
	{
		this.waveCount = value;
	}

	public int ReadWaveCount()
	{
		return this.waveCount;
	}

	protected void AssignWaveCount(int value)
	{
		this.waveCount = value;
	}

	public int WaveCount
	{
		get
		{
			return this.waveCount;
		}
		protected set
		{
			this.waveCount = value;
		}
	}

	protected void RefreshWaveCount(int value)
	{
		this.waveCount = value;
	}

	public int FetchWaveCount()
	{
		return this.waveCount;
	}

	protected void UpdateWaveCount(int value)
	{
		this.waveCount = value;
	}

	public int PeekWaveCount()
	{
		return this.waveCount;
	}

	protected void ClearWaveCount(int value)
	{
		this.waveCount = value;
	}

	public uint RecoveryPoint
	{
		get
		{
			return recoveryPoint;
		}
		set
		{
			recoveryPoint = value;
		}
	}

	public void SetRecoveryPoint(uint value)
	{
		recoveryPoint = value;
	}

	public void StoreRecoveryPoint(uint value)
	{
		recoveryPoint = value;
	}

	public void RefreshRecoveryPoint(uint value)
	{
		recoveryPoint = value;
	}

	public void UpdateRecoveryPoint(uint value)
	{
		recoveryPoint = value;
	}

	public uint AreaId
	{
		get
		{
			return areaId;
		}
		protected set
		{
			areaId = value;
		}
	}

	protected void SetAreaId(uint value)
	{
		areaId = value;
	}

	protected void AssignAreaId(uint value)
	{
		areaId = value;
	}

	public uint GetAreaId()
	{
		return areaId;
	}

	public uint ReadAreaId()
	{
		return areaId;
	}

	public uint PeekAreaId()
	{
		return areaId;
	}

	public uint FetchAreaId()
	{
		return areaId;
	}

	public void StoreEnemyUserName(string value)
	{
		enemyUserName = value;
	}

	/// <summary>
	/// The protected wave setters replace the list without touching WaveCount or boss flags. Call
	/// FinalizeWaves or CommitWaves afterwards to bring them in line.
	/// </summary>
	protected void PutWaves(List<BattleUnit> value)
	{
		waves = value;
	}

	public List<BattleUnit> FetchWaves()
	{
		return waves;
	}

	protected void AssignWaves(List<BattleUnit> value)
	{
		waves = value;
	}

	public List<BattleUnit> Waves
	{
		get
		{
			return waves;
		}
		protected set
		{
			waves = value;
		}
	}

	protected void ReplaceWaves(List<BattleUnit> value)
	{
		waves = value;
	}

	public List<BattleUnit> LoadWaves()
	{
		return waves;
	}

	protected void InitWaves(List<BattleUnit> value)
	{
		waves = value;
	}

	public List<BattleUnit> ReadWaves()
	{
		return waves;
	}

	protected void StoreWaves(List<BattleUnit> value)
	{
		waves = value;
	}

	public List<BattleUnit> GetWaves()
	{
		return waves;
	}

	protected void SetWaves(List<BattleUnit> value)
	{
		waves = value;
	}

	protected void OverwriteWaves(List<BattleUnit> value)
	{
		waves = value;
	}

	public void SetEnemyUserName(string value)
	{
		enemyUserName = value;
	}

	public string ReadEnemyUserName()
	{
		return enemyUserName;
	}

	public void AssignEnemyUserName(string value)
	{
		enemyUserName = value;
	}

	public string PeekEnemyUserName()
	{
		return enemyUserName;
	}

	public string GetEnemyUserName()
	{
		return enemyUserName;
	}

	public string EnemyUserName
	{
		get
		{
			return enemyUserName;
		}
		set
		{
			this.enemyUserName = value;
		}
	}

	/// <summary>
	/// Reads and writes the first wave's enemy cards, so it throws when Waves is empty, as it is
	/// after a Bind with no wave key.
	/// </summary>
	public List<UserCardRecord> LeadWaveEnemies
	{
		get
		{
			return Waves[0].EnemyCards;
		}
		set
		{
			Waves[0].EnemyCards = value;
		}
	}

	/// <summary>
	/// These three write the second wave's enemies and need at least two waves. Each goes through a
	/// differently named BattleUnit method.
	/// </summary>
	public void RefreshSecondWaveEnemies(List<UserCardRecord> value)
	{
		LoadWaves()[1].SetEnemyCards(value);
	}

	public void StoreSecondWaveEnemies(List<UserCardRecord> value)
	{
		FetchWaves()[1].AssignEnemyCards(value);
	}

	public void SetSecondWaveEnemies(List<UserCardRecord> value)
	{
		Waves[1].SetEnemyCards(value);
	}

	public void InitMaxRecoveryPoint(uint value)
	{
		maxRecoveryPoint = value;
	}

	public uint LoadMaxRecoveryPoint()
	{
		return maxRecoveryPoint;
	}

	public void ApplyMaxRecoveryPoint(uint value)
	{
		maxRecoveryPoint = value;
	}

	public uint ReadMaxRecoveryPoint()
	{
		return maxRecoveryPoint;
	}

	public void RefreshMaxRecoveryPoint(uint value)
	{
		maxRecoveryPoint = value;
	}

	public uint FetchMaxRecoveryPoint()
	{
		return maxRecoveryPoint;
	}

	public void ReplaceMaxRecoveryPoint(uint value)
	{
		maxRecoveryPoint = value;
	}

	public void SetMaxRecoveryPoint(uint value)
	{
		maxRecoveryPoint = value;
	}

	public void AssignMaxRecoveryPoint(uint value)
	{
		maxRecoveryPoint = value;
	}

	public void StoreMaxRecoveryPoint(uint value)
	{
		maxRecoveryPoint = value;
	}

	public uint GetMaxRecoveryPoint()
	{
		return maxRecoveryPoint;
	}

	public void UpdateMaxRecoveryPoint(uint value)
	{
		maxRecoveryPoint = value;
	}

	public uint PeekMaxRecoveryPoint()
	{
		return maxRecoveryPoint;
	}

	/// <summary>
	/// Repeats Bind's wave step on the current list: recount, then mark the last wave as boss if it
	/// has boss cards. An empty list makes WaveCount 0, and the index -1 then throws.
	/// </summary>
	public void FinalizeWaves()
	{
		WaveCount = Waves.Count;
		if (Waves[WaveCount - 1].BossCards.Count > 0)
		{
			Waves[WaveCount - 1].SetBossWave(true);
		}
	}

	/// <summary>
	/// Runs the same recount-and-mark sequence as FinalizeWaves, reached through the alias
	/// accessors and differently named BattleUnit calls.
	/// </summary>
	public void CommitWaves()
	{
		RefreshWaveCount(ReadWaves().Count);
		if (LoadWaves()[PeekWaveCount() - 1].GetBossCards().Count > 0)
		{
			LoadWaves()[PeekWaveCount() - 1].MarkBossWave(true);
		}
	}
}
