/*
 * Plays one story-scene effect and ends it. Show moves and reactivates the object, then waits for
 * the end either by watching the Animator state (AnimFlow) or by waiting until every child
 * particle is dead (ParticleFlow). Meanwhile PlaySE plays sounds at the listed times. EffectEnd
 * stops those sounds, calls the end callback once, destroys any render object and deactivates the
 * object. ShowBlur first builds a render texture of a character and calls Show only from its
 * callback. Pause, Resume and speed-up set one speed on both the Animator and every particle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StoryEffect : MonoBehaviour
{
	// 演出の再生SEのIDリスト
	[SerializeField, Header ("--SE再生IDリスト")]
	uint[] m_SeID;

	// 演出のSEの再生タイミングのリスト
	[SerializeField, Header ("--SE再生時間リスト")]
	float[] m_SETime;

	/// <summary>
	/// When left null, the particles and blinks are collected from this object instead.
	/// </summary>
	[SerializeField, Header("--動作パーティクルの親")]
	GameObject m_ParticleRoot = null;

	[SerializeField, Header ("--ステートをまたぐ終了演出があるか")]
	bool m_EnactiveEffect;

	[SerializeField, Header ("--終了演出名")]
	string m_EnactiveAnimHash;

	[SerializeField, Header ("--明示的に消さないといけないかフラグ")]
	bool m_NotDisappear;

	int	HASH_HIDE = 0;
	static readonly string		ANIM_NEXT_BOOL_NAME = "next";
	static readonly float		SPEED_NORMAL_TIME = 1f;
	static readonly float		SPEED_UP_TIME = 3f;
	/// <summary>
	/// Seconds AutNext waits before it can advance the story by itself.
	/// </summary>
	const float					AUT_NEXT_TIME = 3f;

	List<ParticleSystem>		m_Particles;
	List<UtilImageBlink>		m_Blinks;

	Animator					m_Anim;
	bool		IsAnimation{ get { return null != m_Anim; } }

	int			m_NowSeCnt;
	System.Action		m_EndCallback;

	GameObject	m_RenderObj;

	void Awake()
	{
		// アクティブをfalseにしておく
		gameObject.SetActive(false);
		m_Anim = GetComponent<Animator>();
		GameObject iParticleObj = (null != m_ParticleRoot) ? m_ParticleRoot : gameObject;
		m_Particles = new List<ParticleSystem>(iParticleObj.GetComponentsInChildren<ParticleSystem>());
		// The root's own ParticleSystem is removed from the list, so only its children are checked
		// and sped up.
		ParticleSystem iParent = iParticleObj.GetComponent<ParticleSystem>();
		if (null != iParent)
		{
			m_Particles.Remove(iParent);
		}
		m_Blinks = new List<UtilImageBlink>(iParticleObj.GetComponentsInChildren<UtilImageBlink>());
	}

	// 演出をその場に表示
	public virtual void Show(Vector3 pos, System.Action _endcallback)
	{
		// パーティクルを確実に殺しておく
		gameObject.SetActive(false);

		m_EndCallback = _endcallback;

		// ポジション設定
		transform.localPosition = pos;

		// 表示
		gameObject.SetActive(true);

		// 再生開始
		if (IsAnimation)
		{
			// The Animator takes priority, so an object with both an Animator and particles ends
			// by animation state only.
			StartCoroutine(AnimFlow());
		}
		else if (0 < m_Particles.Count)
		{
			StartCoroutine(ParticleFlow());
		}

		// SE管理開始
		StartCoroutine(PlaySE());

		if(m_NotDisappear)
		{
			StartCoroutine(AutNext());
		}
		// Applied after the coroutines start, so speed-up mode takes effect from the first frame.
		ChangeSpeed(StoryScenario.IsSpeedUp?SPEED_UP_TIME:SPEED_NORMAL_TIME);
	}

	// 背景ぼかしして演出を表示
	public void ShowBlur(GameObject _chara, System.Action _endcallback)
	{
		System.Action<RenderTexture, GameObject, Vector2> iAct = delegate (RenderTexture _tex, GameObject _obj, Vector2 _rectsize)
			{
				m_RenderObj = _obj;

				RawImage[] iRawImgs = GetComponentsInChildren<RawImage>();
				for (int i = 0; i < iRawImgs.Length; ++i)
				{
					iRawImgs[i].texture = _tex;
					iRawImgs[i].rectTransform.sizeDelta = _rectsize;
				}

				Vector3 tmpPos = _chara.transform.localPosition;
				tmpPos.y = 0f;
				// m_EndCallback was stored before the render texture was requested, so Show keeps
				// the same callback.
				Show(tmpPos, m_EndCallback);
			};

		m_EndCallback = _endcallback;
		RenderTextureCreate.CreateRenderTexture(_chara, iAct, (GameObject _renderObj) =>
			{
				Vector3 iPos = _renderObj.transform.localPosition;
				iPos.x = 0f;
				_renderObj.transform.localPosition = iPos;
			});
	}

	// 途中で呼び出して演出を終わらせる場合用
	public void Hide()
	{
		// With an ending effect, setting "next" moves the Animator to that state, and AnimFlow
		// ends once it finishes.
		if (IsAnimation && m_EnactiveEffect)
		{
			m_Anim.SetBool (ANIM_NEXT_BOOL_NAME, true);
		}
		else
		{
			EffectEnd();
		}
	}

	IEnumerator AnimFlow()
	{
		yield return null;

		// アニメ状態の監視
		AnimatorStateInfo state_info;
		do {
			yield return null;
			state_info = m_Anim.GetCurrentAnimatorStateInfo (0);
			// Without an ending effect, the target is whatever state is current, so the first
			// state to reach normalizedTime 1 ends the effect.
			HASH_HIDE = m_EnactiveEffect ? Animator.StringToHash ("Base Layer." + m_EnactiveAnimHash) : state_info.fullPathHash;
		} while (!(state_info.fullPathHash == HASH_HIDE && state_info.normalizedTime >= 1f));

		EffectEnd();
	}

	IEnumerator ParticleFlow()
	{
		int iAliveCnt = 0;
		do
		{
			// The count is rebuilt each frame, and the loop stops after the first frame in which
			// no particle is alive.
			iAliveCnt = 0;
			this.ActionAllParticle((ParticleSystem _particle) =>
				{
					if (_particle.IsAlive())
					{
						++iAliveCnt;
					}
				});
			yield return null;
		} while(0 < iAliveCnt);
		EffectEnd();
	}

	IEnumerator PlaySE()
	{
		// m_NowSeCnt is a field so that GetWaitTime reads the same index, and m_SeID is read in
		// parallel with m_SETime.
		for (m_NowSeCnt = 0; m_SETime.Length > m_NowSeCnt; ++m_NowSeCnt)
		{
			// A zero gap plays the sound in the same frame as the previous one.
			if (!Mathf.Approximately (0f, GetWaitTime ()))
			{
				yield return new WaitForSeconds (GetWaitTime ());
			}
			SoundManager.PlaySE (m_SeID [m_NowSeCnt], false);
		}
	}

	public void OnTouchTextEnd()
	{
		// With no callback left, neither EffectEnd nor AutNext advances the story.
		m_EndCallback = null;
	}

	IEnumerator AutNext()
	{
		yield return new WaitForSeconds(AUT_NEXT_TIME);
		if(null != m_EndCallback)
		{
			if(StoryScenario.IsAut)
			{
				//AUTなら勝手に次へ
				m_EndCallback();
			}
		}
	}

	float GetWaitTime()
	{
		float iBefore = 0f;
		if (0 != m_NowSeCnt)
		{
			iBefore = m_SETime [m_NowSeCnt - 1];
		}
		// Times are absolute, so the wait is the gap to the previous time. For example, {0.5, 1.2,
		// 1.2} waits 0.5, then 0.7, then 0.
		return m_SETime [m_NowSeCnt] - iBefore;
	}

	void	ActionAllParticle(System.Action<ParticleSystem> _callback)
	{
		for (int i = 0; i < m_Particles.Count; ++i)
		{
			_callback(m_Particles [i]);
		}
	}

	void EffectEnd()
	{
		// 演出の再生が終わったので再生中のSEをストップさせる
		for(int i = 0; i < m_SeID.Length; ++i)
		{
			SoundManager.StopSEGroup(m_SeID[i], false);
		}

		if(null != m_EndCallback)
		{
			m_EndCallback();
			// Cleared after the call so that a later EffectEnd cannot advance twice.
			m_EndCallback = null;
		}
		if(null != m_RenderObj)
		{
			Destroy(m_RenderObj.gameObject);
			m_RenderObj = null;
		}
		gameObject.SetActive(false);
	}

	public void Pause()
	{
		// Speed 0 freezes the Animator and all particles in place.
		ChangeSpeed(0f);
		for (int i = 0; i < m_Blinks.Count; ++i)
		{
			m_Blinks [i].Pause ();
		}
	}

	public void Resume()
	{
		ChangeSpeed(StoryScenario.IsSpeedUp?SPEED_UP_TIME:SPEED_NORMAL_TIME);
		for (int i = 0; i < m_Blinks.Count; ++i)
		{
			m_Blinks [i].Resume ();
		}
	}

	void ChangeSpeed(float _PlaySpeed)
	{
		if (IsAnimation)
		{
			m_Anim.speed = _PlaySpeed;
		}
		ActionAllParticle((ParticleSystem _effect) =>
			{
				var main = _effect.main;
				// main is a module handle, so setting it changes the particle system itself.
				main.simulationSpeed = _PlaySpeed;
			});
	}
}
