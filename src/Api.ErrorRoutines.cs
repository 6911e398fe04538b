/*
 * Error-path coroutines on Api: open the "market_url" value, show a one-button dialog that loads
 * the Title scene, or fade out and move to Boot.
 */
using System.Collections;
using UnityEngine;

public partial class Api : SingletonMonoBehaviour<Api>
{
    private IEnumerator OpenMarketUrlRoutine(SettingsReader args)
    {
        string url = args.ReadValue<string>("market_url");
        ApplicationHelper.OpenUrl(url);
        yield break;
    }

    private IEnumerator ErrorToTitleRoutine(object paramSource)
    {
        SettingsReader args = new SettingsReader(paramSource);
        string title = args.ReadValue<string>("title");
        string message = args.ReadValue<string>("message");
        // The dialog runs as its own coroutine, so this routine ends at once without waiting for
        // the press; the result index is ignored.
        StartCoroutine(BuildConfirmDialogRoutine(title, message, delegate (int result)
        {
            UnitySceneManager.LoadScene(SceneName.Title, null, true);
        }, "OK", string.Empty));
        yield break;
    }

    private IEnumerator FadeWaitAndBootRoutine()
    {
        // Fades out only when FadeState is not FadeIn; otherwise the Boot transition starts in the
        // same frame.
        if (ScreenManager.FadeState != ScreenManager.FadeState2.FadeIn)
        {
            yield return ScreenManager.FadeOutMedium(null);
        }
        UnitySceneManager.BeginTestIphone5Transition(SceneName.Boot, null, true);
    }
}
