/*
 * Shows an SNS sharing popup. Open requests "sns/top", and its response makes CreateOpen build a
 * ShareRewardInfo, map button indices to handlers and add either the no-reward message or the
 * reward contents. Pressing Twitter or Line formats that network's share text with the session
 * value and sends it, opening a store page when a device send fails. A successful share while the
 * status is Yet requests "sns/receiveReward", then closes, runs the caller's callback and queues
 * the received popup; any other outcome just closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupOptionSns : PopupBase
{
	private const string popupTitle = "option_sns_popuptitle";
	private const string contentsNoRewardText = "option_sns_noreward";

	[Header("--メッセージ")]
	[SerializeField]
	private OptionSnsContents m_Contents;

	[Header("--メッセージ(報酬無し)")]
	[SerializeField]
	private GameObject m_ContentsNoReward;

	[Header("--外部テキスト")]
	[SerializeField]
	private Text[] m_Texts;

	/// <summary>
	/// These arrays are indexed by the SnsTarget value, so entry 0 belongs to Twitter and entry 1
	/// to Line; their order must match the enum.
	/// </summary>
	private static readonly string[] ExtetnalIds = new string[2] { "option_sns_twitter", "option_sns_line" };

	private static readonly string[] LinkUrlIdentify = new string[2] { "option_sns_url_ios_twitter", "option_sns_url_ios_line" };

	private static readonly string[] LinkUrlAndroid = new string[2] { "option_sns_url_android_twitter", "option_sns_url_android_line" };

	private enum SnsTarget
	{
		Twitter,
		Line
	}

	/// <summary>
	/// OnButtonPressed casts the popup's button index straight to this enum, so the order of values
	/// must match the button indices.
	/// </summary>
	private enum PopupButton
	{
		Close,
		Twitter,
		Line,
		OK
	}

	private ShareRewardInfo data;

	private Action closeCallback;

	private Dictionary<PopupButton, Action> buttonCallbackDic = new Dictionary<PopupButton, Action>();

	private void OnLineAction()
	{
		SendMessage(SnsTarget.Line);
	}

	protected override void OnButtonPressed(int idx)
	{
		SoundManager.PlaySE(2u, false);
		// Handlers are registered only in CreateOpen, so every index pressed must map to a key
		// added there.
		buttonCallbackDic[(PopupButton)idx]();
	}

	public void Open(Action callback)
	{
		closeCallback = callback;
		// m_Texts must hold at least as many labels as ExtetnalIds, two, or this loop goes out of
		// range.
		for (int i = 0; i < ExtetnalIds.Length; i++)
		{
			m_Texts[i].text = TextLocalizer.GetText(ExtetnalIds[i], string.Empty);
		}
		Hashtable hashtable = new Hashtable();
		hashtable["usrId"] = UserSession.CurrentSession;
		Api.Request("sns/top", hashtable, delegate(object response)
		{
			StartCoroutine(CreateOpen(response));
			Open(TextLocalizer.GetText(popupTitle, string.Empty), delegate
			{
				Close();
			});
		}, DownloadUserStatus);
	}

	private IEnumerator DownloadUserStatus()
	{
		yield return null;
	}

	private IEnumerator CreateOpen(object response)
	{
		data = new ShareRewardInfo(response);
		buttonCallbackDic[PopupButton.Close] = delegate
		{
			Close();
		};
		buttonCallbackDic[PopupButton.Twitter] = delegate
		{
			OnTwitterAction();
		};
		buttonCallbackDic[PopupButton.Line] = delegate
		{
			OnLineAction();
		};
		buttonCallbackDic[PopupButton.OK] = delegate
		{
			Close();
		};
		if (data.Status == ShareRewardInfo.ShareRewardStatus.None)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(m_ContentsNoReward);
			NumberFormatter.SetParent(GetRoot(), gameObject.transform);
			gameObject.GetComponentInChildren<Text>().text = TextLocalizer.GetText(contentsNoRewardText, string.Empty);
		}
		else
		{
			OptionSnsContents optionSnsContents = UnityEngine.Object.Instantiate(m_Contents);
			NumberFormatter.SetParent(GetRoot(), optionSnsContents.transform);
			optionSnsContents.Init(data.Status == ShareRewardInfo.ShareRewardStatus.Recieved);
		}
		yield return null;
	}

	private void OnTwitterAction()
	{
		SendMessage(SnsTarget.Twitter);
	}

	private void SendMessage(SnsTarget snsType)
	{
		// The chosen share text is used as a format string whose {0} receives the session value.
		string text = string.Format((snsType == SnsTarget.Twitter) ? data.TwitterText : data.LineText, UserSession.CurrentSession);
		int num = (int)snsType;
		bool flag = false;
		// In the macOS editor the text is URL-escaped, appended to the localized link and opened,
		// and the share counts as sent without any check.
		if (Application.platform == RuntimePlatform.OSXEditor)
		{
			Application.OpenURL(TextLocalizer.GetText(LinkUrlIdentify[num], string.Empty) + Uri.EscapeDataString(text));
			flag = true;
		}
		else
		{
			switch (snsType)
			{
			case SnsTarget.Twitter:
				flag = SendMessageSns.SendTwitter(text);
				break;
			case SnsTarget.Line:
				flag = SendMessageSns.SendLine(text);
				break;
			default:
				return;
			}
			// A false result from the sender opens the localized store link for that network.
			if (!flag)
			{
				OpenStore.Open(TextLocalizer.GetText(LinkUrlAndroid[num], string.Empty));
			}
		}
		OnRegistReward(flag);
	}

	private void OnRegistReward(bool wasSuccess)
	{
		// Only a Yet status claims a reward; None, Recieved or a failed send simply closes the
		// popup.
		if (wasSuccess && data.Status == ShareRewardInfo.ShareRewardStatus.Yet)
		{
			Hashtable hashtable = new Hashtable();
			hashtable["usrId"] = UserSession.CurrentSession;
			Api.Request("sns/receiveReward", hashtable, delegate(object response)
			{
				StartCoroutine(CreateReceiveOpen(response));
			}, DownloadUserStatus);
		}
		else
		{
			Close();
		}
	}

	private IEnumerator CreateReceiveOpen(object response)
	{
		Close();
		// closeCallback is called without a null check, so Open must have been given a callback.
		closeCallback();
		Closed += delegate(PopupBase popup)
		{
			PopupManager.ShowPopupOptionSnsRecieved();
		};
		yield return null;
	}
}
