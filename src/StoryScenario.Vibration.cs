/*
 * Coroutine that vibrates the device every half second of game-clock time until endTime passes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public partial class StoryScenario : MonoBehaviour
{
	IEnumerator  VibrationRoutine ( float endTime ){
		float elapsed = 0f;
		float nextVibrateTime = 0f;
		while ( elapsed < endTime ){
			elapsed += GameClock.DeltaTime;
			// First pulse comes once elapsed exceeds zero.
			if ( elapsed > nextVibrateTime ){ Handheld.Vibrate (); nextVibrateTime = elapsed + 0.5f; }
			yield return null;
		}
	}

}
