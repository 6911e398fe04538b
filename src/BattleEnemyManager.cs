/*
 * Refreshes each enemy slot from a list of records: slots with a record are initialised and shown,
 * slots with null are hidden.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleEnemyManager : BattleCharaManager
{
	public BattleEnemyManager()
		: base()
	{
	}

	public void UpdateData(List<GameDataRecord4> enemyList, Sprite[] enemySpriteList, Sprite[] enemyThumSpriteList, List<GameObject> atkEffList, List<GameObject> crtAtkEffList)
	{
		// Every input list must hold at least s_READONLY_CHARA_MAX entries, and each slot in
		// m_Chara must be a BattleEnemy for the cast.
		for (int i = 0; i < BattleConfig.s_READONLY_CHARA_MAX; i++)
		{
			if (enemyList[i] != null)
			{
				((BattleEnemy)m_Chara[i]).Init(enemyList[i], enemySpriteList[i], enemyThumSpriteList[i], atkEffList[i], crtAtkEffList[i]);
				m_Chara[i].Show();
			}
			else
			{
				m_Chara[i].Hide();
			}
		}
	}
}
