using System.Collections;
using UnityEngine;

/// <summary>
/// 演出で使う Transform と CanvasGroup の短い書き方.
/// </summary>
public static class UiExtensions
{
	/// <summary>localScale を (x, y, z) にする.</summary>
	public static void ChangeLocalS(this Transform transform, float x, float y, float z)
	{
		transform.localScale = new Vector3(x, y, z);
	}

	/// <summary>localPosition を (x, y, z) にする.</summary>
	public static void ChangeLocalP(this Transform transform, float x, float y, float z)
	{
		transform.localPosition = new Vector3(x, y, z);
	}

	/// <summary>alpha を from から to へ time 秒で変えるコルーチン.</summary>
	public static IEnumerator DoAlphaAnimation(this CanvasGroup group, float from, float to, float time)
	{
		return UtilBattle.ChangeValue(from, to, time, (float value) => group.alpha = value);
	}
}
