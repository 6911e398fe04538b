/*
 * Caches one cut-in instance per CutInType, created on first request from a Resources prefab and
 * parented under this manager. StartCutIn initializes and displays it, StartCutInCoroutine lets a
 * coroutine wait for the end callback, and StopCutIn hides without ending.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// バトルのカットインを種類ごとに一度だけ生成し(BattlePrefabs/CutIn/{クラス名})、
/// StartCutIn で初期化・表示して、カットインが終わると終了コールバックを呼ぶ.
/// </summary>
public class BattleCutInManager : SingletonMonoBehaviour<BattleCutInManager>
{
	public enum CutInType
	{
		Start,
		PlayerAttack,
		EnemyAttack,
		PlayerSkill,
		UnitSkill,
		DoubleAttack,
		Boost,
		Heal,
		EnemyAppear,
		BossStart,
		RaidAppear,
		PvPVS,
		Win,
		AllWin,
		Lose,
	}

	/// <summary>多段攻撃のヒットごとに本体側へ渡す、対象とダメージ.</summary>
	public class CutInTargetsData
	{
		/// <summary>
		/// The fields hold the caller's references, so the list and arrays are shared, not copied.
		/// </summary>
		public List<BattleChara> targets;

		public List<long>[] damageList;

		public uint[] target_states;

		public CutInTargetsData(List<BattleChara> targets, List<long>[] damageList, uint[] target_states)
		{
			this.targets = targets;
			this.damageList = damageList;
			this.target_states = target_states;
		}
	}

	private const string PREFAB_PATH = "BattlePrefabs/CutIn/";

	/// <summary>
	/// Boost reuses the Start prefab and EnemyAppear the BossStart prefab, but each type still gets
	/// its own instance because the cache is keyed by type. Every enum member has an entry; a type
	/// without one would make the lookup throw.
	/// </summary>
	private static readonly Dictionary<CutInType, string> s_PrefabNames = new Dictionary<CutInType, string>
	{
		{ CutInType.Start, "BattleCutInStart" },
		{ CutInType.PlayerAttack, "BattleCutInPlayerAttack" },
		{ CutInType.EnemyAttack, "BattleCutInEnemyAttack" },
		{ CutInType.PlayerSkill, "BattleCutInPlayerSkill" },
		{ CutInType.UnitSkill, "BattleCutInUnitSkill" },
		{ CutInType.DoubleAttack, "BattleCutInDoubleAttack" },
		{ CutInType.Boost, "BattleCutInStart" },
		{ CutInType.Heal, "BattleCutInHeal" },
		{ CutInType.EnemyAppear, "BattleCutInBossStart" },
		{ CutInType.BossStart, "BattleCutInBossStart" },
		{ CutInType.RaidAppear, "BattleCutInRaidAppear" },
		{ CutInType.PvPVS, "BattleCutInPvPVS" },
		{ CutInType.Win, "BattleCutInWin" },
		{ CutInType.AllWin, "BattleCutInAllWin" },
		{ CutInType.Lose, "BattleCutInLose" },
	};

	private readonly Dictionary<CutInType, BattleCutInBase> m_CutIns = new Dictionary<CutInType, BattleCutInBase>();

	/// <summary>
	/// The cast throws if the prefab's component is not that class.
	/// </summary>
	public BattleCutInWin cutInWin { get { return (BattleCutInWin)GetCutIn(CutInType.Win); } }

	public BattleCutInRaidAppear CutInRaidAppear { get { return (BattleCutInRaidAppear)GetCutIn(CutInType.RaidAppear); } }

	/// <summary>type のカットイン. 初めてならプレハブから作り、FirstInitialize する.</summary>
	public BattleCutInBase GetCutIn(CutInType type)
	{
		BattleCutInBase cutIn;
		// The null check also catches an instance Unity has destroyed, so it is rebuilt instead of
		// returned.
		if (m_CutIns.TryGetValue(type, out cutIn) && cutIn != null)
		{
			return cutIn;
		}
		GameObject prefab = Resources.Load<GameObject>(PREFAB_PATH + s_PrefabNames[type]);
		GameObject obj = UnityEngine.Object.Instantiate(prefab);
		UtilBattle.AttachObject(obj, transform);
		cutIn = obj.GetComponent<BattleCutInBase>();
		// The base FirstInitialize deactivates the new object so it stays hidden until disp.
		cutIn.FirstInitialize();
		m_CutIns[type] = cutIn;
		return cutIn;
	}

	/// <summary>type のカットインを hash で初期化して表示する. 終わると endCallback が呼ばれる.</summary>
	public void StartCutIn(CutInType type, Hashtable hash, Action endCallback)
	{
		BattleCutInBase cutIn = GetCutIn(type);
		// A null hash becomes an empty table so Initialize overrides can call ContainsKey on it.
		cutIn.Initialize(hash ?? new Hashtable(), endCallback);
		cutIn.disp();
	}

	/// <summary>StartCutIn して、終わるまで待つコルーチン.</summary>
	public IEnumerator StartCutInCoroutine(CutInType type, Hashtable hash)
	{
		bool isEnd = false;
		// The flag is polled once per frame and is set only when the cut-in calls End.
		StartCutIn(type, hash, () => isEnd = true);
		while (!isEnd)
		{
			yield return null;
		}
	}

	/// <summary>type のカットインを消す.</summary>
	public void StopCutIn(CutInType type)
	{
		BattleCutInBase cutIn;
		if (m_CutIns.TryGetValue(type, out cutIn) && cutIn != null)
		{
			// Unlike skip this does not call End, so the end callback is not run and IsEnd stays
			// false.
			cutIn.StopAllCoroutines();
			cutIn.hide();
		}
	}

	/// <summary>表示中のカットインをすべて消す.</summary>
	public void StopCutIn()
	{
		foreach (CutInType type in new List<CutInType>(m_CutIns.Keys))
		{
			StopCutIn(type);
		}
	}

	/// <summary>リザルトの裏に勝利演出の背景を出す.</summary>
	public void ShowAllWinCutin()
	{
		BattleCutInAllWin cutIn = (BattleCutInAllWin)GetCutIn(CutInType.AllWin);
		// The object is activated directly without disp, so no timeline runs.
		cutIn.gameObject.SetActive(true);
		cutIn.ResultBGShow();
	}
}
