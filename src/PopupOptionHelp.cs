using Elnotec;
using UnityEngine;

/// <summary>
/// Popup that shows the help page in a built-in webview sized between two marker transforms.
/// </summary>
public class PopupOptionHelp : PopupBase
{
	/// <summary>
	/// Its local position is passed as one corner of the webview area in Open.
	/// </summary>
	[Header("--TopLeft")]
	[SerializeField]
	private RectTransform m_rctTopLeft;

	[Header("--RightBottom")]
	[SerializeField]
	private RectTransform m_rctRightBottom;

	private const string TitleKey = "option_help_title";

	private const string HelpPath = "/webview/help/";

	/// <summary>
	/// Picks a help host per server environment; any environment not listed returns an empty
	/// string, which Open treats as a reason to close.
	/// </summary>
	public string GetHelpDomain()
	{
		string result = string.Empty;
		switch (UserSession.CurrentEnvironment)
		{
		case ServerEnvironment.Develop:
			result = "https://dev-cdn.help-portal.example";
			break;
		case ServerEnvironment.Dev_Stg:
			result = "https://dev2-cdn.help-portal.example";
			break;
		case ServerEnvironment.Staging:
			result = "https://stg-cdn.help-portal.example";
			break;
		case ServerEnvironment.Release:
			result = "https://cdn.help-portal.example";
			break;
		case ServerEnvironment.InReview:
			result = "https://review-cdn.help-portal.example";
			break;
		}
		return result;
	}

	/// <summary>
	/// Also given to the base Open as the close callback, so the webview is removed whenever the
	/// popup closes.
	/// </summary>
	public void OnClose()
	{
		Close();
		SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
	}

	public void Open()
	{
		// The popup opens before the domain check, so an unlisted environment briefly opens it and
		// then closes it.
		Open(TextLocalizer.GetText(TitleKey, string.Empty), OnClose);
		string helpDomain = GetHelpDomain();
		if (string.IsNullOrEmpty(helpDomain))
		{
			OnClose();
			return;
		}
		SingletonMonoBehaviour<WebviewManager>.Instance.CreateBuiltIn(m_rctTopLeft.localPosition, m_rctRightBottom.localPosition, TextLocalizer.GetText(TitleKey, string.Empty), null, null);
		// HelpPath is appended to the host, so the Release case loads the Release host followed by
		// /webview/help/.
		SingletonMonoBehaviour<WebviewManager>.Instance.DirectLoadUrl(helpDomain + HelpPath, null);
	}
}
