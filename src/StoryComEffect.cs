/*
 * On Awake this registers itself as EffectManager.Instance.Target, and on destroy it clears that
 * only if it is still the target. Effect prefabs are instantiated once per unique name under this
 * transform. ShowEffect and ShowTitleEfect both go through Play, which records the playing effect
 * and the still flag and clears them when that effect reports completion. Every show and hide
 * request calls its callback, even for unknown names. OnDestroyEffect destroys the effects,
 * forgets the stills and releases every loaded sprite key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 演出
/// The effects of the story player: the effect commands of a scenario are loaded up front
/// (InitializeEffect: one StoryEffect prefab per entry, keyed by its "name", prefab from
/// "storage"), then effect_show / effect_hide / title_show play them by name. Stills (still_new)
/// are loaded as sprites. An effect that plays a still with its own background and characters
/// uses the background/character components below while it runs.
/// </summary>
public class StoryComEffect : StoryComBase
{
	/// <summary>
	/// {0} is "storage", or the name when "storage" is empty; name "rain" without storage loads
	/// "Prefabs/Story/Effect/rain".
	/// </summary>
	private const string EffectPathFormat = "Prefabs/Story/Effect/{0}";
	private const string TitleEffectName = "title";

	[SerializeField]
	private StoryComBack m_Background;
	[SerializeField]
	private StoryComChara m_Character;

	/// <summary>
	/// Keyed by "name"; the first entry for a name wins and later duplicates are skipped.
	/// </summary>
	private readonly Dictionary<string, StoryEffect> m_Effects = new Dictionary<string, StoryEffect>();
	private readonly Dictionary<string, Sprite> m_Stills = new Dictionary<string, Sprite>();
	/// <summary>
	/// Keys of loaded stills, released together in OnDestroyEffect.
	/// </summary>
	private readonly List<ulong> m_uKeyList = new List<ulong>();
	/// <summary>
	/// The effect started last. Taps are forwarded to it, and its completion clears the playing
	/// state only while it is still this one.
	/// </summary>
	private StoryEffect m_Playing;

	/// <summary>別の静止画演出を再生中か</summary>
	public bool anotherStillPlay { get; private set; }

	public StoryComBack background { get { return m_Background; } }

	public StoryComChara character { get { return m_Character; } }

	private void Awake()
	{
		// The instance that wakes last becomes the target.
		EffectManager.Instance.Target = this;
	}

	private void OnDestroy()
	{
		// Clears only its own registration, so a newer instance that took over stays registered.
		if (EffectManager.Instance.Target == this)
		{
			EffectManager.Instance.Target = null;
		}
	}

	/// <summary>
	/// シナリオ中の演出を読み込み、終わったら _callback。
	/// </summary>
	public void InitializeEffect(List<RequestParams> _effectList, Action _callback)
	{
		for (int i = 0; i < _effectList.Count; i++)
		{
			Dictionary<string, object> param = _effectList[i].Parameters;
			string name = Read(param, "name");
			// Empty or already loaded names are skipped, so a repeated call does not create
			// duplicate instances.
			if (string.IsNullOrEmpty(name) || m_Effects.ContainsKey(name))
			{
				continue;
			}
			string storage = Read(param, "storage");
			// Loading is synchronous, so _callback fires within this call. A missing prefab is
			// skipped, leaving the name unknown, and Play then just calls back.
			StoryEffect prefab = Resources.Load<StoryEffect>(string.Format(EffectPathFormat, string.IsNullOrEmpty(storage) ? name : storage));
			if (prefab != null)
			{
				StoryEffect effect = Instantiate(prefab);
				effect.transform.SetParent(transform, false);
				m_Effects.Add(name, effect);
			}
		}
		if (_callback != null)
		{
			_callback();
		}
	}

	/// <summary>
	/// still_new の静止画を読み込む。
	/// </summary>
	public IEnumerator LoadStill(Dictionary<string, object> _param)
	{
		string name = Read(_param, "name");
		string storage = Read(_param, "storage");
		// Nothing loads without "storage", or when a still with that name already exists.
		if (string.IsNullOrEmpty(storage) || m_Stills.ContainsKey(name))
		{
			yield break;
		}
		yield return StartCoroutine(SpriteLoader.LoadSpriteByRoute(storage, (ulong key, ResourceHandle handle, Sprite sprite) =>
		{
			m_uKeyList.Add(key);
			m_Stills[name] = sprite;
		}));
	}

	/// <summary>
	/// 演出表示。名前の演出が無ければそのまま _callback。
	/// </summary>
	public void ShowEffect(Dictionary<string, object> _param, Action _callback)
	{
		Play(Read(_param, "name"), _param, _callback);
	}

	public void HideEffect(Dictionary<string, object> _param, Action _callback)
	{
		StoryEffect effect;
		// An unknown name skips the hide but still calls back.
		if (m_Effects.TryGetValue(Read(_param, "name"), out effect))
		{
			effect.Hide();
			// The playing state is cleared only if the hidden effect is the one recorded as
			// playing.
			if (m_Playing == effect)
			{
				m_Playing = null;
				anotherStillPlay = false;
			}
		}
		if (_callback != null)
		{
			_callback();
		}
	}

	/// <summary>
	/// タイトル演出。"name" が無ければ title の演出を使う。
	/// </summary>
	public void ShowTitleEfect(Dictionary<string, object> _param, Action _callback)
	{
		string name = Read(_param, "name");
		Play(string.IsNullOrEmpty(name) ? TitleEffectName : name, _param, _callback);
	}

	private void Play(string _name, Dictionary<string, object> _param, Action _callback)
	{
		StoryEffect effect;
		if (_name == null || !m_Effects.TryGetValue(_name, out effect))
		{
			if (_callback != null)
			{
				_callback();
			}
			return;
		}
		m_Playing = effect;
		// Only the exact string "true" sets the flag; any other value, including "True", clears
		// it.
		anotherStillPlay = Read(_param, "still") == "true";
		effect.Show(Vector3.zero, () =>
		{
			// If a later Play replaced m_Playing, this completion leaves the newer effect's state
			// untouched.
			if (m_Playing == effect)
			{
				m_Playing = null;
				anotherStillPlay = false;
			}
			if (_callback != null)
			{
				_callback();
			}
		});
	}

	public void Pause()
	{
		// Pauses every loaded effect, not just the playing one; Resume mirrors this.
		foreach (StoryEffect effect in m_Effects.Values)
		{
			effect.Pause();
		}
	}

	public void Resume()
	{
		foreach (StoryEffect effect in m_Effects.Values)
		{
			effect.Resume();
		}
	}

	public override void OnTouchTextEnd()
	{
		base.OnTouchTextEnd();
		// Only the playing effect receives the tap.
		if (m_Playing != null)
		{
			m_Playing.OnTouchTextEnd();
		}
	}

	/// <summary>
	/// 演出と静止画を破棄する。
	/// </summary>
	public void OnDestroyEffect()
	{
		foreach (StoryEffect effect in m_Effects.Values)
		{
			// Skips effects that Unity has already destroyed.
			if (effect != null)
			{
				Destroy(effect.gameObject);
			}
		}
		m_Effects.Clear();
		m_Stills.Clear();
		for (int i = 0; i < m_uKeyList.Count; i++)
		{
			SpriteLoader.ReleaseResource(m_uKeyList[i]);
		}
		m_uKeyList.Clear();
		m_Playing = null;
		anotherStillPlay = false;
	}

	private static string Read(Dictionary<string, object> _param, string _key)
	{
		object value;
		return _param != null && _param.TryGetValue(_key, out value) && value != null ? value.ToString() : string.Empty;
	}
}
