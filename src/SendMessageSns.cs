using UnityEngine;

/// <summary>
/// Hands a message to the SNS app on the device through the native plug-in. Each call answers
/// whether the app took the message; false means it is not installed.
/// </summary>
public static class SendMessageSns
{
	private const string PLUGIN_CLASS = "jp.clinks.lib.sns.SnsManager";

	public static bool SendTwitter(string text)
	{
		return Send("sendTwitter", text);
	}

	public static bool SendLine(string text)
	{
		return Send("sendLine", text);
	}

	private static bool Send(string method, string text)
	{
		AndroidJavaClass sns = new AndroidJavaClass(PLUGIN_CLASS);
		return sns.CallStatic<bool>(method, text);
	}
}
