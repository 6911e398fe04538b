/*
 * Instantiates battle prefabs loaded from Resources: player objects go under m_PlayerRoot, enemy
 * and PvP enemy objects share m_EnemyRoot, and each is placed at a local position under its
 * parent.
 */
using System;
using UnityEngine;

/// <summary>
/// バトルのキャラとエフェクトのオブジェクトを、このオブジェクトの子としてプレハブ(BattlePrefabs/...)から作る.
/// </summary>
public class BattleDataFactory : SingletonMonoBehaviour<BattleDataFactory>
{
	[SerializeField]
	private Transform m_PlayerRoot;

	[SerializeField]
	private Transform m_EnemyRoot;

	public BattlePlayer CreateBattlePlayerObj(Vector3 pos)
	{
		return Create<BattlePlayer>("BattlePrefabs/BattlePlayer", m_PlayerRoot, pos);
	}

	public BattleEnemy CreateBattleEnemyObj(Vector3 pos)
	{
		return Create<BattleEnemy>("BattlePrefabs/BattleEnemy", m_EnemyRoot, pos);
	}

	public BattlePvPEnemy CreateBattlePvPEnemyObj(Vector3 pos)
	{
		return Create<BattlePvPEnemy>("BattlePrefabs/BattlePvPEnemy", m_EnemyRoot, pos);
	}

	/// <summary>ウェーブ終了時の報酬(ミッション)エフェクト.</summary>
	public GameObject CreateWaveEndRewardEff(Transform parent, Vector3 pos)
	{
		GameObject obj = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("BattlePrefabs/Effect/WaveEndRewardEff"));
		// Unlike Create this has no fallback parent.
		UtilBattle.AttachObject(obj, parent);
		obj.transform.localPosition = pos;
		return obj;
	}

	private T Create<T>(string path, Transform parent, Vector3 pos) where T : Component
	{
		T obj = UnityEngine.Object.Instantiate(Resources.Load<T>(path));
		// A missing root falls back to this object; the position is set after parenting so it is
		// local to the new parent.
		UtilBattle.AttachObject(obj.gameObject, parent != null ? parent : transform);
		obj.transform.localPosition = pos;
		return obj;
	}
}
