/*
 * Replays one battle-log record at a time and drives the battle's win, lose, continue, result and
 * exit steps as a mode state machine. Each handler reads m_ModeState (Start, Wait, End) and either
 * sets it to End from a directing callback or calls ChangeBattleMode to hand over to the next
 * mode. Heal, skill and double-attack records play an animation through the player or enemy
 * manager, unless m_IsSkip is on; then they end at once or apply the final HP directly. Win, lose
 * and continue send server requests and chain cut-ins, popups and coroutines, with m_NowWaveNum,
 * m_NowBattleLogCount and m_WinCoroutine shared between them. Leaving the battle releases loaded
 * sprite keys and loads a menu scene.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager> {
	#region ダメージのみ計算
	/// <summary>
	/// Applies the logged final HP without animation; targets, targetHps and btLog.TargetStates are
	/// indexed in parallel, and null targets are skipped. Player-team records still update
	/// m_NowActChara.
	/// </summary>
	void SetDamageOnly(BattleActionRecord btLog, List<BattleChara> targets, uint[] targetHps ) {
		for (int i=0;i<targets.Count;i++) {
			if (targets[i] != null) {
				targets[i].SetHP (targetHps[i],btLog.TargetStates[i]);
			}
		}
		if (btLog.PlayerTeam == 0) {
			m_NowActChara = m_BtPlayerManager.GetBattleChara (btLog.FirstPlayerId);
		} 
	}
	#endregion ダメージのみ計算

	#region 回復
	/// <summary>
	/// On skip, no heal request is sent. Only player-team records (team 0) start one; m_ModeState
	/// becomes End when the player manager calls back.
	/// </summary>
	void Heal(BattleActionRecord btLog) {
		if (m_IsSkip == true) {
			m_ModeState = ModeState.End;
			return;
		}
		if (btLog.PlayerTeam == 0) {
			// userID and turnID are always sent; area and wave ids are added only for stage
			// battles.
			Hashtable hash = new Hashtable ();
			hash ["userID"] = UserSession.CurrentSession;
			hash ["turnID"] = btLog.BattleTurn;
			switch (m_BattleType) {
				case BattleType.StageBattle:
					hash ["areaID"] = m_AreaId;
					hash ["waveID"] = m_battleData.Waves [m_NowWaveNum].WaveId;
				break;
			}
			// The player manager is handed APIHeal to send the request and UserRejectHeal for a
			// refusal; the last callback ends this mode.
			m_BtPlayerManager.DirectingRequestHeal (btLog.FirstPlayerId, hash, APIHeal, UserRejectHeal, () => {
				m_ModeState = ModeState.End;
			});
		} 
	}

	/// <summary>
	/// Picks the endpoint by battle type, and a pending tutorial overrides the stage endpoint. With
	/// an empty url no request is sent and endCallback is not invoked.
	/// </summary>
	void APIHeal(Hashtable requestHash, Action endCallback) {
		string url = string.Empty;
		switch (m_BattleType) {
			case BattleType.StageBattle:
				url = "battle/recovery";
				if (TutorialManager.IsTutorialPending == true) {
					url = "tutorial/battleRecovery";
				}
			break;
			case BattleType.PvPBattle:
				url = "pvp/recovery";
			break;
			case BattleType.CoopBattle:
				url = "eventRaid/bossRecovery";
			break;
		}
		if (url != string.Empty) {
			Api.Request (url, requestHash, (object result) => {
				RecoveryResponse sbTmp = new RecoveryResponse (result);
				UserSession.s_UserStoneHeal = sbTmp.m_UserInfo.m_StoneHeal;
				// Pre-decrement: RecoveryPoint is lowered before it reaches the UI, so 3 points
				// become 2 of MaxRecoveryPoint on screen.
				m_BattleUIMgr.SetHealPoint (--m_battleData.RecoveryPoint, MaxRecoveryPoint);
				endCallback.Invoke ();
			}, APIHealFailed, true);
		}
	}

	/// <summary>
	/// Failure handler for the heal request; it ends without yielding anything.
	/// </summary>
	private IEnumerator APIHealFailed() {
		yield break;
	}

	/// <summary>
	/// Counts refusals per player id of the current log record. Ids at or past the array length are
	/// ignored. APIResult later sends these counts as refuseCounts.
	/// </summary>
	private void UserRejectHeal() {
		if (m_Battle_log [m_NowBattleLogCount].FirstPlayerId < m_RejectHealCountList.Length) {
			++m_RejectHealCountList [m_Battle_log [m_NowBattleLogCount].FirstPlayerId];
		}
	}
	#endregion 回復

	#region スキル
	/// <summary>
	/// The skill is looked up by ActionTypeValue as a string key, and a missing skill ends the
	/// mode. Player skills animate through the player manager. Enemy skills animate only in PvP;
	/// otherwise the mode ends without directing.
	/// </summary>
	void Skill(BattleActionRecord btLog) {
		if (m_IsSkip == true) {
			m_ModeState = ModeState.End;
			return;
		}
		SkillMaster skillInfo = MasterTable<SkillMaster>.GetData (btLog.ActionTypeValue.ToString ());
		if (skillInfo == null) {
			m_ModeState = ModeState.End;
			return;
		}

		BattleConfig.BattleSkillType skillType = CalcSkillType (btLog);
		BattleConfig.TargetTeam targetTeamId = GetSkillTargetTeam (btLog, skillType);
		List<BattleChara> targets = GetTargetChara(btLog,targetTeamId,false);
		if (btLog.PlayerTeam == 0) {
			m_NowActChara = m_BtPlayerManager.DirectingSkill(btLog.FirstPlayerId, targets, skillInfo.SkillId, skillType, btLog.DamageLists, btLog.TargetStates, () => {
				m_ModeState = ModeState.End;
			});
		} 
		else if (m_BattleType == BattleType.PvPBattle)
        {
			m_NowActChara = m_BtEnemyManager.DirectingSkill(btLog.FirstPlayerId, targets, skillInfo.SkillId, skillType, btLog.DamageLists, btLog.TargetStates, () => {
				m_ModeState = ModeState.End;
			});
		}
		else
        {
			m_ModeState = ModeState.End;
		}
	}

	/// <summary>
	/// The acting team is cast to TargetTeam. When it equals the target team the skill is a buff,
	/// otherwise an attack. Any team that is neither Player nor Enemy keeps the PlayerBuff default.
	/// </summary>
	BattleConfig.BattleSkillType CalcSkillType(BattleActionRecord btLog) {
		BattleConfig.BattleSkillType skillType = BattleConfig.BattleSkillType.PlayerBuff;
		switch ((BattleConfig.TargetTeam)btLog.PlayerTeam) {
			case BattleConfig.TargetTeam.Player:
				if (btLog.PlayerTeam == btLog.TargetTeam) {
					skillType = BattleConfig.BattleSkillType.PlayerBuff;
				} else {
					skillType = BattleConfig.BattleSkillType.PlayerAttack;
				}
			break;
			case BattleConfig.TargetTeam.Enemy:
				if (btLog.PlayerTeam == btLog.TargetTeam) {
					skillType = BattleConfig.BattleSkillType.EnemyBuff;
				} else {
					skillType = BattleConfig.BattleSkillType.EnemyAttack;
				}
			break;
		}
		return skillType;
	}

	/// <summary>
	/// Maps a skill type to the side it hits. For example, EnemyAttack targets Player and EnemyBuff
	/// targets Enemy. Any other type returns None.
	/// </summary>
	BattleConfig.TargetTeam GetSkillTargetTeam(BattleActionRecord btLog, BattleConfig.BattleSkillType skillType) {
		BattleConfig.TargetTeam returnTeamId = BattleConfig.TargetTeam.None;
		if (skillType == BattleConfig.BattleSkillType.PlayerBuff || skillType == BattleConfig.BattleSkillType.EnemyAttack) {
			returnTeamId = BattleConfig.TargetTeam.Player;
		} else if (skillType == BattleConfig.BattleSkillType.PlayerAttack || skillType == BattleConfig.BattleSkillType.EnemyBuff) {
			returnTeamId = BattleConfig.TargetTeam.Enemy;
		}
		return returnTeamId;
	}
	#endregion スキル

	#region 追撃
	/// <summary>
	/// Targets are resolved before the skip check so the skip path can write HP to them. The HP
	/// array is chosen by target side. All PlayerIds are passed, because several attackers act in
	/// one record.
	/// </summary>
	void DoubleAttack(BattleActionRecord btLog) {
		BattleConfig.TargetTeam targetTeamId = GetTargetTeam ((BattleConfig.TargetTeam)btLog.PlayerTeam);
		List<BattleChara> targets = GetTargetChara (btLog, targetTeamId, false);
		if (m_IsSkip == true) {
			uint[] targetHps = null;
			if (targetTeamId == BattleConfig.TargetTeam.Enemy) {
				targetHps = btLog.EnemyHpValues;
			} else {
				targetHps = btLog.UserHpValues;
			}
			SetDamageOnly(btLog, targets, targetHps);
			m_ModeState = ModeState.End;
			return;
		}
		BattleCharaManager manager = null;
		if (btLog.PlayerTeam == 0) {
			manager = m_BtPlayerManager;
		} else {
			manager = m_BtEnemyManager;
		}
		m_NowActChara = manager.DirectingDoubleAttack (btLog.PlayerIds, targets, btLog.DamageLists, btLog.TargetStates, () => {
			m_ModeState = ModeState.End;
		});
	}
	#endregion 追撃

	#region 勝利
	/// <summary>
	/// First call (Start, no coroutine running): moves to Wait and branches on waves left. For
	/// example, with WaveCount 3, wave 1 gives 2&lt;3, so WaveWin; wave 2 gives 3&lt;3 false, so
	/// AllWin. Later calls: if skip is turned on during a non-final wave's coroutine, it stops the
	/// coroutine, hides the wave-end panel and finishes the wave at once.
	/// </summary>
	void ModeWin() {
		if (m_ModeState == ModeState.Start) {
			if (m_WinCoroutine == null) {
				m_ModeState = ModeState.Wait;
				if (m_NowWaveNum + 1 < m_battleData.WaveCount) {
					WaveWin();

				} else {
					AllWin();
				}
			}
		} else {
			if (m_WinCoroutine != null) {
				if (m_IsSkip == true && m_NowWaveNum + 1 < m_battleData.WaveCount) {
					StopCoroutine (m_WinCoroutine);
					m_WaveEndObj.Hide ();
					ModeWinEnd ();
				}
			}
		}
	}

	/// <summary>
	/// Advances to the next wave. Each wave has its own Battle_log, so the log position and turn
	/// restart at 0 before GoNextWave.
	/// </summary>
	void ModeWinEnd() {
		++m_NowWaveNum;
		//ウェーブが終了していない場合
		if (m_NowWaveNum < m_battleData.WaveCount) {
			SingletonMonoBehaviour<BattleCutInManager>.Instance.cutInWin.hide ();
			if (m_IsSkip == false) {
				m_WinCoroutine = null;
				m_NowBattleLogCount = 0;
				m_NowTurn = 0;
				m_ModeState = ModeState.Start;
				ChangeBattleMode (BattleMode.GoNextWave);
			} else {
				m_WinCoroutine = null;
				m_NowBattleLogCount = 0;
				m_NowTurn = 0;
				m_ModeState = ModeState.Start;
				ChangeBattleMode (BattleMode.GoNextWave);

			}

		//すべてのウェーブが終了した場合
		} else {
			// Hi-speed is on here, so toggling it turns it off and the result plays at normal
			// scale.
			m_WinCoroutine = null;
			if (m_IsHiSpeed == true) {
				ChangeHiSpeedFlag ();
			}
			if (m_IsSkip == true) {
				m_IsSkip = false;
			}
			ChangeBattleMode (BattleMode.Result);
		}
	}

	/// <summary>
	/// The coroutine is kept in m_WinCoroutine so ModeWin can stop it when skip is pressed.
	/// </summary>
	void WaveWin() {
		if (m_IsSkip == false) {
			m_WinCoroutine = StartCoroutine (DirectingWaveWin (ModeWinEnd));
		} else {
			ModeWinEnd();
		}
	}

	//API送信
	void AllWin() {
		// The Win result is requested in parallel with the directing. ModeResult waits until
		// m_ResultData arrives.
		APIResult(BattleConfig.BattleResultType.Win,null);
		m_BattleMenu.ChangeActive(false);
		InputManager.BackKeyEventClear ();
		// m_IsSkip is read here before it is cleared below. Skipping uses the short routine
		// without the cut-in. Both routines end in ModeWinEnd.
		m_WinCoroutine = StartCoroutine (m_IsSkip ? DirectingAllWin (true, ModeWinEnd) : new AllWinRoutine { Owner = this, IsStoryBattle = m_BattleType == BattleType.StageBattle, OnComplete = ModeWinEnd });
		if (m_IsSkip == true) {
			m_IsSkip = false;
		}
	}

	/// <summary>
	/// 初期湯法が必要な演出（ウェーブ終了など
	/// </summary>
	IEnumerator DirectingWaveWin(Action endCallback) {
		// The enemy UI moves out (0.5 s), there is a pause (0.5 s), then it moves back in (0.65
		// s), about 1.65 s before the next-wave move.
		yield return StartCoroutine (NextMoveUIOutEnemy ());
		yield return new WaitForSeconds (0.5f);
		yield return StartCoroutine (NextMoveUIInEnemy ());
		m_BGCtr.ForceGPUMode();
		// The won wave's rewards (the wave-end panel) come last, inside this coroutine: ModeWin's skip stops it and hides that panel.
		yield return NextWaveMove (endCallback);
	}

	/// <summary>
	/// 初期湯法が必要な演出（すべてのウェーブが終了
	/// </summary>
	IEnumerator DirectingAllWin(bool skipFlag,Action endCallback) {
		// skipFlag drops the AllWin cut-in and its 1 s pause; endCallback runs in both cases.
		yield return StartCoroutine (NextMoveUIOutEnemy ());
		yield return new WaitForSeconds (0.5f);
		if (skipFlag == false) {
			yield return SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutInCoroutine (BattleCutInManager.CutInType.AllWin, null);
			yield return new WaitForSeconds (1.0f);
		}
		endCallback.Invoke ();
	}

	IEnumerator NextMoveUIOutEnemy() {
		// Starts the UI move, then holds a caller that yields on this coroutine for 0.5 s.
		m_BattleUIMgr.MoveOutEnemyUI();
		yield return new WaitForSeconds (0.5f);
	}

	IEnumerator NextMoveUIInEnemy() {
		m_BattleUIMgr.MoveInEnemyUI();
		yield return new WaitForSeconds (0.65f);
	}
	#endregion 勝利

	#region 負け
	/// <summary>
	/// Skip and hi-speed are cleared first so the lose directing plays at normal speed. The mode
	/// switches to Wait right after the cut-in starts; everything after that runs from the cut-in's
	/// callback.
	/// </summary>
	void ModeLose() {
		if (m_IsSkip == true) {
			m_IsSkip = false;
		}
		if (m_IsHiSpeed == true) {
			ChangeHiSpeedFlag ();
		}
		m_BattleMenu.ChangeActive(false);
		SoundManager.PlayJingle (3u);
		SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn (BattleCutInManager.CutInType.Lose, null, () => {
			if (m_BattleType == BattleType.StageBattle) {
				Action loseCall = () => {
					PopupContinue ();
				};
				// If the tutorial loss step is already done, the continue popup shows at once;
				// otherwise it shows after that step.
				if (TutorialManager.IsSeccondProgress (TutorialManager.GuardStep.BattleLoss)) {
					loseCall.Invoke();
				} else {
					TutorialManager.SeccondTutorialRun (TutorialManager.GuardStep.BattleLoss, () => {
						loseCall.Invoke () ;
					});
				}
			} else if (m_BattleType == BattleType.PvPBattle) {
				APIResult(BattleConfig.BattleResultType.Lose,() => {
					SingletonMonoBehaviour<BattleCutInManager>.Instance.StopCutIn(BattleCutInManager.CutInType.Lose);
					// ModeResult plays the BGM of Waves[m_NowWaveNum - 1]. Incrementing here keeps
					// that index on the wave that was lost.
					++m_NowWaveNum;
					ChangeBattleMode(BattleMode.Result);
				});
			} else if (m_BattleType == BattleType.CoopBattle) {
				APIResult(BattleConfig.BattleResultType.Lose,LoseEndCoopBattle);
			}
		});
		ChangeBattleMode (BattleMode.Wait);
	}

	void PopupContinue() {
		// The current stone count fills the message. Yes continues if the stones reach the
		// continue cost, else offers the shop. No sends the Lose result and then leaves the
		// battle.
		PopupManager.ShowTwoSelect (TextLocalizer.GetText (TextCategory.Menu, TextKeys.LoseTitle, "- 敗北"), string.Format (TextLocalizer.GetText (TextCategory.Menu, TextKeys.LoseMessage, "- バトルに敗北しました。\n今まで獲得した報酬は全て失われます。\n\n戦刻石を使用して続きから再開することが出来ます。\n再開しますか？"), UserSession.s_UserStoneHeal.ToString ()), (bool yes, Action close) => {
			if (yes == true) {
				close.Invoke ();
				SingletonMonoBehaviour<BattleCutInManager>.Instance.StopCutIn(BattleCutInManager.CutInType.Lose);
				if (UserSession.s_UserStoneHeal >= BattleConfig.s_READONLY_USE_CONTINUE_STONE) {
					ChangeBattleMode (BattleMode.Continue);
				} else {
					PopupGoShop ();
				}
			} else {
				APIResult (BattleConfig.BattleResultType.Lose, () => {
					ChangeBattleMode (BattleMode.ReleaseResource);
				});
			}
			close.Invoke ();
		});
	}

	void PopupGoShop() {
		// Both answers lead back to PopupContinue (after the shop closes, if chosen), so the
		// player loops until they continue or give up.
		PopupManager.ShowTwoSelect (TextLocalizer.GetText (TextCategory.Menu, TextKeys.ContinueTitle, "- コンティニュー"), TextLocalizer.GetText (TextCategory.Menu, TextKeys.StoneShortageMessage, "- 戦刻石が不足しています。\nショップに移動して戦刻石を購入しますか？"), (bool yes, Action close) => {
			close.Invoke ();
			if (yes == true) {
				ShopManager.BattleOpenShop (() => {
					PopupContinue ();
				});
			} else {
				PopupContinue ();
			}
		});
	}

	void LoseEndCoopBattle() {
		// After the message closes, the BGM stops and the coop raid menu loads with id 0.
		PopupManager.ShowMessage (TextLocalizer.GetText (TextKeys.RaidLoseTitle, "- レイドボス敗走"), TextLocalizer.GetText (TextKeys.RaidLoseMessage, "- レイドボスに敗北しました。\nボス出現画面より再挑戦することができます。\n※再挑戦時、フレンドのデッキを借りて戦うことも\n可能です。"), (Action close) => {
			SoundManager.StopBGM ();
			Dictionary<string, object> sceneParam = new Dictionary<string, object> ();
			uint eventId = 0;
			sceneParam.Add ("id", eventId);
			LoadMenuSceneAndAllReleaseResource (global::SceneId.MenuCoopRaid, sceneParam);
			close.Invoke ();
		},null);
	}
	#endregion 負け

	#region ウェーブ遷移
	/// <summary>
	/// Skip path: sets the new wave's background and moves straight on to resource creation.
	/// </summary>
	void ModeGoNextWave() {
		if (m_IsSkip == true) {
			m_BGCtr.SetBG (m_BgSprList [m_NowWaveNum]);
			ChangeBattleMode (BattleMode.CreateRessourceEveryTime);
		} else {
			switch (m_ModeState) {
				//初期化
				case ModeState.Start:
					// The three flags track the cut-in, the background change and the player UI
					// move; Wait ends only when all three are true.
					m_GoNextWaveBgFlag = false;
					m_GoNextWaveTextFlag = false;
					m_GoNextWaveMovePlayerFlag = false;

					SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn (BattleCutInManager.CutInType.Win, null, () => {
						m_GoNextWaveTextFlag = true;
					});

					m_BattleUIMgr.InitMove ();
					// ModeWinEnd has already advanced m_NowWaveNum, so index - 1 is the background
					// of the wave just won.
					m_BGCtr.ChangeBGInit (m_BgSprList [m_NowWaveNum - 1], m_BgSprList [m_NowWaveNum]);
					m_ModeState = ModeState.Wait;
				break;
				//待機
				case ModeState.Wait:
					// Runs on each call while in Wait until the flags complete.
					m_BGCtr.ChangingBG (() => {
						m_GoNextWaveBgFlag = true;
					});
					// When the won wave's BossAppearUINum is 3, the player UI move is skipped and
					// its flag is set directly.
					if (m_battleData.Waves [m_NowWaveNum - 1].BossAppearUINum != 3) {
						m_BattleUIMgr.MoveInPlayerUI (() => {
							m_GoNextWaveMovePlayerFlag = true;
						}, m_IsSkip);
					} else {
						m_GoNextWaveMovePlayerFlag = true;
					}
					if (m_GoNextWaveBgFlag == true && m_GoNextWaveTextFlag == true && m_GoNextWaveMovePlayerFlag == true) {
						m_ModeState = ModeState.End;
					}
				break;
				//遷移
				case ModeState.End:
					// Resets to Start so the next wave change begins from initialization.
					m_ModeState = ModeState.Start;

					ChangeBattleMode (BattleMode.CreateRessourceEveryTime);
				break;
			}
		}
	}
	#endregion ウェーブ遷移

	#region コンティニュー
	/// <summary>
	/// Wait mode keeps the battle paused while the purchase report and continue request run; the
	/// menu is enabled again.
	/// </summary>
	void ModeContinue() {
		ChangeBattleMode (BattleMode.Wait);
		m_BattleMenu.ChangeActive(true);
		//課金アイテムチェック
		BillingItemheck (null);
	}

	/// <summary>
	///課金アイテムチェック
	/// </summary>
	/// <param name="endCallback">API通信開始時のコールバック</param>
	void BillingItemheck(Action endCallback) {
		// APIContinue runs only from the purchase report's callback.
		PurchaseFlow.ReportPurchaseResult (1u, PurchaseFlow.PurchaseStatus.BattleContinue, () => {
			APIContinue (endCallback);
		});
	}

	void APIContinue(Action endCallback) {
		// Only stage battles can continue; other types leave the battle.
		if (m_BattleType == BattleType.StageBattle) {
			Hashtable requestHash = new Hashtable ();
			requestHash ["userID"] = UserSession.CurrentSession;

			requestHash ["areaID"] = m_AreaId;
			requestHash ["waveID"] = m_battleData.Waves [m_NowWaveNum].WaveId;
			// The continue point is the wave and the turn of the current log record.
			requestHash ["turnID"] = m_battleData.Waves [m_NowWaveNum].Battle_log [m_NowBattleLogCount].BattleTurn;

			Api.Request ("battle/battleContinue", requestHash, (object result) => {
				QuestStage sbTmp = new QuestStage (result);
				// The response replaces the battle data before the stone count and BGM are read
				// from it and the main loop resumes.
				SingletonMonoBehaviour<BattleManager>.Instance.ReloadBattleData(sbTmp);
				UserSession.s_UserStoneHeal = sbTmp.UserData.m_UserInfo.m_StoneHeal;
				m_ModeState = ModeState.End;
				//ずっと曲が同じならそのままでいいけど、一応セットしておきます。
				SoundManager.PlayBGM (m_battleData.Waves[m_NowWaveNum].BgmID);

				ChangeBattleMode (BattleMode.MainLoop);
			}, Failed, true);
		} else {
			ChangeBattleMode (BattleMode.ReleaseResource);
		}
	}

	private IEnumerator Failed() {
		yield break;
	}
	#endregion コンティニュー

	#region リザルト
	void ModeResult() {
		// Waits for APIResult to store m_ResultData.
		if (m_ResultData == null) {
			return;
		}
		// Both flags are set on first entry so the start runs once.
		if(resultInitEnd == false && resultInit == false){
			resultInitEnd = true;
			resultInit = true;
			//フェードインしている時は、曲が切り替わったり、演出が出たりすると面倒なので、再開とか来ても何も気にしない。
			Action startResult = () => {
				resultInitEnd = false;
				if (m_ResultData.RaidBoss != null) {
					m_ModeState = ModeState.Start;
					ChangeBattleMode (BattleMode.Coop);
				} else if (TutorialManager.IsTutorialPending) {
					StartCoroutine (m_ResultMgr.TutorialResult (() => ChangeBattleMode (BattleMode.ReleaseResource)));
				} else {
					// After the final win, m_NowWaveNum is one past the last wave: with WaveCount
					// 3 it is 3, so Waves[2] is used.
					SoundManager.PlayBGM (m_battleData.Waves[m_NowWaveNum - 1].BgmID);
					ChangeBattleMode (BattleMode.ReleaseResource);
				}
			};
			// If the screen has finished fading out, the jingle and all-win cut-in play and the
			// result starts after the fade-in; otherwise it starts at once.
			if(ScreenManager.FadeState == ScreenManager.FadeState2.FinishFadeOut){
				SoundManager.PlayJingle (2u);
				SingletonMonoBehaviour<BattleCutInManager>.Instance.ShowAllWinCutin();
				ScreenManager.FadeIn (startResult);
			}else{
				startResult();
			}
		} else if (resultInit == false) {
			// Per-frame result update, reached only while resultInit is false.
			m_ResultMgr.UpdateResult ();
		}
	}

	void ResultEnd() {	
		// A raid boss in the result leads to the coop mode. Otherwise, if battle data exists, the
		// first lead-wave enemy's result voice plays, then the battle is left.
		if (m_ResultData.RaidBoss != null) {
			m_ModeState = ModeState.Start;
			ChangeBattleMode (BattleMode.Coop);
		} else {
			if (m_battleData != null) {
				UtilBattle.PlayVoice (BattleConfig.VoiceId.Result, m_battleData.LeadWaveEnemies [0].Chara.CharaId, null);
			}
			ChangeBattleMode (BattleMode.ReleaseResource);
		}
	}

	/// <summary>
	/// リザルト通信
	/// </summary>
	void APIResult(BattleConfig.BattleResultType isWin, Action endCallback) {
		// The refusal counts are joined with commas: [0,2,1] becomes "0,2,1". The loop stops one
		// short of the end, so no trailing comma is added.
		Hashtable requestHash = new Hashtable ();
		requestHash ["userID"] = UserSession.CurrentSession;
		requestHash ["isWin"] = (int)isWin;
		StringBuilder refuseCounts = new StringBuilder ();
		for (int i = 0; i < m_RejectHealCountList.Length - 1; ++i) {
			refuseCounts.Append (m_RejectHealCountList [i]);
			refuseCounts.Append (",");
		}
		refuseCounts.Append (m_RejectHealCountList [m_RejectHealCountList.Length - 1]);
		requestHash ["refuseCounts"] = refuseCounts.ToString ();

		string url = string.Empty;
		switch (m_BattleType) {
			case BattleType.StageBattle:
				url = "battle/result";
				if (TutorialManager.IsTutorialPending == true) {
					url = "tutorial/battleResult";
				}
			break;
			case BattleType.PvPBattle:
				url = "pvp/result";
			break;
			case BattleType.CoopBattle:
				url = "eventRaid/bossResult";
			break;
		}
		Api.Request (url, requestHash, (object result) => {
			QuestStage dcTmp = new QuestStage(result);
			CheckAFEvent(dcTmp.ResultData);
			// Storing m_ResultData is what lets ModeResult proceed. endCallback is optional.
			m_ResultData = dcTmp.ResultData;
			UserSession.s_UserStoneHeal = dcTmp.UserData.m_UserInfo.m_StoneHeal;
			if (endCallback != null) {
				endCallback.Invoke();
			}
		}, Failed, true);
	}

	void CheckAFEvent(QuestDataResponse _data) {
		// A level-achieved event is sent only when the level after the battle differs from the
		// level before.
		if (_data == null) {
			return;
		}
		if (_data.UserInfo == null) {
			return;
		}
		if (_data.UserInfo.GetAfterLevel() != _data.UserInfo.BeforeLevel) {
			AppsFlyerTracker.TrackRichEvent16 (AppsFlyerTracker.AppsFlyerEventType.af_level_achieved, _data.UserInfo.GetAfterLevel().ToString());
		}
	}
	#endregion リザルト

	#region 個人ルーム遷移
	void ModeReleaseResource() {
		// Switches to Wait so no mode runs during the scene load. The menu is chosen by battle
		// type; a pending tutorial marks its step and goes to the empty menu.
		SoundManager.StopBGM ();
		ChangeBattleMode (BattleMode.Wait);
		switch (m_BattleType) {
		case BattleType.StageBattle:
			if (TutorialManager.IsTutorialPending) {
				SingletonMonoBehaviour<TutorialManager>.Instance.SetFirstProgress(TutorialManager.TutorialStep.BattleResultEnd, null, true);
				LoadMenuSceneAndAllReleaseResource (global::SceneId.MenuEmpty, null);
			} else {
				Dictionary<string,object> sceneParam = new Dictionary<string, object>();
				sceneParam ["type"] = (GameConfig.StoryType)m_battleData.QuestListType;
				LoadMenuSceneAndAllReleaseResource(global::SceneId.MenuStageBattleSelect,sceneParam);
			}
			break;
		case BattleType.PvPBattle:
			LoadMenuSceneAndAllReleaseResource (global::SceneId.MenuPvPBattleSelect, null);
			break;
		case BattleType.CoopBattle:
			LoadMenuSceneAndAllReleaseResource (global::SceneId.MenuCoopMain, null);
			break;
		}
	}

	/// <summary>
	/// Empties each reference slot (array lengths stay the same) and releases every recorded
	/// resource key through SpriteLoader.
	/// </summary>
	void AllReleaseResource(){
		//利用したObjectの参照を消去
		for (int i = 0; i < m_CharaObjList.Length; ++i) {
			m_CharaObjList [i] = null;
		}
		for (int i = 0; i < m_CharaThumSprList.Length; ++i) {
			m_CharaThumSprList [i] = null;
		}
		for (int i = 0; i < m_CharaCardSprList.Length; ++i) {
			m_CharaCardSprList [i] = null;
		}
		for (int i = 0; i < m_CharaCardSkillEffList.Length; ++i) {
			m_CharaCardSkillEffList [i] = null;
		}
			
		for (int i = 0; i < m_CharaResKeyList.Count; ++i) {
			SpriteLoader.ReleaseResource (m_CharaResKeyList[i]);
		}
		for (int i = 0; i < m_CharaCardResKeyList.Count; ++i) {
			SpriteLoader.ReleaseResource (m_CharaCardResKeyList[i]);
		}

		//敵Object
		for (int i = 0; i < m_EnemySprList.Count; ++i) {
			for (int j = 0; j < m_EnemySprList[i].Length; ++j) {
				m_EnemySprList [i] [j] = null;
			}
		}
		for (int i = 0; i < m_EnemyThumSprList.Count; ++i) {
			for (int j = 0; j < m_EnemyThumSprList[i].Length; ++j) {
				m_EnemyThumSprList [i] [j] = null;
			}
		}
		for (int i = 0; i < m_PvPEnemyCharaObjList.Length; ++i) {
			m_PvPEnemyCharaObjList [i] = null;
		}
		for (int i = 0; i < m_PvPEnemyCharaThumSprList.Length; ++i) {
			m_PvPEnemyCharaThumSprList [i] = null;
		}
		for (int i = 0; i < m_PvPEnemyCardSprList.Length; ++i) {
			m_PvPEnemyCardSprList [i] = null;
		}
		for (int i = 0; i < m_EnemyResKeyList.Count; ++i) {
			SpriteLoader.ReleaseResource (m_EnemyResKeyList[i]);
		}
		for (int i = 0; i < m_EnemyThumResKeyList.Count; ++i) {
			SpriteLoader.ReleaseResource (m_EnemyThumResKeyList[i]);
		}
		for (int i = 0; i < m_BgSprList.Length; ++i) {
			m_BgSprList[i] = null;
		}
		for (int i = 0; i < m_ResKeyList.Count; ++i) {
			SpriteLoader.ReleaseResource (m_ResKeyList[i]);
		}
	}
	#endregion 個人ルーム遷移

	#region 協力ルーム遷移
	void ModeCoopMenu() {
		switch (m_ModeState) {
		case ModeState.Start:
			m_ModeState = ModeState.Wait;
			// Wait blocks re-entry while the sprite loads and the cut-in plays.
			SoundManager.StopBGM (false);//CutIn演出中にStopしないでおく

			SingletonMonoBehaviour<BattleCutInManager>.Instance.CutInRaidAppear.FirstInitialize ();
			StartCoroutine(SpriteLoader.LoadSpriteFromLibrary(m_ResultData.RaidBoss.RaidBossId, (ulong key, ResourceHandle resObj, Sprite obj) => {
				// The boss sprite key is recorded so AllReleaseResource frees it in CoopEnd.
				m_EnemyResKeyList.Add (key);
				Hashtable cutinParam = new Hashtable ();
				// The raid cut-in calls WhiteoutStart through the "WhiteoutStCb" entry, which
				// leads to the scene change.
				cutinParam.Add ("WhiteoutStCb", new Action (WhiteoutStart));
				cutinParam.Add ("raid_spr", obj);

				SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn (BattleCutInManager.CutInType.RaidAppear, cutinParam, () => {
					m_ModeState = ModeState.End;
				});
			}));
		break;
		case ModeState.Wait:
		break;
		case ModeState.End:
			ChangeBattleMode (BattleMode.Wait);
		break;
		}
	}

	void WhiteoutStart() {
		// Fades to white over 0.2 s, then leaves the battle through CoopEnd.
		ScreenManager.FadeOut (0.2f, Color.white, CoopEnd);
	}

	void CoopEnd() {
		// Resources are released and unused assets unloaded before the main menu loads with the
		// coop raid menu open and id 0.
		AllReleaseResource ();
		Resources.UnloadUnusedAssets ();
		SoundManager.StopBGM ();
		Dictionary<string, object> sceneParam = new Dictionary<string, object> ();
		sceneParam.Add ("open_menu", global::SceneId.MenuCoopRaid);
		uint eventId = 0;
		sceneParam.Add ("id", eventId);
		UnitySceneManager.LoadScene (SceneName.MainMenu, sceneParam, true);
	}
	#endregion 協力ルーム遷移

	/// <summary>
	/// Parking mode: handlers switch here while a callback or coroutine is pending, and that
	/// callback picks the next mode.
	/// </summary>
	void ModeWait() {

	}

	void AnalysisBattleLog() {
	}

	void RunBattleLog() {
	}

	public bool CheckLastTurnLater() {
		// True once the battle is on its last wave and the turn is within the last
		// s_READONLY_CHECK_LAST_MINUS_TURN entries of that wave's log; with 10 entries and a
		// margin k, that is from turn 10 - k.
		if (m_NowWaveNum >= m_battleData.WaveCount - 1 && m_NowTurn >= m_battleData.Waves [m_NowWaveNum].Battle_log.Count - BattleConfig.s_READONLY_CHECK_LAST_MINUS_TURN) {
			return true;
		}
		return false;
	}

	public void OnTap() {
	}

	public void ChangeSpeed(float speed) {
		// Sets the global GameClock scale.
		GameClock.Scale = speed;
	}

	public void ChangeHiSpeedFlag() {
		m_IsHiSpeed = !m_IsHiSpeed;
		ChangeHiSpeed ();
	}

	public void ChangeHiSpeed()
	{
		// Leaving hi-speed also pops the OnHiSpeed back-key handler and locks the back key.
		if (m_IsHiSpeed) {
			ChangeSpeed (BattleConfig.s_READONLY_HISPEED);
			m_BattleMenu.ChangeButton (m_IsHiSpeed);
		} else {
			ChangeSpeed (BattleConfig.s_READONLY_NORMALSPEED);
			m_BattleMenu.ChangeButton (m_IsHiSpeed);
			InputManager.BackKeyEventPop (m_BattleMenu.OnHiSpeed);
			InputManager.BackKeyEventLock (true);
		}
	}

	public void Skip() {
		// Toggles skip. Turning it on stops cut-ins and both managers' directing and ends the
		// start move if it is running. Handlers read m_IsSkip on their next call.
		m_IsSkip = !m_IsSkip;
		if (m_IsSkip == true) {
			SingletonMonoBehaviour<BattleCutInManager>.Instance.StopCutIn ();
			m_BtPlayerManager.StopDirecting ();
			m_BtEnemyManager.StopDirecting ();
			if (m_BattleMode == BattleMode.Start) {
				EndStartMove ();
			}
		}
	}
}
