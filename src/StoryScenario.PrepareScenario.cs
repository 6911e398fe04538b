/*
 * Loads everything a story scenario needs, one stage at a time, before playback. It sorts the
 * entries in m_scenario_list by Endpoint into per-kind lists, then initializes characters,
 * backgrounds, CGs, story voice, effects and items in that order. One local flag gates the stages:
 * each started stage clears it, and its completion callback sets it again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class StoryScenario : MonoBehaviour {
	private IEnumerator PrepareScenario()
	{
		// Starts true so that a skipped stage lets the next WaitUntil pass at once.
		bool flag = true;
		List<RequestParams> charaEntries = new List<RequestParams>();
		List<RequestParams> charaBackEntries = new List<RequestParams>();
		List<RequestParams> backEntries = new List<RequestParams>();
		List<RequestParams> itemEntries = new List<RequestParams>();
		List<RequestParams> cgEntries = new List<RequestParams>();
		List<RequestParams> effectEntries = new List<RequestParams>();
		for (int i = 0; i < this.m_scenario_list.Count; i++)
		{
			// Entries with any other endpoint are not used here.
			switch (this.m_scenario_list[i].Endpoint)
			{
			case "chara_new":
				charaEntries.Add(this.m_scenario_list[i]);
				break;
			case "emotion_show":
				charaBackEntries.Add(this.m_scenario_list[i]);
				break;
			case "bg_new":
				backEntries.Add(this.m_scenario_list[i]);
				break;
			case "item_new":
				itemEntries.Add(this.m_scenario_list[i]);
				break;
			case "still_new":
				cgEntries.Add(this.m_scenario_list[i]);
				break;
			case "effect_show":
				effectEntries.Add(this.m_scenario_list[i]);
				break;
			}
		}
		if (charaEntries.Count > 0)
		{
			flag = false;
			// emotion_show entries reach the character component only when at least one chara_new
			// entry exists.
			this.m_ComChara.Init(charaEntries, charaBackEntries, () => { flag = true; });
		}
		yield return new WaitUntil(() => flag);
		if (backEntries.Count > 0)
		{
			flag = false;
			this.m_ComBack.InitBG(backEntries, () => { flag = true; });
		}
		yield return new WaitUntil(() => flag);
		if (cgEntries.Count > 0)
		{
			flag = false;
			this.m_ComBack.InitCG(cgEntries, () => { flag = true; });
		}
		yield return new WaitUntil(() => flag);
		// The voice stage runs unconditionally, so the flag is cleared without a count check.
		flag = false;
		// Earlier story voice is removed before the voice set for this story type is installed.
		SoundManager.UninstallStoryVoice();
		switch (this.m_StoryType)
		{
		case StoryScene.StoryType.MAIN:
			SoundManager.InstallMainStoryVoice(this.m_ScenarioPathID, this.m_StoryID, this.m_scenario_Name, () => { flag = true; });
			break;
		case StoryScene.StoryType.EVENT:
			SoundManager.InstallEventStoryVoice(this.m_ScenarioPathID, this.m_StoryID, this.m_scenario_Name, () => { flag = true; });
			break;
		case StoryScene.StoryType.CARD:
			SoundManager.InstallCardStoryVoice(this.m_StoryID, this.m_scenario_Name, () => { flag = true; });
			break;
		case StoryScene.StoryType.AWAKENING:
		case StoryScene.StoryType.TUTORIAL:
		case StoryScene.StoryType.DEBUG:
			SoundManager.InstallStoryVoice(this.m_scenario_Name, () => { flag = true; });
			break;
		default:
			SoundManager.InstallStoryVoice("ElnotecAV_00", () => { flag = true; });
			break;
		}
		yield return new WaitUntil(() => flag);
		flag = false;
		// Runs even when effectEntries is empty.
		this.m_ComEffect.InitializeEffect(effectEntries, () => { flag = true; });
		yield return new WaitUntil(() => flag);
		if (itemEntries.Count > 0)
		{
			flag = false;
			this.m_ComItem.Init(itemEntries, () => { flag = true; });
		}
		// The coroutine ends only after item setup, when there is any, has called back.
		yield return new WaitUntil(() => flag);
	}
}
