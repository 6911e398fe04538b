using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Runs an action after a delay in seconds (GachaResultAnimation.Start queues its jingle steps at
/// 0.8, 1 and 1.2 s). The waits run as coroutines on one hidden object that survives scene loads.
/// </summary>
public class DelayedAction : MonoBehaviour
{
	private static DelayedAction s_Runner;

	public static void RunAfter(Action action, float delay)
	{
		if (s_Runner == null)
		{
			GameObject obj = new GameObject("DelayedAction");
			UnityEngine.Object.DontDestroyOnLoad(obj);
			s_Runner = obj.AddComponent<DelayedAction>();
		}
		s_Runner.StartCoroutine(s_Runner.Run(action, delay));
	}

	private IEnumerator Run(Action action, float delay)
	{
		yield return new WaitForSeconds(delay);
		if (action != null)
		{
			action();
		}
	}
}
