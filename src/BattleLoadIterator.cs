/*
 * Runs the resource-loading step as an enumerator: the nested iterator creates LoadResourceRoutine
 * on its first MoveNext and forwards each step to it. The routine sizes per-slot arrays, starts
 * every sprite, effect and story character load for the party, for each enemy wave with its
 * background, and for the PvP opponent, then waits for all completion callbacks before moving to
 * the next battle mode. Each load receives the target array with its slot index and a key list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
	/// <summary>
	/// リソース読み込み(ModeLoadResource)の手順: 味方・敵・背景のスプライトとエフェクト、ストーリーキャラを
	/// すべて読み終えたら CreateResourceFirst へ進む.
	/// </summary>
	private sealed class BattleLoadIterator : IEnumerator
	{
		internal BattleManager owner;

		private IEnumerator m_Routine;

		public object Current
		{
			get { return m_Routine != null ? m_Routine.Current : null; }
		}

		public bool MoveNext()
		{
			if (m_Routine == null)
			{
				// The routine is created lazily, so owner must be set before the first MoveNext.
				m_Routine = owner.LoadResourceRoutine();
			}
			return m_Routine.MoveNext();
		}

		public void Reset()
		{
			// Rewinding is not supported; a fresh iterator is needed to load again.
			throw new NotSupportedException();
		}
	}

	private IEnumerator LoadResourceRoutine()
	{
		// Every load is counted before it starts and each completion callback subtracts one, so
		// each load must call done exactly once for the wait below to end.
		int pending = 0;
		Action done = () => pending--;

		// 味方
		List<UserCardRecord> party = m_battleData.LeadWaveEnemies;
		int count = party.Count;
		m_CharaObjList = new StoryChara[count];
		m_CharaThumSprList = new Sprite[count];
		m_CharaCardSprList = new Sprite[count];
		m_CardStandSprList = new Sprite[count];
		m_CharaAtkEffList = new GameObject[count];
		m_CharaCrtAtkEffList = new GameObject[count];
		m_CharaCardSkillEffList = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			UserCardRecord card = party[i];
			// Seven loads follow for each card, and this number must match the calls below.
			pending += 7;
			UtilBattle.LoadCharaThum(this, card.MstCardId, i, m_CharaThumSprList, m_CharaResKeyList, done);
			UtilBattle.LoadCharaCard(this, card.MstCardId, i, m_CharaCardSprList, m_CharaCardResKeyList, done);
			UtilBattle.LoadCardStand(this, card.MstCardId, i, m_CardStandSprList, m_CharaCardResKeyList, done);
			UtilBattle.LoadAttackEffect(this, BattleConfig.UnitKind.Player, card.Card.AttackType, false, i, m_CharaAtkEffList, m_ResKeyList, done);
			UtilBattle.LoadAttackEffect(this, BattleConfig.UnitKind.Player, card.Card.AttackType, true, i, m_CharaCrtAtkEffList, m_ResKeyList, done);
			UtilBattle.LoadCardSkillEffect(this, card.Card.GetSkillEffectId(), i, m_CharaCardSkillEffList, m_ResKeyList, done);
			LoadStoryChara(card.Chara.CharaId, card.Chara.CharaName, i, m_CharaObjList, done);
		}

		// 敵(ウェーブごと)と背景
		int waveCount = m_battleData.Waves.Count;
		m_BgSprList = new Sprite[waveCount];
		m_EnemySprList = new List<Sprite[]>();
		m_EnemyThumSprList = new List<Sprite[]>();
		m_EnemyAtkEffList = new List<GameObject[]>();
		m_EnemyCrtAtkEffList = new List<GameObject[]>();
		for (int w = 0; w < waveCount; w++)
		{
			// Enemy arrays always have s_READONLY_CHARA_MAX entries, so slots beyond the wave's
			// enemy list or with null data are never loaded and stay null.
			Sprite[] enemySpr = new Sprite[BattleConfig.s_READONLY_CHARA_MAX];
			Sprite[] enemyThum = new Sprite[BattleConfig.s_READONLY_CHARA_MAX];
			GameObject[] enemyAtk = new GameObject[BattleConfig.s_READONLY_CHARA_MAX];
			GameObject[] enemyCrtAtk = new GameObject[BattleConfig.s_READONLY_CHARA_MAX];
			m_EnemySprList.Add(enemySpr);
			m_EnemyThumSprList.Add(enemyThum);
			m_EnemyAtkEffList.Add(enemyAtk);
			m_EnemyCrtAtkEffList.Add(enemyCrtAtk);
			List<GameDataRecord4> enemies = m_battleData.Waves[w].EnemyPartyDataList;
			for (int j = 0; j < enemies.Count && j < BattleConfig.s_READONLY_CHARA_MAX; j++)
			{
				if (enemies[j] == null)
				{
					continue;
				}
				// Four loads per enemy: image, thumbnail, and normal and critical attack effects
				// keyed by WeaponId.
				pending += 4;
				UtilBattle.LoadEnemyChara(this, enemies[j].EnemyImage, j, enemySpr, m_EnemyResKeyList, done);
				UtilBattle.LoadEnemyCharaThum(this, enemies[j].EnemyImage, j, enemyThum, m_EnemyThumResKeyList, done);
				// 敵の攻撃エフェクト(武器の種類ごと)
				UtilBattle.LoadAttackEffect(this, BattleConfig.UnitKind.Enemy, enemies[j].WeaponId, false, j, enemyAtk, m_ResKeyList, done);
				UtilBattle.LoadAttackEffect(this, BattleConfig.UnitKind.Enemy, enemies[j].WeaponId, true, j, enemyCrtAtk, m_ResKeyList, done);
			}
			// Each wave adds one background load even when it has no enemies.
			pending++;
			UtilBattle.LoadBG(this, m_AreaId, w, m_BgSprList, m_ResKeyList, done);
		}

		// PvP の相手
		if (m_BattleType == BattleType.PvPBattle && waveCount > 0)
		{
			// Only the first wave's PvP card list is used, and only when there is at least one
			// wave.
			List<UserCardRecord> enemyParty = m_battleData.Waves[0].PvPEnemyCardList;
			int enemyCount = enemyParty.Count;
			m_PvPEnemyCharaObjList = new StoryChara[enemyCount];
			m_PvPEnemyCharaThumSprList = new Sprite[enemyCount];
			m_PvPEnemyCardSprList = new Sprite[enemyCount];
			m_PvPEnemyCardStandSprList = new Sprite[enemyCount];
			m_PvPEnemyAtkEffList = new GameObject[enemyCount];
			m_PvPEnemyCrtAtkEffList = new GameObject[enemyCount];
			m_PvPEnemyCardSkillEffList = new GameObject[enemyCount];
			for (int i = 0; i < enemyCount; i++)
			{
				UserCardRecord card = enemyParty[i];
				pending += 7;
				UtilBattle.LoadCharaThum(this, card.MstCardId, i, m_PvPEnemyCharaThumSprList, m_EnemyThumResKeyList, done);
				UtilBattle.LoadCharaCard(this, card.MstCardId, i, m_PvPEnemyCardSprList, m_EnemyResKeyList, done);
				UtilBattle.LoadCardStand(this, card.MstCardId, i, m_PvPEnemyCardStandSprList, m_EnemyResKeyList, done);
				UtilBattle.LoadAttackEffect(this, BattleConfig.UnitKind.PvPEnemy, card.Card.AttackType, false, i, m_PvPEnemyAtkEffList, m_ResKeyList, done);
				UtilBattle.LoadAttackEffect(this, BattleConfig.UnitKind.PvPEnemy, card.Card.AttackType, true, i, m_PvPEnemyCrtAtkEffList, m_ResKeyList, done);
				UtilBattle.LoadPvPEnemyCardSkillEffect(this, card.Card.GetSkillEffectId(), i, m_PvPEnemyCardSkillEffList, m_ResKeyList, done);
				LoadStoryChara(card.Chara.CharaId, card.Chara.CharaName, i, m_PvPEnemyCharaObjList, done);
			}
		}

		// For example a party of 3 adds 21, waves of 5 and 3 enemies add 21 and 13 with their
		// backgrounds, so 55 completions end this wait.
		while (pending > 0)
		{
			yield return null;
		}
		// The stored coroutine handle is cleared before the mode changes to CreateResourceFirst.
		m_Coroutine = null;
		ChangeBattleMode(BattleMode.CreateResourceFirst);
	}
}
