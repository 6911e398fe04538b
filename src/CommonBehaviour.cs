using System;
using UnityEngine;

/// <summary>
/// Base of the scene-wide managers (UnitySceneManager, ScreenManager, CommonUI, PopupManager ...):
/// one live instance per type T, reached through the static Access calls. Access(action) runs the
/// action on the live instance and does nothing while none exists, so callers never test for null.
/// </summary>
public class CommonBehaviour<T> : MonoBehaviour where T : CommonBehaviour<T>
{
	private static T s_Instance;

	/// <summary>
	/// The live instance, or null when none is in the scene. A destroyed instance counts as none.
	/// </summary>
	public static T Access()
	{
		if (s_Instance == null)
		{
			s_Instance = (T)UnityEngine.Object.FindObjectOfType(typeof(T));
		}
		return s_Instance;
	}

	/// <summary>
	/// Runs action on the live instance; skipped when there is none.
	/// </summary>
	public static void Access(Action<T> action)
	{
		T instance = Access();
		if (instance != null && action != null)
		{
			action(instance);
		}
	}

	/// <summary>The live instance, or null when none is in the scene.</summary>
	protected static T Instance
	{
		get { return Access(); }
	}

	public static bool IsHaveInstance()
	{
		return Access() != null;
	}

	protected virtual void Awake()
	{
		if (s_Instance == null)
		{
			s_Instance = (T)this;
		}
	}

	protected virtual void OnDestroy()
	{
		if (s_Instance == this)
		{
			s_Instance = null;
		}
	}
}
