/*
 * Coroutine that passes a button object to SetObjectTouch, waits three seconds, blocks its UI
 * raycasts, then sets tutorial progress with a callback.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using FirstProgress = TutorialManager.TutorialStep;

/// <summary>
/// チュートリアル管理
/// </summary>
public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
	IEnumerator TutorialProcess(GameObject buttonObject)
	{
		SetObjectTouch(buttonObject);
		yield return new WaitForSeconds(3);
		// Without its GraphicRaycaster, UI under this object stops receiving clicks.
		buttonObject.GetComponent<GraphicRaycaster>().enabled = false;
		SetFirstProgress((FirstProgress)601005, () => TutorialProcessRun(), true);
	}
}
