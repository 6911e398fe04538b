/*
 * Loads story characters and emotion sprites, then runs story commands against them by matching
 * each command's "name" parameter to a character's name. LoadChara loads characters one at a time,
 * then the emotion sprites, and only then calls the caller's callback; Init and the preload
 * methods all start that same coroutine. m_CharaList holds the characters in draw order, and its
 * list index doubles as each character's depth. SetSpeakChara fills m_SpeakChara, which
 * StartLipSync uses to start lip sync on the speakers and move them up the draw order.
 * GetSpeakCVName reads that same speaker list against the names stored by VoiceLoad.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StoryComChara : StoryComBase
{
	public enum EmotionKind
	{
		swet,
		exclam,
		attack,
		anger,
		good,
		laugh,
		disc,
		note,
		silence
	}

	/// <summary>
	/// Kept sorted by depth after each DispOrderChara call; a character's index is its depth.
	/// </summary>
	private List<StoryChara> m_CharaList = new List<StoryChara>();

	/// <summary>
	/// One sprite per emotion kind, filled by LoadChara.
	/// </summary>
	private Dictionary<EmotionKind, Sprite> m_EmotionDic;

	/// <summary>
	/// Characters currently speaking; SetSpeakChara replaces it and StartLipSync reads it.
	/// </summary>
	private List<StoryChara> m_SpeakChara = new List<StoryChara>();

	/// <summary>
	/// Both collections are replaced first, so characters from an earlier Init are no longer
	/// tracked here; the callback runs once every load has finished.
	/// </summary>
	public void Init(List<RequestParams> _charalist, List<RequestParams> _emotionlist, Action _callback)
	{
		m_CharaList = new List<StoryChara>();
		m_EmotionDic = new Dictionary<EmotionKind, Sprite>();
		StartCoroutine(LoadChara(_charalist, _emotionlist, _callback));
	}

	/// <summary>
	/// The shared isReady flag makes each load wait for its callback before the next begins. A null
	/// character is skipped but still lets the loop continue. Depth is the count before adding, so
	/// the third loaded character gets depth 2.
	/// </summary>
	private IEnumerator LoadChara(List<RequestParams> _charalist, List<RequestParams> _emotionlist, Action _callback)
	{
		bool isReady = false;
		foreach (RequestParams item in _charalist)
		{
			isReady = false;
			StoryChara.Create(item, base.transform, delegate(StoryChara _chara)
			{
				if (_chara != null)
				{
					_chara.SetDepth(m_CharaList.Count);
					m_CharaList.Add(_chara);
				}
				isReady = true;
			});
			yield return new WaitUntil(() => isReady);
		}
		foreach (RequestParams _emotion in _emotionlist)
		{
			isReady = false;
			EmotionKind emotionType = (EmotionKind)ParamReader.GetValue<int>(_emotion.Parameters, "name", 0);
			// Kinds that are already loaded, including repeats in the list, are skipped without
			// waiting.
			if (!m_EmotionDic.ContainsKey(emotionType))
			{
				// The enum's integer value is used as the sprite handle.
				StartCoroutine(SpriteLoader.LoadSpriteByHandle((uint)emotionType, delegate(ulong h, ResourceHandle k, Sprite i)
				{
					m_EmotionDic.Add(emotionType, i);
					isReady = true;
				}));
				yield return new WaitUntil(() => isReady);
			}
		}
		if (_callback != null)
		{
			_callback();
		}
	}

	/// <summary>
	/// Only the first character with a matching name is shown and moved up the draw order. If no
	/// name matches, the callback runs here so the caller is not left waiting.
	/// </summary>
	public void Show(Dictionary<string, object> _param, Action _callback)
	{
		string value = _param["name"].ToString();
		bool flag = false;
		for (int i = 0; i < m_CharaList.Count; i++)
		{
			if (m_CharaList[i].Chara_Name() == value)
			{
				m_CharaList[i].Show(_param, _callback);
				DispOrderChara(m_CharaList[i]);
				flag = true;
				break;
			}
		}
		if (!flag)
		{
			_callback();
		}
	}

	/// <summary>
	/// Unlike Show, every character with a matching name is hidden, and each one is given the
	/// callback.
	/// </summary>
	public void Hide(Dictionary<string, object> _param, Action _callback)
	{
		bool flag = false;
		string value = _param["name"].ToString();
		for (int i = 0; i < m_CharaList.Count; i++)
		{
			if (m_CharaList[i].Chara_Name() == value)
			{
				m_CharaList[i].Hide(_param, _callback);
				flag = true;
			}
		}
		if (!flag)
		{
			_callback();
		}
	}

	public void ChangeForm(Dictionary<string, object> _param)
	{
		string value = _param["name"].ToString();
		for (int i = 0; i < m_CharaList.Count; i++)
		{
			if (m_CharaList[i].Chara_Name() == value)
			{
				m_CharaList[i].SetForm(ParamReader.GetValue<int>(_param, "form", 0), false);
			}
		}
	}

	public void ChangeFece(Dictionary<string, object> _param)
	{
		string value = _param["name"].ToString();
		for (int i = 0; i < m_CharaList.Count; i++)
		{
			if (m_CharaList[i].Chara_Name() == value)
			{
				m_CharaList[i].SetFace(ParamReader.GetValue<int>(_param, "face", 0));
			}
		}
	}

	public void EmotionShow(Dictionary<string, object> _param)
	{
	}

	public void EmotionHide()
	{
		for (int i = 0; i < m_CharaList.Count; i++)
		{
			m_CharaList[i].EmotionHide();
		}
	}

	public bool SetSpeakChara(string _name)
	{
		if (m_CharaList == null)
		{
			return false;
		}
		// A non-empty name keeps the old speakers for comparison. The list is still replaced by
		// the new match.
		if (string.IsNullOrEmpty(_name))
		{
			m_SpeakChara.Clear();
		}
		bool result = false;
		// A name such as "A/B" selects both A and B as speakers.
		string[] array = _name.Split('/');
		List<StoryChara> list = new List<StoryChara>();
		for (int i = 0; i < m_CharaList.Count; i++)
		{
			for (int j = 0; j < array.Length; j++)
			{
				if (m_CharaList[i].Chara_Name() == array[j])
				{
					list.Add(m_CharaList[i]);
					// The result is true only if a matched character was not already speaking.
					// With old speakers {A}, "A/B" returns true but "A" returns false.
					if (!m_SpeakChara.Contains(m_CharaList[i]))
					{
						result = true;
					}
				}
			}
		}
		m_SpeakChara = list;
		return result;
	}

	public bool StartLipSync()
	{
		bool result = false;
		for (int i = 0; i < m_CharaList.Count; i++)
		{
			if (m_SpeakChara.Contains(m_CharaList[i]))
			{
				// The return value is whatever the last speaker in list order returned.
				result = m_CharaList[i].StartLipSync();
			}
			else
			{
				m_CharaList[i].StopSpeak();
			}
		}
		// Moves the speakers to the highest depths.
		DispOrderChara(m_SpeakChara.ToArray());
		return result;
	}

	public void StopLipSync()
	{
		for (int i = 0; i < m_CharaList.Count; i++)
		{
			m_CharaList[i].StopLipSync();
		}
	}

	/// <summary>
	/// Sorts by depth, moves the given characters to the end in argument order, then renumbers
	/// depths from 0. For example, with A=0, B=1 and C=2, showing B gives A=0, C=1 and B=2.
	/// </summary>
	private void DispOrderChara(params StoryChara[] _charaList)
	{
		if (_charaList == null || _charaList.Length <= 0)
		{
			return;
		}
		m_CharaList.Sort((StoryChara a, StoryChara b) => a.GetDepth() - b.GetDepth());
		List<StoryChara> list = new List<StoryChara>(m_CharaList);
		for (int i = 0; i < _charaList.Length; i++)
		{
			m_CharaList.Remove(_charaList[i]);
			m_CharaList.Add(_charaList[i]);
		}
		for (int j = 0; j < list.Count; j++)
		{
			m_CharaList[j].SetDepth(j);
		}
	}

	/// <summary>
	/// The value "All" shakes every character; otherwise a slash-separated list of names selects
	/// the characters.
	/// </summary>
	public void Shake(string _charas, float _x, float _y, float _time)
	{
		if (_charas == "All")
		{
			for (int i = 0; i < m_CharaList.Count; i++)
			{
				m_CharaList[i].Shake(_x, _y, _time);
			}
			return;
		}
		string[] array = _charas.Split('/');
		for (int j = 0; j < m_CharaList.Count; j++)
		{
			if (Array.IndexOf(array, m_CharaList[j].Chara_Name()) != -1)
			{
				m_CharaList[j].Shake(_x, _y, _time);
			}
		}
	}

	public override void OnTouchTextEnd()
	{
		base.OnTouchTextEnd();
		for (int i = 0; i < m_CharaList.Count; i++)
		{
			m_CharaList[i].OnTouchTextEnd();
		}
	}

	public void OnTouchMenu()
	{
		// Runs the base text-end handling before each character's menu handling.
		base.OnTouchTextEnd();
		if (m_CharaList == null)
		{
			return;
		}
		for (int i = 0; i < m_CharaList.Count; i++)
		{
			m_CharaList[i].OnTouchMenu();
		}
	}

	public void OnDestroyChara()
	{
		// Destroys every character's GameObject, then clears the list so no destroyed entries
		// remain.
		for (int i = 0; i < m_CharaList.Count; i++)
		{
			UnityEngine.Object.Destroy(m_CharaList[i].gameObject);
		}
		m_CharaList.Clear();
	}

	public GameObject GetChara(string _charaName)
	{
		GameObject result = null;
		for (int i = 0; i < m_CharaList.Count; i++)
		{
			if (m_CharaList[i].Chara_Name() == _charaName)
			{
				result = m_CharaList[i].gameObject;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Maps a character name to its voice actor name; a later VoiceLoad for the same name
	/// overwrites the earlier one.
	/// </summary>
	private Dictionary<string, string> m_VoiceCV = new Dictionary<string, string>();

	/// <summary>
	/// chara_new の先読み：キャラを1体読み込む。読み込みを始めたら true。
	/// </summary>
	public bool chara_new(Dictionary<string, object> _param)
	{
		if (m_EmotionDic == null)
		{
			m_EmotionDic = new Dictionary<EmotionKind, Sprite>();
		}
		// Runs the same sequential loader with a one-item list and no callback.
		StartCoroutine(LoadChara(new List<RequestParams> { new RequestParams("chara_new", _param) }, new List<RequestParams>(), null));
		return true;
	}

	/// <summary>
	/// chara_form の先読み：ポーズは立ち絵と一緒に読み込まれるので、追加の読み込みはない。
	/// </summary>
	public bool chara_form(Dictionary<string, object> _param)
	{
		return false;
	}

	/// <summary>
	/// chara_face の先読み：表情は立ち絵と一緒に読み込まれるので、追加の読み込みはない。
	/// </summary>
	public bool chara_face(Dictionary<string, object> _param)
	{
		return false;
	}

	/// <summary>
	/// emotion_show の先読み：感情アイコンを読み込む。読み込みを始めたら true。
	/// </summary>
	public bool emotion_load(Dictionary<string, object> _param)
	{
		if (m_EmotionDic == null)
		{
			m_EmotionDic = new Dictionary<EmotionKind, Sprite>();
		}
		EmotionKind kind = (EmotionKind)ParamReader.GetValue<int>(_param, "name", 0);
		if (m_EmotionDic.ContainsKey(kind))
		{
			return false;
		}
		// Passes no characters, so only this emotion sprite is loaded.
		StartCoroutine(LoadChara(new List<RequestParams>(), new List<RequestParams> { new RequestParams("emotion_show", _param) }, null));
		return true;
	}

	/// <summary>
	/// voice の先読み：キャラ名（chara）ごとの声優名（cv）を覚える。
	/// </summary>
	public void VoiceLoad(Dictionary<string, object> _param)
	{
		string chara = ParamReader.GetValue<string>(_param, "chara", string.Empty);
		string cv = ParamReader.GetValue<string>(_param, "cv", string.Empty);
		if (!string.IsNullOrEmpty(chara) && !string.IsNullOrEmpty(cv))
		{
			m_VoiceCV[chara] = cv;
		}
	}

	/// <summary>
	/// 話しているキャラの声優名。話し手がいないか声優名が無ければ空。
	/// </summary>
	public string GetSpeakCVName()
	{
		for (int i = 0; i < m_SpeakChara.Count; i++)
		{
			string cv;
			// The first speaker, in m_SpeakChara order, that has a stored entry decides the
			// result.
			if (m_SpeakChara[i] != null && m_VoiceCV.TryGetValue(m_SpeakChara[i].Chara_Name(), out cv))
			{
				return cv;
			}
		}
		return string.Empty;
	}
}
