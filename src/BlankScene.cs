/*
 * Hands a fixed name to a SceneLoader method and stores the caller's callback in one static field.
 * When this component's Start runs, it invokes whichever callback was stored last, then asks Unity
 * to unload unused assets and forces a garbage collection.
 */
using UnityEngine;
using System;


public class BlankScene : MonoBehaviour
{
	/// <summary>
	/// Every loader method writes this field, so a second call made before Start replaces the first
	/// callback, which then never runs.
	/// </summary>
	private static Action loadCall;
	/// <summary>
	/// Loads the scene.
	/// </summary>
	public static void LoadScene(Action callback)
	{
		loadCall = callback;

		SceneLoader.LoadSceneByName21("Blank");
	}

	/// <summary>
	/// personal_名前をとる前のLoad処理
	/// </summary>
	/// <param name="callback"></param>
	public static void PreloadPersonalName(Action callback)
	{
		loadCall = callback;
		SceneLoader.LoadSceneByName8("personal_name");
	}

	public static void PreloadOffFlag(Action callback)
	{
		loadCall = callback;
		SceneLoader.LoadSceneByName17("off");
	}

	public static void PreloadRetireMessage(Action callback)
	{
		loadCall = callback;

		SceneLoader.LoadSceneByName13("battle_retire_message_no_reward");
	}

	/// <summary>
	/// RaidBoss専用のLoad処理
	/// </summary>
	/// <param name="callback"></param>
	public static void PreloadRaidBossData(Action callback)
	{
		loadCall = callback;
		SceneLoader.LoadSceneByName3("raidBossData");
	}

	/// <summary>
	/// Skp専用のLoad処理
	/// </summary>
	/// <param name="callback"></param>
	public static void PreloadBottleIcons(Action callback)
	{
		loadCall = callback;

		SceneLoader.LoadSceneByName18("skp_icon_bottle_{0}");
	}

	public static void PreloadDeviceCode(Action callback)
	{
		loadCall = callback;
		SceneLoader.LoadSceneByName10("deviceCd");
	}

	void Start()
	{
		// The field stays null if no loader method was called.
		if (loadCall != null)
		{
			loadCall();
		}

		Resources.UnloadUnusedAssets();
		GC.Collect();
	}
}
