/*
 * Coroutines that stage the opening of a battle. Each acts only on the first wave and reads the
 * first unit from a turn list: it may fade the screen, pauses half a second, then plays skill
 * cut-ins for the own side and the opposing side. In some battle types it then slides in the
 * player UI. Waits work through captured locals that completion callbacks change while the
 * coroutine yields one frame at a time. Every path ends by invoking OnComplete.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
	/// <summary>
	/// Plays the player-side then opponent-side skill cut-ins for the first turn unit, then
	/// re-enables the battle menu and unlocks the back key.
	/// </summary>
	public IEnumerator RunSkillPhase(Action OnComplete)
	{
		int PendingCount = 0;
		// Later waves skip all staging and fall straight through to OnComplete.
		if (m_NowWaveNum == 0)
		{
			// Assumes the turn list holds at least one unit, since index 0 is read without a
			// check.
			BattleUnit CurrentUnit = m_battleData.GetTurnData()[0];
			ScreenManager.FadeEnabled = true;
			// IsWaiting is captured by the fade callback, which clears it. If IsFade reports
			// false, no fade is started and the loop below never yields.
			bool IsWaiting = false;
			if (ScreenManager.IsFade())
			{
				IsWaiting = true;
				ScreenManager.FadeOut(new Action(delegate
				{
					IsWaiting = false;
				}));
			}
			while (IsWaiting)
			{
				yield return null;
			}
			// Runs after the fade has finished, so the pause is added on top of the fade time.
			yield return UtilBattle.CreateWaitForSeconds(0.5f);
			if (CurrentUnit.GetUnitSkillDataList().Count > 0)
			{
				// Counter handshake: for example, it goes from 0 to 1 here, the cut-in callback
				// returns it to 0, and the following loop then exits.
				PendingCount = PendingCount + 1;
				DirectingUnitSkill(m_battleData.EffectUnitData, CurrentUnit.GetPlayerSkillDataList(), m_CharaCardSprList, delegate
				{
					PendingCount = PendingCount - 1;
				});
				// Blocks until the cut-in's callback has counted it down, so two cut-ins never
				// overlap.
				while (PendingCount > 0)
				{
					yield return null;
				}
			}
			if (CurrentUnit.GetEnemyEffectSkillDataList().Count > 0)
			{
				PendingCount = PendingCount + 1;
				// The opposing side's cut-in uses the caster returned by the unit and the PvP
				// enemy card sprites rather than the player's.
				DirectingUnitSkill(CurrentUnit.GetEnemyEffectCasterUnitData(), CurrentUnit.GetEnemyEffectSkillDataList(), m_PvPEnemyCardSprList, delegate
				{
					PendingCount = PendingCount - 1;
				});
				while (PendingCount > 0)
				{
					yield return null;
				}
			}
			if (m_BattleType == BattleType.NORMAL_QUEST || m_BattleType == BattleType.RAID)
			{
				// InitMove is called before SlideInPlayer, which receives the completion callback
				// and the current skip flag.
				m_BattleUIMgr.InitMove();
				PendingCount = PendingCount + 1;
				Action OnSlideInDone = delegate
				{
					PendingCount = PendingCount - 1;
				};
				m_BattleUIMgr.SlideInPlayer(OnSlideInDone, m_IsSkip);
				// Waits until WaitSkipCheck reports true before checking the slide-in counter, so
				// both conditions gate the menu below.
				while (!WaitSkipCheck())
				{
					yield return null;
				}
				while (PendingCount > 1)
				{
					yield return null;
				}
			}
			// Runs only once all the staging above has been awaited, so menu input and the back
			// key open after the intro.
			m_BattleMenu.ChangeActive(true);
			InputManager.BackKeyEventLock(false);
		}
		// Invoked on every wave; on waves after the first it is the only step, taken on the
		// coroutine's first advance.
		OnComplete();
	}

	/// <summary>
	/// Same staging as RunSkillPhase, but for the first enemy turn unit, fading in with FadeEnabled
	/// cleared, and using the unit's opponent skill data for the second cut-in.
	/// </summary>
	public IEnumerator RunPlayerPhase(Action OnComplete)
	{
		int PendingCount = 0;
		if (m_NowWaveNum == 0)
		{
			BattleUnit CurrentUnit = m_battleData.GetEnemyTurnData()[0];
			// FadeEnabled is changed before IsFade is checked, so the check sees the new setting.
			ScreenManager.FadeEnabled = false;
			bool IsWaiting = false;
			if (ScreenManager.IsFade())
			{
				IsWaiting = true;
				ScreenManager.FadeIn(new Action(delegate
				{
					IsWaiting = false;
				}));
			}
			while (IsWaiting)
			{
				yield return null;
			}
			yield return UtilBattle.CreateWaitForSeconds(0.5f);
			if (CurrentUnit.GetUnitSkillList().Count > 0)
			{
				PendingCount = PendingCount + 1;
				DirectingUnitSkill(m_battleData.EffectUnitData, CurrentUnit.UnitSkillList, m_CharaCardSprList, delegate
				{
					PendingCount = PendingCount - 1;
				});
				while (PendingCount > 0)
				{
					yield return null;
				}
			}
			if (CurrentUnit.GetOpponentSkillDataList().Count > 0)
			{
				PendingCount = PendingCount + 1;
				DirectingUnitSkill(CurrentUnit.GetOpponentCasterUnitData(), CurrentUnit.OpponentSkillList, m_PvPEnemyCardSprList, delegate
				{
					PendingCount = PendingCount - 1;
				});
				while (PendingCount > 0)
				{
					yield return null;
				}
			}
			if (m_BattleType == BattleType.NORMAL_QUEST || m_BattleType == BattleType.RAID)
			{
				m_BattleUIMgr.InitMove();
				PendingCount = PendingCount + 1;
				Action OnSlideInDone = delegate
				{
					PendingCount = PendingCount - 1;
				};
				m_BattleUIMgr.SlideInPlayer(OnSlideInDone, m_IsSkip);
				while (!WaitSkipCheck())
				{
					yield return null;
				}
				while (PendingCount > 0)
				{
					yield return null;
				}
			}
			m_BattleMenu.ChangeActive(true);
			InputManager.BackKeyEventLock(false);
		}
		OnComplete();
	}

	/// <summary>
	/// Stages the first reinforcement turn unit. It slides in the UI for normal and event quests,
	/// and ends with the menu inactive and the back key locked.
	/// </summary>
	public IEnumerator RunEnemyPhase(Action OnComplete)
	{
		int PendingCount = 0;
		if (m_NowWaveNum == 0)
		{
			BattleUnit CurrentUnit = m_battleData.GetReinforcementTurnData()[0];
			ScreenManager.FadeEnabled = false;
			bool IsWaiting = false;
			if (ScreenManager.IsFade())
			{
				IsWaiting = true;
				ScreenManager.FadeIn(new Action(delegate
				{
					IsWaiting = false;
				}));
			}
			while (IsWaiting)
			{
				yield return null;
			}
			yield return UtilBattle.CreateWaitForSeconds(0.5f);
			if (CurrentUnit.UnitSkillList.Count > 0)
			{
				PendingCount = PendingCount + 1;
				DirectingUnitSkill(m_battleData.EffectUnitData, CurrentUnit.GetEffectUnitSkillDataList(), m_CharaCardSprList, delegate
				{
					PendingCount = PendingCount - 1;
				});
				while (PendingCount > 1)
				{
					yield return null;
				}
			}
			if (CurrentUnit.GetEnemyEffectSkillDataList().Count > 0)
			{
				PendingCount = PendingCount + 1;
				DirectingUnitSkill(CurrentUnit.GetEnemyCasterUnitData(), CurrentUnit.GetEnemyEffectSkillList(), m_PvPEnemyCardSprList, delegate
				{
					PendingCount = PendingCount - 1;
				});
				while (PendingCount > 0)
				{
					yield return null;
				}
			}
			// Event quests replace raids in this variant's slide-in condition.
			if (m_BattleType == BattleType.NORMAL_QUEST || m_BattleType == BattleType.EVENT_QUEST)
			{
				m_BattleUIMgr.InitMove();
				PendingCount = PendingCount + 1;
				Action OnSlideInDone = delegate
				{
					PendingCount = PendingCount - 1;
				};
				m_BattleUIMgr.SlideInPlayer(OnSlideInDone, m_IsSkip);
				while (!WaitSkipCheck())
				{
					yield return null;
				}
				while (PendingCount > 1)
				{
					yield return null;
				}
			}
			// Unlike the player-facing variants, this leaves input closed when done.
			m_BattleMenu.ChangeActive(false);
			InputManager.BackKeyEventLock(true);
		}
		OnComplete();
	}

	/// <summary>
	/// Variant that uses the short fade-out and enemy skill lists. It slides in the UI for normal
	/// quests and activities, and ends with the menu active but the back key locked.
	/// </summary>
	public IEnumerator MoveNext2(Action OnComplete)
	{
		int PendingCount = 1;
		if (m_NowWaveNum == 0)
		{
			BattleUnit CurrentUnit = m_battleData.GetTurnData()[0];
			ScreenManager.FadeEnabled = true;
			bool IsWaiting = false;
			if (ScreenManager.IsFade())
			{
				IsWaiting = true;
				// The callback is handed to FadeOutShort; IsWaiting stays true until it runs.
				ScreenManager.FadeOutShort(new Action(delegate
				{
					IsWaiting = false;
				}));
			}
			while (IsWaiting)
			{
				yield return null;
			}
			yield return UtilBattle.CreateWaitForSeconds(0.5f);
			if (CurrentUnit.GetUnitSkillDataList().Count > 0)
			{
				PendingCount = PendingCount + 1;
				DirectingUnitSkill(m_battleData.EffectUnitData, CurrentUnit.GetUnitSkillList(), m_CharaCardSprList, delegate
				{
					PendingCount = PendingCount - 1;
				});
				while (PendingCount > 1)
				{
					yield return null;
				}
			}
			if (CurrentUnit.GetEnemySkillDataList().Count > 0)
			{
				PendingCount = PendingCount + 1;
				DirectingUnitSkill(CurrentUnit.GetEnemyCasterUnitData(), CurrentUnit.GetEnemySkillList(), m_PvPEnemyCardSprList, delegate
				{
					PendingCount = PendingCount - 1;
				});
				while (PendingCount > 0)
				{
					yield return null;
				}
			}
			if (m_BattleType == BattleType.NORMAL_QUEST || m_BattleType == BattleType.ACTIVITY)
			{
				m_BattleUIMgr.InitMove();
				PendingCount = PendingCount + 1;
				Action OnSlideInDone = delegate
				{
					PendingCount = PendingCount - 1;
				};
				m_BattleUIMgr.SlideInPlayer(OnSlideInDone, m_IsSkip);
				while (!WaitSkipCheck())
				{
					yield return null;
				}
				while (PendingCount > 1)
				{
					yield return null;
				}
			}
			m_BattleMenu.ChangeActive(true);
			InputManager.BackKeyEventLock(true);
		}
		OnComplete();
	}

	/// <summary>
	/// Stages the first turn unit with a fade-out, then plays the unit's effect and opponent skill
	/// cut-ins. It ends with the menu inactive and the back key locked.
	/// </summary>
	public IEnumerator RunWavePhase(Action OnComplete)
	{
		int PendingCount = 0;
		if (m_NowWaveNum == 0)
		{
			BattleUnit CurrentUnit = m_battleData.GetTurnData()[0];
			ScreenManager.FadeEnabled = false;
			bool IsWaiting = false;
			// When no ScreenManager instance exists, no fade is started and nothing is awaited.
			if (ScreenManager.IsHaveInstance())
			{
				IsWaiting = true;
				ScreenManager.FadeOut(new Action(delegate
				{
					IsWaiting = false;
				}));
			}
			while (IsWaiting)
			{
				yield return null;
			}
			yield return UtilBattle.CreateWaitForSeconds(0.5f);
			if (CurrentUnit.GetUnitSkillDataList().Count > 0)
			{
				PendingCount = PendingCount + 1;
				// The list tested is the unit skill data list, while the list played is the effect
				// unit skill list.
				DirectingUnitSkill(m_battleData.EffectUnitData, CurrentUnit.GetEffectUnitSkillDataList(), m_CharaCardSprList, delegate
				{
					PendingCount = PendingCount - 1;
				});
				while (PendingCount > 0)
				{
					yield return null;
				}
			}
			if (CurrentUnit.GetOpponentSkillDataList().Count > 0)
			{
				PendingCount = PendingCount + 1;
				DirectingUnitSkill(CurrentUnit.GetEnemyEffectCasterUnitData(), CurrentUnit.GetOpponentSkillList(), m_PvPEnemyCardSprList, delegate
				{
					PendingCount = PendingCount - 1;
				});
				while (PendingCount > 1)
				{
					yield return null;
				}
			}
			if (m_BattleType == BattleType.NORMAL_QUEST || m_BattleType == BattleType.RAID)
			{
				m_BattleUIMgr.InitMove();
				PendingCount = PendingCount + 1;
				Action OnSlideInDone = delegate
				{
					PendingCount = PendingCount - 1;
				};
				m_BattleUIMgr.SlideInPlayer(OnSlideInDone, m_IsSkip);
				while (!WaitSkipCheck())
				{
					yield return null;
				}
				while (PendingCount > 1)
				{
					yield return null;
				}
			}
			// Input is closed at the end, as in RunEnemyPhase.
			m_BattleMenu.ChangeActive(false);
			InputManager.BackKeyEventLock(true);
		}
		// Called whether or not the first-wave staging ran.
		OnComplete();
	}
}
