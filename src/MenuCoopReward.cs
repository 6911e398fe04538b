/*
 * Fetches one raid event's reward data, fills a ranking reward list and a point reward list, and
 * lets the user switch between them. Init sends the request. APISuccess stores the lists and
 * period strings, builds both lists, shows the ranking view and fades in. Each list item calls
 * ReceiveReward after a reward is received; a story-type reward there offers a jump to the story
 * scene. OnBack reloads the coop main menu with the same event ID.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// 共闘報酬受け取りメニュー.
/// </summary>
public class MenuCoopReward : BaseMenu
{
	#region 変数
	/** 開催期間 */
	[SerializeField]
	private Text m_Period = null;

	/** ランキング報酬リスト */
	[SerializeField]
	private ItemListCreator m_RankingList = null;

	/** ランキング報酬リストの項目 */
	[SerializeField]
	private RectTransform m_RankingListItem = null;

	/** 共闘ポイント報酬リスト */
	[SerializeField]
	private ItemListCreator m_PointList = null;

	/** 共闘ポイント報酬リストの項目 */
	[SerializeField]
	private RectTransform m_PointListItem = null;

	/** 報酬は存在しない */
	[SerializeField]
	private GameObject m_NotRewardText = null;

	/** タブ */
	[SerializeField]
	private ToggleGroupContents m_Toggle = null;

	/** ランキング報酬リスト */
	private List<AchievementRewardData> m_RankingData = null;

	/** 共闘ポイント報酬リスト */
	private List<AchievementRecord> m_PointData = null;

	/** イベントID */
	private uint m_EventID = 0U;

	/** ランキング開催期間 */
	private string m_RankingTitme = null;

	/** 共闘ポイント開催期間 */
	private string m_PointTitme = null;

	/// <summary>
	/// Localization keys looked up through TextLocalizer.GetText.
	/// </summary>
	private const string RECEIVE_MESSAGE = "common_revieve_popup_msg";
	private const string RECEIVE_MESSAGE_STORY = "coop_story_play_question";
	private const string RECEIVE_TITLE_CONF = "common_conf";
	private const string TITLE = "coop_title";
	private const string TITLE_RECIEVE = "common_recieve_popup_title";
	private const string COMMON_YES = "common_yes";
	private const string COMMON_NO = "common_no";

	/** 決定SE */
	private const uint SE_OK = 2u;

	/** イベントストーリーの報酬種別 */
	private const int STORY_PRESENT_TYPE = 8;

	#endregion // 変数

	#region Unityメソッド
	/// <summary>
	/// 破棄時に動作
	/// </summary>
	private void OnDestroy()
	{
		// Undoes the shared CommonUI state this menu changed, such as the Home button shown in
		// Init.
		CommonUI.HideSp();
		CommonUI.ShowFooter();
		CommonUI.HideHome();
	}
	#endregion

	#region メニュー初期化
	/// <summary>
	/// メニュー初期化
	/// </summary>
	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
		// Defaults to 0 when "id" is absent. The same ID goes into the request, every list item
		// and the back navigation.
		m_EventID = ParamReader.GetValue<uint>(hash, "id", 0u);

		var data = new Hashtable();
		data["mstEventRaidID"] = m_EventID;
		// Only a success callback is passed. Both data lists stay null until APISuccess runs,
		// which is why the tab click handlers check for null.
		Api.Request("eventRaid/userReward", data, APISuccess, null);

		m_Toggle.ToggleChanged += onValueChanged;
		m_Toggle.ResetChildReference(0u);

		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutD);
		CommonUI.ShowTitle(CommonUI.TitleKind.Battle, TextLocalizer.GetText(TITLE, string.Empty));
		CommonUI.ShowHome();
	}
	#endregion // メニュー初期化

	#region 通信
	/// <summary>
	/// 取得通信成功.
	/// </summary>
	/// <param name="result">通信結果.</param>
	private void APISuccess(object result)
	{
		var res = new SettingsReader(result);
		// The ranking list sits inside a nested "ranking" object, while the point list and both
		// period strings are at the top level.
		var rankingResult = new SettingsReader(res.ReadValue<object>("ranking"));

		m_RankingData = rankingResult.ReadObjectList<AchievementRewardData>("rankingList", null);
		m_PointData = res.ReadObjectList<AchievementRecord>("userRewardList", null);

		m_PointTitme = res.ReadValue<string>("point_receive_time");
		m_RankingTitme = res.ReadValue<string>("ranking_receive_time");

		// Each item reads m_RankingData by index when it is initialized. ReceiveReward is handed
		// to the item as its callback for after a reward is received.
		m_RankingList.Init(m_RankingData.Count, m_RankingListItem, (index, obj) =>
		{
			obj.GetComponent<MenuRewardRankingListItem>()
				.Init(m_EventID, m_RankingData[index], ReceiveReward);
		}, null, true);

		m_PointList.Init(m_PointData.Count, m_PointListItem, (index, obj) =>
		{
			obj.GetComponent<MenuRewardListItem>()
				.Init(m_EventID, m_PointData[index], MenuRewardListItem.RewardFilter.Point, ReceiveReward);
		}, null, true);

		// The ranking view comes first, matching the toggle reset to index 0.
		RankingShow();

		ScreenManager.FadeIn(() =>
		{
			// Fading is switched off once the screen is shown; OnBack switches it back on before
			// its own fade-out.
			ScreenManager.FadeEnabled = false;
		});
	}
	#endregion // 通信

	#region Onllick
	/// <summary>
	/// ランキング報酬画面を表示する
	/// </summary>
	public void OnClickRanking()
	{
		// Ignored until the reward request has succeeded.
		if (m_RankingData == null)
		{
			return;
		}

		SoundManager.PlaySE(SE_OK, false);
		RankingShow();
	}

	/// <summary>
	/// 共闘ポイント報酬画面を表示する
	/// </summary>
	public void OnClickPoint()
	{
		if (m_PointData == null)
		{
			return;
		}

		SoundManager.PlaySE(SE_OK, false);
		PointShow();
	}
	#endregion // Onllick

	/// <summary>
	/// onclick回収用.
	/// </summary>
	/// <param name="value">値.</param>
	/// <param name="bValue">値.</param>
	/// <param name="num">数値.</param>
	private void onValueChanged(bool value, bool bValue, int num)
	{
		// Tab index 0 maps to ranking, and every other index maps to points.
		if (num == 0)
		{
			RankingShow();
		}
		else
		{
			PointShow();
		}
	}

	/// <summary>
	/// ランキングの報酬一覧を表示する
	/// </summary>
	private void RankingShow()
	{
		m_RankingList.gameObject.transform.localPosition = Vector3.zero;
		// The inactive list is moved 1334 units to the right instead of being deactivated.
		m_PointList.gameObject.transform.localPosition = new Vector3(1334f, 0f, 0f);
		if (m_RankingData != null)
		{
			// The shared empty-state text and period label follow whichever list is shown. Before
			// data arrives, only the positions change.
			m_NotRewardText.SetActive((m_RankingData.Count <= 0));
			m_Period.text = m_RankingTitme;
		}
	}

	/// <summary>
	/// 共闘ポイント報酬一覧を表示する
	/// </summary>
	public void PointShow()
	{
		m_RankingList.gameObject.transform.localPosition = new Vector3(1334f, 0f, 0f);
		m_PointList.gameObject.transform.localPosition = Vector3.zero;
		if (m_PointData != null)
		{
			m_NotRewardText.SetActive((m_PointData.Count <= 0));
			m_Period.text = m_PointTitme;
		}
	}

	private void ReceiveReward(object _result, params GameDataRecord[] _data)
	{
		bool isStory = false;
		GameDataRecord storyReward = null;

		// Only the first story-type reward is used.
		for (int i = 0; i < _data.Length; i++)
		{
			if (_data[i].PresentType == STORY_PRESENT_TYPE)
			{
				isStory = true;
				storyReward = _data[i];
				break;
			}
		}

		if (isStory)
		{
			PopupManager.ShowMultiSelect(
			TextLocalizer.GetText(RECEIVE_TITLE_CONF, string.Empty),
			TextLocalizer.GetText(RECEIVE_MESSAGE, string.Empty) + "\n" + TextLocalizer.GetText(RECEIVE_MESSAGE_STORY, string.Empty),
			(num, end) =>
			{
				// The buttons are ordered No, Yes, so index 1 means Yes.
				if (num == 1)
				{
					var data = new Hashtable();
					// The story reward's PresentValue is sent as the event story ID and is also
					// passed on as story_id.
					data["mstEventStoryID"] = storyReward.PresentValue;
					data["masterVersion"] = UserSession.MasterVersion;
					Api.Request("story/selectEvent", data, (obj) =>
					{
						var menuStory = new SettingsReader(obj);
						var voiceData = new DownloadManifest(menuStory.ReadValue<object>("voiceDownloadData"));
						var hash = new Dictionary<string, object>();
						var backData = new Dictionary<string, object>();
						// back_data and back_menu let the story scene return to this menu for the
						// same event.
						backData.Add("mstEventRaidID", m_EventID);
						hash.Add("story_name", menuStory.ReadValue<string>("scriptName"));
						hash.Add("first_rewards", menuStory.ReadObjectList<GameDataRecord>("rewardDataList", null));
						hash.Add("back_data", backData);
						hash.Add("back_menu", SceneId.MenuCoopReward);
						hash.Add("type", StoryScene.StoryType.EVENT);
						hash.Add("story_id", storyReward.PresentValue);
						hash.Add("id", m_EventID);

						ScreenManager.FadeOut(() =>
						{
							// If voice files need downloading, the scene goes through the download
							// scene with the same hash; otherwise the story scene loads directly.
							VoiceFileUtility.CheckDownloadable(voiceData, (isDownload) =>
							{
								if (isDownload)
								{
									VoiceFileUtility.LoadDownloadScene(voiceData, SceneName.Story, hash);
								}
								else
								{
									UnitySceneManager.LoadScene(SceneName.Story, hash, true);
								}
							});
						});
					}, () => { return null; });
				}

				// Closes the popup for either choice, while the story request continues on its
				// own.
				end();
			},
			new string[] { TextLocalizer.GetText(COMMON_NO, string.Empty), TextLocalizer.GetText(COMMON_YES, string.Empty) });
		}
		else
		{
			// Without a story reward, a plain notice is shown and closed on confirmation.
			PopupManager.ShowMessage(TextLocalizer.GetText(TITLE_RECIEVE, string.Empty), TextLocalizer.GetText(RECEIVE_MESSAGE, string.Empty), (end) =>
			{
				end();
			}, null);
		}
	}

	/// <summary>
	/// 戻るボタンを押したときに呼ばれる処理
	/// </summary>
	protected override void OnBack()
	{
		base.OnBack();

		// Turns fading back on, since APISuccess disabled it, so the move to the main menu fades
		// out.
		ScreenManager.FadeEnabled = true;

		Dictionary<string, object> hash = new Dictionary<string, object>();
		hash["id"] = m_EventID;
		ScreenManager.FadeOut(
		() =>
		{
			UnitySceneManager.LoadMenu(SceneId.MenuCoopMain, hash, true);
		});
	}
}
