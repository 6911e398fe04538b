using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
	// ------------------------------------------------
	// Method
	// ------------------------------------------------
	/// <summary>
	/// VS CutIn実行
	/// </summary>
	private System.Collections.IEnumerator BattleIntroRoutine()
	{
		// step counts pending completion callbacks; each wait loop below yields until it drops
		// back to zero.
		int step = 0;
		// The VS cut-in runs only when WaitSkipCheck is false; its callback decrements step.
		if (!WaitSkipCheck())
		{
			step++;
			System.Collections.Hashtable ht = new System.Collections.Hashtable();
			ht.Add("chara", m_CharaObjList[0]);
			ht.Add("chara_form", 0);
			ht.Add("chara_face", 0);
			ht.Add("vsChara", m_PvPEnemyCharaObjList[0]);
			ht.Add("vsChara_form", 0);
			ht.Add("vsChara_face", 0);
			SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.PvPVS, ht, () => step--);
			do
			{
				yield return null;
			}
			while (step > 0);
		}
		m_BattleUIMgr.InitMove();
		step++;
		// With step at two, endCB must fire twice, as from both slide calls, before the slide loop
		// exits.
		System.Action endCB = () => step--;
		step++;
		m_BattleUIMgr.InitMove();
		m_BattleUIMgr.FadeInEnemy(() => { }, m_IsSkip, 0f);
		do
		{
			// Slide calls are reissued each pass; while skipping, the loop spins without yielding
			// a frame.
			m_BattleUIMgr.SlideInPlayer(endCB, m_IsSkip);
			m_BattleUIMgr.SlideInEnemy(endCB, m_IsSkip);
			if (!WaitSkipCheck()) yield return null;
		}
		while (step > 0);
		if (!WaitSkipCheck()) yield return UtilBattle.CreateWaitForSeconds(0.3f);
		bool kuma = false;
		bool howa = false;
		m_BattleUIMgr.InitMove();
		do
		{
			// Each flag is set by one side's move-out callback; both must be true to exit.
			m_BattleUIMgr.MoveOutPlayerUI(() => kuma = true, m_IsSkip);
			m_BattleUIMgr.MoveOutEnemyUI(() => howa = true, m_IsSkip);
			if (!WaitSkipCheck()) yield return null;
		}
		while (!kuma || !howa);
		SoundManager.PlaySE(18, false);
	}
}
