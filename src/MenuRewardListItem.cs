/*
 * Shows one reward row of an event reward list: the point threshold, a reward thumbnail and name
 * loaded asynchronously, and a receive button styled by the record's receive status. Init stores
 * the record, filter type, event id and callback that OnButtonClocked later sends with its request
 * and invokes. Sprite keys gathered while loading are released when the object is destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuRewardListItem : MonoBehaviour
{
	public enum RewardFilter
	{
		All = 1,
		Point,
		Ranking
	}

	/// <summary>
	/// Indexed by ReceiveType minus one, so the entry order must follow the status values starting
	/// at 1.
	/// </summary>
	private static readonly string[] BUTTON_TEXT = new string[3] { "coop_item_receive_notachieve", "common_receive", "common_receive_already" };

	public static readonly string BUTTON_COLOR_GREY = "#b4b4b4ff";

	private static readonly string PT_TEXT_FORMAT = "coop_allpoint_point_text";

	private static readonly string COUNT_TEXT_FORMAT = "common_symbol_cross";

	private static readonly float BUTTON_RECIVED_COLOR = 0.8f;

	[SerializeField]
	[Header("--ポイントテキスト")]
	private Text m_PtText;

	[SerializeField]
	[Header("--名前テキスト")]
	private Text m_NameText;

	[SerializeField]
	[Header("--受け取りボタン")]
	private Image m_ButtonImage;

	[SerializeField]
	[Header("--受け取りテキスト")]
	private Text m_ButtonText;

	[SerializeField]
	[Header("--受け取りボタン")]
	private Button m_Button;

	[SerializeField]
	[Header("--サムネ表示の親オブジェクト")]
	private GameObject m_RewardParent;

	[SerializeField]
	[Header("--ボタン画像")]
	private Sprite[] m_ButtonSprites;

	/// <summary>
	/// Resource keys from each sprite load, kept without duplicates so OnDestroy releases each one
	/// once.
	/// </summary>
	private List<ulong> m_uKeyList = new List<ulong>();

	private AchievementRecord m_Data;

	private Coroutine m_LoadCoro;

	private RewardItem m_RewardItem;

	private RewardFilter m_Type;

	private uint m_EventId;

	private Action<object, GameDataRecord[]> m_ReceiveCall;

	private void OnDestroy()
	{
		for (int i = 0; i < m_uKeyList.Count; i++)
		{
			SpriteLoader.ReleaseResource(m_uKeyList[i]);
		}
	}

	public void Init(uint eventId, AchievementRecord _data, RewardFilter type, Action<object, GameDataRecord[]> receiveCall)
	{
		m_Data = _data;
		m_ReceiveCall = receiveCall;
		// A load still running for an earlier record is stopped before this row is refilled with
		// new data.
		if (m_LoadCoro != null)
		{
			StopCoroutine(m_LoadCoro);
		}
		m_Type = type;
		m_EventId = eventId;
		m_PtText.text = string.Format(TextLocalizer.GetText(PT_TEXT_FORMAT), NumberFormatter.FormatNumber(_data.BorderCount));
		ButtonSet();
		// The thumbnail object is created on the first Init only and reused after that.
		if (m_RewardItem == null)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("MenuPrefabs/RewardItem")) as GameObject;
			NumberFormatter.AttachChild(m_RewardParent, gameObject);
			m_RewardItem = gameObject.GetComponent<RewardItem>();
		}
		m_LoadCoro = UserSession.LoadRewardSprite((GameConfig.ResourceCategory)_data.Detail.PresentType, _data.Detail.PresentValue, delegate(string rewardName, ulong resourceKey, Sprite sprite)
		{
			m_RewardItem.Init(sprite, 0, (GameConfig.ResourceCategory)_data.Detail.PresentType, _data.Detail.PresentValue);
			m_NameText.text = rewardName + "  " + TextLocalizer.GetText(COUNT_TEXT_FORMAT) + NumberFormatter.FormatNumber(_data.Detail.PresentCount);
			if (!m_uKeyList.Contains(resourceKey))
			{
				m_uKeyList.Add(resourceKey);
			}
		});
	}

	private void ButtonSet()
	{
		// Sprite and label are both picked with ReceiveType minus one, so a status of 0 or past
		// the array ends would throw.
		m_ButtonImage.sprite = m_ButtonSprites[(int)m_Data.ReceiveType - 1];
		m_ButtonText.text = TextLocalizer.GetText(BUTTON_TEXT[(int)m_Data.ReceiveType - 1]);
		Color c = Color.white;
		// NotAchieved gets grey text, AlreadyRecieve gets white at 0.8 alpha, and any other status
		// keeps plain white.
		switch (m_Data.ReceiveType)
		{
		case GameConfig.ReceiveStatus.NotAchieved:
			ColorUtility.TryParseHtmlString(BUTTON_COLOR_GREY, out c);
			break;
		case GameConfig.ReceiveStatus.AlreadyRecieve:
			c.a = BUTTON_RECIVED_COLOR;
			break;
		}
		m_ButtonText.color = c;
		m_Button.enabled = m_Data.ReceiveType == GameConfig.ReceiveStatus.NotReceiveYet;
	}

	public void OnButtonClocked()
	{
		SoundManager.PlaySE(2u);
		Hashtable hashtable = new Hashtable();
		// The filter is sent as its integer, for example Point becomes 2.
		hashtable["achieveType"] = (int)m_Type;
		hashtable["achieveID"] = m_Data.AchieveId;
		hashtable["mstEventRaidID"] = m_EventId;
		// On success the callback gets the response and this row's detail, then the row is marked
		// received and the button is redrawn disabled.
		Api.Request("eventRaid/receiveReward", hashtable, delegate(object result)
		{
			GameDataRecord[] arg = new GameDataRecord[1] { m_Data.Detail };
			m_ReceiveCall(result, arg);
			m_Data.ReceiveType = GameConfig.ReceiveStatus.AlreadyRecieve;
			ButtonSet();
		});
	}
}
