/*
 * Runs an endless coroutine that regenerates BP and SP toward their maxima every 0.1 seconds and
 * writes the countdown to the next point into two text fields. For each resource it adds the whole
 * recharge periods elapsed since its last tick plus the seconds carried in UserSession. It grants
 * those points, capped at the maximum, and stores the leftover remainder for the next pass. At or
 * above the maximum, the timer and carried seconds reset to zero.
 */
using UnityEngine;
using System;
using System.Collections;

public partial class CommonUI : CommonBehaviour<CommonUI> {

	private IEnumerator Coroutine_SetBP_Text() {
		DateTime lastBpTick = System.DateTime.Now;
		DateTime lastSpTick = System.DateTime.Now;

		while (true) {
			if (UserSession.BP < UserSession.BPMax) {
				BpRecoveryTime = System.DateTime.Now - lastBpTick;
				// Adds the seconds carried over from earlier ticks, so partial progress survives a
				// grant. Example: with recharge 300, carried 100 and 450 elapsed, the total is
				// 550, which grants 1 point and carries 250.
				BpRecoveryTime += TimeSpan.FromSeconds(UserSession.BPTimeSecond);

				if (BpRecoveryTime.TotalSeconds >= UserSession.BPRechargeTime) {
					int changeBp = (int)BpRecoveryTime.TotalSeconds / UserSession.BPRechargeTime;

					// Clamps the grant so BP never exceeds BPMax.
					if (UserSession.BP + changeBp > UserSession.BPMax) {
						changeBp = UserSession.BPMax - UserSession.BP;
					}

					UserSession.BP += changeBp;

					AddBP(changeBp, 0.5f);

					lastBpTick = System.DateTime.Now;

					UserSession.BPTimeSecond = (int)BpRecoveryTime.TotalSeconds % UserSession.BPRechargeTime;
					BpRecoveryTime = TimeSpan.FromSeconds(UserSession.BPTimeSecond);
				}
				m_BPTimeText.text = FormatTimespan(TimeSpan.FromSeconds(UserSession.BPRechargeTime) - BpRecoveryTime);
			}

			// Checked after the recharge block, so a grant that reaches the maximum resets the
			// timer in the same pass.
			if (UserSession.BP >= UserSession.BPMax) {
				BpRecoveryTime = TimeSpan.FromSeconds(0);
				lastBpTick = System.DateTime.Now;
				UserSession.BPTimeSecond = 0;
				m_BPTimeText.text = FormatTimespan(TimeSpan.FromSeconds(0));
			}

			// Mirrors the BP logic, but calls SetSP with the new total instead of AddBP with the
			// change.
			if (UserSession.SP < UserSession.SPMax) {
				SpRecoveryTime = System.DateTime.Now - lastSpTick;
				SpRecoveryTime += TimeSpan.FromSeconds(UserSession.SPTimeSecond);

				if (SpRecoveryTime.TotalSeconds >= UserSession.SPRechargeTime) {
					int changeSp = (int)SpRecoveryTime.TotalSeconds / UserSession.SPRechargeTime;

					if (UserSession.SP + changeSp > UserSession.SPMax) {
						changeSp = UserSession.SPMax - UserSession.SP;
					}

					UserSession.SP += changeSp;
					SetSP(UserSession.SP);
					lastSpTick = System.DateTime.Now;

					UserSession.SPTimeSecond = (int)SpRecoveryTime.TotalSeconds % UserSession.SPRechargeTime;
					SpRecoveryTime = TimeSpan.FromSeconds(UserSession.SPTimeSecond);
				}

				m_SPTimeText.text = FormatTimespan(TimeSpan.FromSeconds(UserSession.SPRechargeTime) - SpRecoveryTime);
			}

			if (UserSession.SP >= UserSession.SPMax) {
				SpRecoveryTime = TimeSpan.FromSeconds(0);
				lastSpTick = System.DateTime.Now;
				UserSession.SPTimeSecond = 0;
				m_SPTimeText.text = FormatTimespan(TimeSpan.FromSeconds(0));
			}

			yield return new UnityEngine.WaitForSeconds(0.1f);
		}
	}
}
