using UnityEngine;
using System.Collections;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager> {
    private IEnumerator DownloadRoutine() {
        // With no menu instance yet, open one and wait for its callback, so the lines below can
        // use DownloadMenuInstance.
        if (DownloadMenuInstance == null) {
            bool isOpened = false;
            OpenDownloadMenu(() => isOpened = true);
            yield return new WaitUntil(() => isOpened);
        }
        if (!IsDownloadMenuOpen) {
            UnitySceneManager.DestroyAllMenu();
            DownloadMenuInstance.Show();
            yield return ScreenManager.FadeIn((System.Action)null);
        }
        yield return new WaitUntil(() => IsDownloadMenuOpen);
        // Fade out only if the screen has not already finished fading out, so no second fade runs.
        if (ScreenManager.FadeState != ScreenManager.FadeState2.FinishFadeOut) {
            yield return ScreenManager.FadeOut((System.Action)null);
        }
        // Clear the menu and its reference before recording DLEnd progress and resuming the
        // tutorial.
        Destroy(DownloadMenuInstance.gameObject);
        DownloadMenuInstance = null;
        SetFirstProgress(TutorialStep.DLEnd, null, true);
        TutorialProcessRun();
    }
}
