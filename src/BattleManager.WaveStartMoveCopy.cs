/*
 * Runs the move into the current wave, m_NowWaveNum, as a coroutine on the battle singleton. It
 * first plays the outgoing and incoming enemy screen moves, then merges that wave's rewards into
 * the running total m_GetRewardData, shows the wave-end display and calls the continuation.
 * StageType chooses which per-wave info table supplies the reward list, and every table is indexed
 * by the same wave number. The continuation runs from the display's callback, or at once when the
 * wave has no rewards.
 */
using System.Collections;
using UnityEngine;
using Debug = UnityEngine.Debug;
using System.Collections.Generic;
using System;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
	/// <summary>
	/// act is the continuation and runs only after both enemy screen moves have finished. The
	/// coroutine itself ends as soon as Disp is called, so callers waiting for the display to
	/// finish must rely on act, not on the coroutine ending.
	/// </summary>
	private IEnumerator WaveStartMove(Action act){
		// StageType 8 skips both enemy screen moves and goes straight to reward handling.
		if (m_battleData.EnemyWaveInfo[m_NowWaveNum].StageType!=8) {
			// 前の敵の画面遷移
			yield return StartCoroutine(NextMoveUIOutEnemy());
			// 次の敵の画面遷移
			yield return StartCoroutine(NextMoveUIInEnemy());
		}
		// The branches differ only in which info table they read and in what Disp receives. Any
		// stage type not tested here falls through to the WaveHitInfo branch at the end.
		if (m_battleData.EnemyWaveInfo[m_NowWaveNum].StageType==4) {
			if(m_battleData.WaveHardInfo[m_NowWaveNum].RewardList.Count!=0){
				List<GameDataRecord> rewardList=m_battleData.WaveHardInfo[m_NowWaveNum].RewardList;
				
				// The total is created lazily, so it stays null until the first wave that has
				// rewards.
				if(m_GetRewardData==null){
					m_GetRewardData=new List<GameDataRecord>();
				}

				for (int i = 0; i < rewardList.Count; i++) {
					// Rewards merge by RewardType. If the total holds {A,3} and this wave gives
					// {A,2},{B,1}, then A becomes 5 and the B record is appended, so entries added
					// here stay unique per type.
					int index=m_GetRewardData.FindIndex(val => val.RewardType==rewardList[i].RewardType);
					if(index!=-1){
						GameDataRecord res=m_GetRewardData[index];
						// The sum is written through the record fetched from the list, so the
						// change shows in m_GetRewardData itself.
						res.RewardCount=res.RewardCount+rewardList[i].RewardCount;
					}else{
						m_GetRewardData.Add(rewardList[i]);
					}
				}

				
				// This stage type passes the wave's Name to the display, and act runs only when
				// the display calls back.
				m_WaveEndObj.Disp(m_battleData.EnemyWaveInfo[m_NowWaveNum].Name,()=>{
					act();
				});
			}else{
				// With an empty reward list, nothing is added and no display appears; the battle
				// continues at once.
				act();
			}
		}else if (m_battleData.EnemyWaveInfo[m_NowWaveNum].StageType==5) {
			if(m_battleData.WaveEnduranceInfo[m_NowWaveNum].RewardList.Count!=0){
				List<GameDataRecord> rewardList=m_battleData.WaveEnduranceInfo[m_NowWaveNum].RewardList;
				if(m_GetRewardData==null){
					m_GetRewardData=new List<GameDataRecord>();
				}
				
				for (int i = 0; i < rewardList.Count; i++) {
					int index=m_GetRewardData.FindIndex(val => val.RewardType==rewardList[i].RewardType);
					if(index!=-1){
						GameDataRecord res=m_GetRewardData[index];
						res.RewardCount=res.RewardCount+rewardList[i].RewardCount;
					}else{
						m_GetRewardData.Add(rewardList[i]);
					}
				}
				
				m_WaveEndObj.Disp(m_battleData.EnemyWaveInfo[m_NowWaveNum].Name,()=>{
					act();
				});
			}else{
				act();
			}
		}
		else if (m_battleData.EnemyWaveInfo[m_NowWaveNum].StageType==6) {

			if(m_battleData.WaveCollaborateInfo[m_NowWaveNum].RewardList.Count!=0){
				List<GameDataRecord> rewardList=m_battleData.WaveCollaborateInfo[m_NowWaveNum].RewardList;
				if(m_GetRewardData==null){
					m_GetRewardData=new List<GameDataRecord>();
				}

				for (int i = 0; i < rewardList.Count; i++) {
					int index=m_GetRewardData.FindIndex(val => val.RewardType==rewardList[i].RewardType);
					if(index!=-1){
						GameDataRecord res=m_GetRewardData[index];
						res.RewardCount=res.RewardCount+rewardList[i].RewardCount;
					}else{
						m_GetRewardData.Add(rewardList[i]);
					}
				}
				
				m_WaveEndObj.Disp(m_battleData.EnemyWaveInfo[m_NowWaveNum].Name,()=>{
					act();
				});
			}else{
				act();
			}
		}
		else if (m_battleData.EnemyWaveInfo[m_NowWaveNum].StageType==3) {

			// Twin stages aggregate the same way but pass the reward list itself to the display.
			if(m_battleData.WaveTwinInfo[m_NowWaveNum].RewardList.Count!=0){
				//無条件で合計
				List<GameDataRecord> rewardList=m_battleData.WaveTwinInfo[m_NowWaveNum].RewardList;
				if(m_GetRewardData==null){
					m_GetRewardData=new List<GameDataRecord>();
				}
				
				for (int i = 0; i < rewardList.Count; i++) {
					int index=m_GetRewardData.FindIndex(val => val.RewardType==rewardList[i].RewardType);
					if(index!=-1){
						// Adding through the indexer updates the stored record in place, just as
						// the res variant does in the other branches.
						m_GetRewardData[index].RewardCount+=rewardList[i].RewardCount;
					}else{
						m_GetRewardData.Add(rewardList[i]);
					}
				}
				
				m_WaveEndObj.Disp(m_battleData.WaveTwinInfo[m_NowWaveNum].RewardList,()=>{
					act();
				});
			}else{
				act();
			}
		}
		else if (m_battleData.EnemyWaveInfo[m_NowWaveNum].StageType==8) {
			
			// Hundred stages skipped the screen moves above, so the name display is the only
			// transition they get.
			if(m_battleData.WaveHundredInfo[m_NowWaveNum].RewardList.Count!=0){
				//無条件で合計
				List<GameDataRecord> rewardList=m_battleData.WaveHundredInfo[m_NowWaveNum].RewardList;
				if(m_GetRewardData==null){
					m_GetRewardData=new List<GameDataRecord>();
				}
				
				for (int i = 0; i < rewardList.Count; i++) {
					int index=m_GetRewardData.FindIndex(val => val.RewardType==rewardList[i].RewardType);
					if(index!=-1){
						GameDataRecord res=m_GetRewardData[index];
						res.RewardCount=res.RewardCount+rewardList[i].RewardCount;
					}else{
						m_GetRewardData.Add(rewardList[i]);
					}
				}
				
				m_WaveEndObj.Disp(m_battleData.EnemyWaveInfo[m_NowWaveNum].Name,()=>{
					act();
				});
			}else{
				act();
			}
		}else  if (m_battleData.EnemyWaveInfo[m_NowWaveNum].StageType==2) {
			
			// Raid stages show the reward list instead of the wave name.
			if(m_battleData.WaveRaidInfo[m_NowWaveNum].RewardList.Count!=0){
				//無条件で合計
				List<GameDataRecord> rewardList=m_battleData.WaveRaidInfo[m_NowWaveNum].RewardList;
				if(m_GetRewardData==null){
					m_GetRewardData=new List<GameDataRecord>();
				}
				
				for (int i = 0; i < rewardList.Count; i++) {
					int index=m_GetRewardData.FindIndex(val => val.RewardType==rewardList[i].RewardType);
					if(index!=-1){
						GameDataRecord res=m_GetRewardData[index];
						res.RewardCount=res.RewardCount+rewardList[i].RewardCount;
					}else{
						m_GetRewardData.Add(rewardList[i]);
					}
				}
				
				m_WaveEndObj.Disp(m_battleData.WaveRaidInfo[m_NowWaveNum].RewardList,()=>{
					act();
				});
			}else{
				act();
			}


			
		}else if (m_battleData.EnemyWaveInfo[m_NowWaveNum].StageType==9) {
			
			// Link stages likewise pass their reward list to the display.
			if(m_battleData.WaveLinkInfo[m_NowWaveNum].RewardList.Count!=0){
				//無条件で合計
				List<GameDataRecord> rewardList=m_battleData.WaveLinkInfo[m_NowWaveNum].RewardList;
				if(m_GetRewardData==null){
					m_GetRewardData=new List<GameDataRecord>();
				}
				
				for (int i = 0; i < rewardList.Count; i++) {
					int index=m_GetRewardData.FindIndex(val => val.RewardType==rewardList[i].RewardType);
					if(index!=-1){
						GameDataRecord res=m_GetRewardData[index];
						res.RewardCount=res.RewardCount+rewardList[i].RewardCount;
					}else{
						m_GetRewardData.Add(rewardList[i]);
					}
				}
				
				m_WaveEndObj.Disp(m_battleData.WaveLinkInfo[m_NowWaveNum].RewardList,()=>{
					act();
				});
			}else{
				act();
			}
		}else{
			// Default branch for all other stage types: rewards come from WaveHitInfo and the list
			// is shown.
			if(m_battleData.WaveHitInfo[m_NowWaveNum].RewardList.Count!=0){
				
				List<GameDataRecord> rewardList=m_battleData.WaveHitInfo[m_NowWaveNum].RewardList;
				if(m_GetRewardData==null){
					m_GetRewardData=new List<GameDataRecord>();
				}
				
				for (int i = 0; i < rewardList.Count; i++) {
					int index=m_GetRewardData.FindIndex(val => val.RewardType==rewardList[i].RewardType);
					if(index!=-1){
						m_GetRewardData[index].RewardCount+=rewardList[i].RewardCount;
					}else{
						m_GetRewardData.Add(rewardList[i]);
					}
				}
				
				m_WaveEndObj.Disp(m_battleData.WaveHitInfo[m_NowWaveNum].RewardList,()=>{
					act();
				});
			}else{
				act();
			}
		}
	}
}
