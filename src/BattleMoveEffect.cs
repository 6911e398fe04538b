/*
 * Shakes this transform's local position around the point where it stood when the shake began, for
 * damage hits or skill effects. Both entry points go through StartShake, which keeps only one
 * Shake coroutine running and records the base position that the coroutine returns to.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// バトル画面の揺れ: 被ダメージやスキル演出で、このオブジェクトを元の位置のまわりで揺らす.
/// </summary>
public class BattleMoveEffect : MonoBehaviour
{
	private const float DAMAGE_MAGNITUDE = 10f;

	private const float DAMAGE_CYCLE = 0.05f;

	/// <summary>
	/// These values persist across ShakeForEffect calls until InitEffectShake changes them; damage
	/// shakes ignore them.
	/// </summary>
	private float m_Cycle = DAMAGE_CYCLE;

	private float m_Magnitude = DAMAGE_MAGNITUDE;

	private Coroutine m_Shake;

	private Vector3 m_BasePos;

	/// <summary>次の ShakeForEffect の揺れ方: cycle 秒ごとに magnitude の幅で揺らす.</summary>
	public void InitEffectShake(float cycle, float magnitude)
	{
		m_Cycle = cycle;
		m_Magnitude = magnitude;
	}

	/// <summary>スキル演出の揺れ(InitEffectShake の設定で time 秒).</summary>
	public void ShakeForEffect(float time)
	{
		StartShake(time, m_Cycle, m_Magnitude);
	}

	/// <summary>被ダメージの揺れ(time 秒).</summary>
	public void shakeForDamage(float time)
	{
		StartShake(time, DAMAGE_CYCLE, DAMAGE_MAGNITUDE);
	}

	private void StartShake(float time, float cycle, float magnitude)
	{
		// Putting the object back before capturing the base keeps an interrupted shake's offset
		// from becoming the new rest position.
		if (m_Shake != null)
		{
			StopCoroutine(m_Shake);
			transform.localPosition = m_BasePos;
		}
		m_BasePos = transform.localPosition;
		// A cycle of zero or less is raised to 0.01 seconds before the coroutine starts.
		m_Shake = StartCoroutine(Shake(time, Mathf.Max(cycle, 0.01f), magnitude));
	}

	private IEnumerator Shake(float time, float cycle, float magnitude)
	{
		float elapsed = 0f;
		float next = 0f;
		// A time of 0 or less skips the loop and only restores the base position.
		while (elapsed < time)
		{
			if (elapsed >= next)
			{
				// 時間がたつほど揺れを小さくする.
				float power = magnitude * (1f - elapsed / time);
				// For example, magnitude 10 and time 0.5 give power 5 at elapsed 0.25, so x and y
				// each move within ±5 while z stays at the base.
				transform.localPosition = m_BasePos + new Vector3(UnityEngine.Random.Range(-power, power), UnityEngine.Random.Range(-power, power), 0f);
				// next advances by one cycle per move, so after a long frame it lags behind and
				// the object moves on consecutive frames until it catches up.
				next += cycle;
			}
			yield return null;
			elapsed += BattleManager.masterDeltaTime;
		}
		transform.localPosition = m_BasePos;
		m_Shake = null;
	}
}
