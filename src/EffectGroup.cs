/*
 * Plays, loops and stops every particle system under this object as one effect. Play turns the
 * object on and restarts each system, and Update keeps restarting finished systems while the loop
 * flag is set. Stop clears that flag before stopping the systems.
 */
using System;
using UnityEngine;

/// <summary>
/// 子のパーティクルエフェクトをまとめて再生する. SetSize で全体の大きさを変える.
/// </summary>
public class EffectGroup : MonoBehaviour
{
	private float m_Size = 1f;

	public float Size { get { return m_Size; } }

	public void SetSize(float size)
	{
		m_Size = size;
		transform.localScale = new Vector3(size, size, size);
	}

	private bool m_Loop;

	/// <summary>子のエフェクトを頭から再生する. loop なら止めるまで繰り返す.</summary>
	public void Play(bool loop)
	{
		m_Loop = loop;
		gameObject.SetActive(true);
		ParticleSystem[] particles = GetComponentsInChildren<ParticleSystem>(true);
		for (int i = 0; i < particles.Length; i++)
		{
			// Stopping first makes Play restart each system from its beginning.
			particles[i].Stop();
			particles[i].Play();
		}
	}

	void Update()
	{
		if (!m_Loop)
		{
			return;
		}
		ParticleSystem[] particles = GetComponentsInChildren<ParticleSystem>(true);
		for (int i = 0; i < particles.Length; i++)
		{
			if (!particles[i].IsAlive())
			{
				particles[i].Play();
			}
		}
	}

	public void Stop()
	{
		m_Loop = false;
		ParticleSystem[] particles = GetComponentsInChildren<ParticleSystem>(true);
		for (int i = 0; i < particles.Length; i++)
		{
			particles[i].Stop();
		}
	}
}
