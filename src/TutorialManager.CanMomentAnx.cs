/*
 * Waits one second, then shows a tutorial description whose completion callback records a tutorial
 * step and resumes the tutorial process.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
    public IEnumerator CanMomentAnx() {
        yield return new WaitForSeconds(1f);
        // The step is saved only after the description finishes, and the process runs only after
        // that save.
        ShowTutorialDescription(() => SetFirstProgress((TutorialStep)601001, () => TutorialProcessRun(), true));
    }
}
