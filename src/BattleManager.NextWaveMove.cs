/*
 * Ends a wave: optionally plays the enemy UI out then in, adds the wave's rewards to a running
 * tally, and calls the action after the wave-end panel closes, or at once when there are no
 * rewards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
	public IEnumerator NextWaveMove(System.Action action)
	{
		//エフェクト
		if( m_battleData.GetWaves()[m_NowWaveNum].GetBattleEffect() != EO_BATTLE_EFFECT.NONE )
		{
			yield return StartCoroutine( NextMoveUIOutEnemy() );
			yield return StartCoroutine( NextMoveUIInEnemy() );
		}

		if(m_battleData.GetWaves()[m_NowWaveNum].GetRewardList().Count != 0 )
		{
			List<GameDataRecord> rewards = m_battleData.GetWaves()[m_NowWaveNum].GetRewardList();
			if( m_GetRewardData == null )
			{
				m_GetRewardData = new List<GameDataRecord>();
			}
			for( int i = 0; i < rewards.Count; i++ )
			{
				GameDataRecord reward = rewards[i];
				// Entries match on type and type value; counts 3 and 2 for one match give 5.
				int index = m_GetRewardData.FindIndex( x => x.RewardType == reward.RewardType && x.RewardTypeValue == reward.RewardTypeValue );
				if( index != -1 )
				{
					GameDataRecord data = m_GetRewardData[index];
					data.RewardCount = data.RewardCount + reward.RewardCount;
				}else
				{
					m_GetRewardData.Add( reward );
				}
			}
			// Shows only this wave's rewards, not the tally.
			m_WaveEndObj.Disp( m_battleData.GetWaves()[m_NowWaveNum].GetRewardList(), () =>
			{
				m_WaveEndObj.Hide();
				action();
			});
		}else
		{
			action();
		}
	}
}
