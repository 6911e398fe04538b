/*
 * Holds an inspector-edited timing schedule for a skill cut-in and hands out a filled-in copy.
 * GetSkillSetting copies the serialized struct and replaces any missing list, so callers can loop
 * over every array without null checks.
 */
using System;
using UnityEngine;

/// <summary>
/// スキルカットインのエフェクトに付ける演出の予定表: ダメージを出す時刻、画面・アイコンの揺れ、効果音、
/// キャラを下げる時刻と終わりの時刻(いずれもカットイン開始からの秒).
/// </summary>
public class CutInSkillSetting : MonoBehaviour
{
	public enum SeType
	{
		OneShot,
		Loop,
		Stop,
	}

	[Serializable]
	public struct sShakeSetting
	{
		public float startTime;
		public float endTime;
		public float m_Cycle;
		public float m_Magnitude;
	}

	[Serializable]
	public struct sSeSetting
	{
		public float startTime;
		public SeType seType;
		public uint seNo;
	}

	[Serializable]
	public struct sSkillSetting
	{
		public float[] damageHitTimes;
		public sShakeSetting[] screenShakes;
		public sShakeSetting[] iconShakes;
		public sSeSetting[] seList;
	}

	[SerializeField]
	private sSkillSetting m_SkillSetting;

	public float m_EndTime = 2f;

	public float HideCharaTime = 1.5f;

	/// <summary>予定表の写し(空の表は長さ0の配列にする).</summary>
	public sSkillSetting GetSkillSetting()
	{
		// Copying the struct copies only the array references, so any non-null array in the result
		// is the same array the component stores. A missing damageHitTimes becomes a single hit at
		// time 0, not an empty array.
		sSkillSetting setting = m_SkillSetting;
		setting.damageHitTimes = setting.damageHitTimes ?? new float[] { 0f };
		setting.screenShakes = setting.screenShakes ?? new sShakeSetting[0];
		setting.iconShakes = setting.iconShakes ?? new sShakeSetting[0];
		setting.seList = setting.seList ?? new sSeSetting[0];
		return setting;
	}
}
