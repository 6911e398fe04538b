/*
 * Holds one screen's data read through the SettingsReader base. Bind first runs the base Bind,
 * then reads an area id, three mission completion booleans, a bonus point count, a possible flag,
 * an enemy list and a reward record by fixed keys, and stores each in a property with a private
 * setter. The many Get, Read, Fetch, List and Is methods return those same fields directly, so
 * every one of them reflects what the last Bind stored. Before Bind runs, the lists and the record
 * are null, the numbers are zero and the booleans are false.
 */
using System;
using System.Collections.Generic;
public class ScreenModel : SettingsReader
{
	public bool Mission3Complete
	{
		[System.Runtime.CompilerServices.CompilerGenerated]
		get{ return mission3Complete; } [System.Runtime.CompilerServices.CompilerGenerated]
		private set{ mission3Complete = value; }
	}

	public List<bool> Flags
	{
		[System.Runtime.CompilerServices.CompilerGenerated]
		get{ return flags; } [System.Runtime.CompilerServices.CompilerGenerated]
		private set{ flags = value; }
	}
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	[System.Runtime.CompilerServices.CompilerGenerated]
	uint areaId;
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	[System.Runtime.CompilerServices.CompilerGenerated]
	bool mission1Complete;
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	[System.Runtime.CompilerServices.CompilerGenerated]
	bool mission2Complete;
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	[System.Runtime.CompilerServices.CompilerGenerated]
	bool mission3Complete;
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	[System.Runtime.CompilerServices.CompilerGenerated]
	List<bool> flags;
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	[System.Runtime.CompilerServices.CompilerGenerated]
	int bonusPoints;
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	[System.Runtime.CompilerServices.CompilerGenerated]
	bool possibleFlag;
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	[System.Runtime.CompilerServices.CompilerGenerated]
	List<EnemyDataRecord> enemies;
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	[System.Runtime.CompilerServices.CompilerGenerated]
	GameDataRecord dataStore;

	[System.Runtime.CompilerServices.CompilerGenerated]
	public List<EnemyDataRecord> GetEnemies ()
	{
		return this.enemies;
	}
	[System.Runtime.CompilerServices.CompilerGenerated]
	public GameDataRecord GetDataStore ()
	{
		return this.dataStore;
	}
	[System.Runtime.CompilerServices.CompilerGenerated]
	public List<bool> GetFlags ()
	{
		return this.flags;
	}
	[System.Runtime.CompilerServices.CompilerGenerated]
	public uint GetCardId ()
	{
		return this.areaId;
	}

	[System.Runtime.CompilerServices.CompilerGenerated]
	public uint ReadCardId ()
	{
		return this.areaId;
	}

	[System.Runtime.CompilerServices.CompilerGenerated]
	public bool GetMission3Complete ()
	{
		return this.mission3Complete;
	}

	[System.Runtime.CompilerServices.CompilerGenerated]
	public bool GetMission1Complete ()
	{
		return this.mission1Complete;
	}
	public bool Mission2Complete
	{
		[System.Runtime.CompilerServices.CompilerGenerated]
		get{ return mission2Complete; } [System.Runtime.CompilerServices.CompilerGenerated]
		private set{ mission2Complete = value; }
	}

	[System.Runtime.CompilerServices.CompilerGenerated]
	public bool GetMission2Complete ()
	{
		return this.mission2Complete;
	}
	[System.Runtime.CompilerServices.CompilerGenerated]
	public bool ReadMission1Complete ()
	{
		return this.mission1Complete;
	}
	[System.Runtime.CompilerServices.CompilerGenerated]
	public bool ReadMission1Flag ()
	{
		return this.mission1Complete;
	}
	[System.Runtime.CompilerServices.CompilerGenerated]
	public uint ReadAreaId ()
	{
		return this.areaId;
	}
	[System.Runtime.CompilerServices.CompilerGenerated]
	public bool ReadMission2Complete ()
	{
		return this.mission2Complete;
	}
	[System.Runtime.CompilerServices.CompilerGenerated]
	public List<bool> GetFlagList ()
	{
		return this.flags;
	}
	[System.Runtime.CompilerServices.CompilerGenerated]
	public uint ReadEntityId ()
	{
		return this.areaId;
	}
	[System.Runtime.CompilerServices.CompilerGenerated]
	public bool IsMission1Done ()
	{
		return this.mission1Complete;
	}
	[System.Runtime.CompilerServices.CompilerGenerated]
	public bool IsMission1Set ()
	{
		return this.mission1Complete;
	}
	[System.Runtime.CompilerServices.CompilerGenerated]
	public int GetBonusPoints ()
	{
		return this.bonusPoints;
	}
	/// <summary>
	/// Leaves every field at its default. A caller must call Bind before the values mean anything.
	/// </summary>
	public ScreenModel ()
	{
	}
	[System.Runtime.CompilerServices.CompilerGenerated]
	public int ReadBonusPoints ()
	{
		return this.bonusPoints;
	}
	public int BonusPoints
	{
		[System.Runtime.CompilerServices.CompilerGenerated]
		get{ return bonusPoints; } [System.Runtime.CompilerServices.CompilerGenerated]
		private set{ bonusPoints = value; }
	}

	[System.Runtime.CompilerServices.CompilerGenerated]
	public List<bool> ListFlags ()
	{
		return this.flags;
	}
	[System.Runtime.CompilerServices.CompilerGenerated]
	public List<bool> FetchFlags ()
	{
		return this.flags;
	}
	[System.Runtime.CompilerServices.CompilerGenerated]
	public bool IsMission2Done ()
	{
		return this.mission2Complete;
	}
	[System.Runtime.CompilerServices.CompilerGenerated]
	public int FetchBonusPoints ()
	{
		return this.bonusPoints;
	}
	public List<EnemyDataRecord> Enemies
	{
		[System.Runtime.CompilerServices.CompilerGenerated]
		get{ return enemies; } [System.Runtime.CompilerServices.CompilerGenerated]
		private set{ enemies = value; }
	}

	/// <summary>
	/// Sets every property that this class declares. The base Bind runs first, before any of the
	/// reads below.
	/// </summary>
	public override void Bind (object obj)
	{
		base.Bind(obj);

		// ReadValue is given the target type, so the "areaID" entry comes back as a uint here and
		// the "useBp" entry comes back as an int below.
		this.AreaId = this.ReadValue<uint> ("areaID");
		this.Mission1Complete = this.IsHidden ("mission1_complete_flg");
		this.Mission2Complete = this.IsHidden ("mission2_complete_flg");
		this.Mission3Complete = this.IsHidden ("mission3_complete_flg");
		this.BonusPoints = this.ReadValue<int> ("useBp");
		// Flags is filled only after the three mission properties are set, because it copies their
		// current values.
		this.Flags = new List<bool> ();
		// The list order fixes the indexes: index 0 is mission 1, index 1 is mission 2 and index 2
		// is mission 3. For example, if only mission 2 is complete, the list is false, true,
		// false. The values are copied, so the list keeps them as they were when Bind ran.
		this.Flags.AddRange (new bool[]{ this.Mission1Complete,
			this.Mission2Complete,
			this.Mission3Complete
		});
		// PossibleFlag is read separately and is not added to Flags, so Flags always holds exactly
		// three entries.
		this.PossibleFlag = this.IsHidden ("possibleFlg");
		this.Enemies = this.ReadObjectList<EnemyDataRecord> ("enemyDataList", null);
		
		// The raw "rewardDataList" value is read as a plain object and passed to the
		// GameDataRecord constructor. Each Bind therefore replaces DataStore with a new record.
		this.DataStore = new GameDataRecord (this.ReadValue<object> ("rewardDataList"));
	}
	[System.Runtime.CompilerServices.CompilerGenerated]
	public bool IsMission2Active ()
	{
		return this.mission2Complete;
	}
	[System.Runtime.CompilerServices.CompilerGenerated]
	public int GetBonusValue ()
	{
		return this.bonusPoints;
	}
	/// <summary>
	/// Hands the object to the base constructor. The fields that this class declares are set only
	/// by Bind.
	/// </summary>
	public ScreenModel (object obj) : base(obj)
	{
	}
	[System.Runtime.CompilerServices.CompilerGenerated]
	public uint GetAreaIdRaw ()
	{
		return this.areaId;
	}
	public GameDataRecord DataStore
	{
		[System.Runtime.CompilerServices.CompilerGenerated]
		get{ return dataStore; } [System.Runtime.CompilerServices.CompilerGenerated]
		private set{ dataStore = value; }
	}

	[System.Runtime.CompilerServices.CompilerGenerated]
	public List<bool> GetFlagsView ()
	{
		return this.flags;
	}
	/// <summary>
	/// IsPossibleFlagSet and IsPossibleFlagOn both return the value that Bind read from
	/// "possibleFlg".
	/// </summary>
	[System.Runtime.CompilerServices.CompilerGenerated]
	public bool IsPossibleFlagSet ()
	{
		return this.possibleFlag;
	}
	[System.Runtime.CompilerServices.CompilerGenerated]
	public int GetBonusCount ()
	{
		return this.bonusPoints;
	}
	public uint AreaId
	{
		[System.Runtime.CompilerServices.CompilerGenerated]
		get{ return areaId; } [System.Runtime.CompilerServices.CompilerGenerated]
		private set{ areaId = value; }
	}

	[System.Runtime.CompilerServices.CompilerGenerated]
	public bool IsMission3Set ()
	{
		return this.mission3Complete;
	}
	[System.Runtime.CompilerServices.CompilerGenerated]
	public bool IsPossibleFlagOn ()
	{
		return this.possibleFlag;
	}
	[System.Runtime.CompilerServices.CompilerGenerated]
	public List<EnemyDataRecord> FetchEnemies ()
	{
		return this.enemies;
	}
	[System.Runtime.CompilerServices.CompilerGenerated]
	public uint FetchAreaId ()
	{
		return this.areaId;
	}
	public bool PossibleFlag
	{
		[System.Runtime.CompilerServices.CompilerGenerated]
		get{ return possibleFlag; } [System.Runtime.CompilerServices.CompilerGenerated]
		private set{ possibleFlag = value; }
	}

	[System.Runtime.CompilerServices.CompilerGenerated]
	public List<bool> FetchFlagsList ()
	{
		return this.flags;
	}
	[System.Runtime.CompilerServices.CompilerGenerated]
	public uint FetchEntityId ()
	{
		return this.areaId;
	}
	/// <summary>
	/// Returns the same list as Enemies, GetEnemies and FetchEnemies.
	/// </summary>
	[System.Runtime.CompilerServices.CompilerGenerated]
	public List<EnemyDataRecord> ListEnemies ()
	{
		return this.enemies;
	}
	/// <summary>
	/// Bind sets this property from "mission1_complete_flg" and also copies it into Flags at index
	/// 0.
	/// </summary>
	public bool Mission1Complete
	{
		[System.Runtime.CompilerServices.CompilerGenerated]
		get{ return mission1Complete; } [System.Runtime.CompilerServices.CompilerGenerated]
		private set{ mission1Complete = value; }
	}
}
