/*
 * Shows the overall reward list for the current co-op raid event. Init takes the raid data passed
 * in under "data", fills the event period from its start and end times, loads the banner sprite
 * and asks the server for the reward list. The request callback then builds the reward rows and
 * the receive-period text. The sprite key kept from the load is released in OnExit, and OnBack
 * returns to the co-op main menu with the same raid event id.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class MenuCoopOverallReward : BaseMenu
{
	[SerializeField][Header("--開催期間")] private Text m_PeriodText;
	[SerializeField][Header("--受け取り期間")] private Text m_RewardPeriodText;
	[SerializeField][Header("--キービジュアル")] private Image m_KeyImage;
	[SerializeField][Header("--リスト表示")]
	private ItemListCreator m_List;
	[SerializeField] private RectTransform m_ListItem;
	[SerializeField] private GameObject m_NotListText;

	/// <summary>
	/// Reward rows from the server reply; they are set only inside the request callback, so this
	/// stays null until the reply arrives.
	/// </summary>
	private List<AchievementRecord> m_Data;
	/// <summary>
	/// Raid data given by the caller; every later step reads the event id and times from it, so
	/// Init needs it present in the hash.
	/// </summary>
	private UiScreenState m_CoopData;
	/// <summary>
	/// Key of the loaded banner sprite, passed to ReleaseResource in OnExit; it keeps its default
	/// zero if the load has not called back yet.
	/// </summary>
	private ulong m_uKey;

    private static readonly string TXT_KEY_TITLE = "coop_title";
    private static readonly string TXT_KEY_PERIOD_FORMAT = "eventstory_time_format";
    private static readonly string TXT_KEY_DATE_FORMAT = "eventstory_date_format";
    private static readonly string TXT_KEY_POPUP_TILE = "common_recieve_popup_title";
    private static readonly string TXT_KEY_POPUP_MESSAGE = "common_revieve_popup_msg";

    public override void Init(Dictionary<string, object> hash)
	{
		base.Init (hash);

		CommonUI.SetButtonLayout (CommonUI.ButtonLayout.LayoutD);
		CommonUI.ShowTitle (CommonUI.TitleKind.Battle, TextLocalizer.GetText (TXT_KEY_TITLE, string.Empty));
		CommonUI.ShowHome ();

		m_CoopData = ParamReader.GetValue<UiScreenState>(hash, "data", null); 	// 現在のレイドデータ

		// レイド全体報酬情報取得
		Hashtable request = new Hashtable ();
		request.Add ("mstEventRaidID", m_CoopData.EventRaidValue.RaidEventId); 	// 有効なイベントレイドID

		Api.Request ("eventRaid/allReward", request, (result) => {

			SettingsReader args = new SettingsReader (result);

			m_Data = args.ReadObjectList<AchievementRecord> ("rewardList", null);

			// The menu object is activated only once reward data has arrived.
			gameObject.SetActive (true);

			// リスト表示
			m_List.Init (m_Data.Count, m_ListItem, (index,obj) => {
				obj.GetComponent<MenuRewardListItem> ().Init (m_CoopData.EventRaidValue.RaidEventId, m_Data [index], MenuRewardListItem.RewardFilter.All, ReceiveReward);
			});

			// The no-rewards text is shown only when the reply lists zero rows.
			m_NotListText.SetActive (m_Data.Count <= 0);

			// Fading is switched off here and again after the fade-in finishes; OnBack switches it
			// back on before fading out.
			ScreenManager.FadeEnabled = false;

			// レイド受け取り期間
			m_RewardPeriodText.text = args.ReadValue<string> ("point_receive_time");
		});

		string timeFmt = TextLocalizer.GetText (TXT_KEY_DATE_FORMAT, string.Empty);
		// The period format gets two arguments, the start and end times, each formatted with the
		// localized date format.
		m_PeriodText.text = string.Format(TextLocalizer.GetText (TXT_KEY_PERIOD_FORMAT, string.Empty), new object[]{ m_CoopData.EventRaidValue.StartTime.ToString (timeFmt),m_CoopData.EventRaidValue.EndTime.ToString (timeFmt)});

		StartCoroutine (SpriteLoader.LoadSpriteByFile(m_CoopData.EventRaidValue.BannerImage, (uKey,ojb,sp)=>{
			m_KeyImage.sprite = sp;
			m_uKey = uKey;
		}));

        // フェードイン
        ScreenManager.FadeIn (() => {
			ScreenManager.FadeEnabled = false;
		});
	}

	protected override void OnBack()
	{
		base.OnBack ();

        // BGM再生
        SoundManager.PlayBGM (GameConfig.SceneId.MainMenu);

        ScreenManager.FadeEnabled = true;

		// The co-op main menu is reopened with the same raid event id under "id".
		var hash = new Dictionary<string, object>(){ {"id", m_CoopData.EventRaidValue.RaidEventId} };

		ScreenManager.FadeOut (() => {
			UnitySceneManager.LoadMenu(SceneId.MenuCoopMain, hash,true);
		});
	}

	void ReceiveReward(object _result, params GameDataRecord[] _data)
	{
		// The popup's callback runs the action it receives right away.
		PopupManager.ShowMessage (TextLocalizer.GetText (TXT_KEY_POPUP_TILE, string.Empty), TextLocalizer.GetText (TXT_KEY_POPUP_MESSAGE, string.Empty), (end) => {
			end.Invoke();
        });
	}

	public override void OnExit()
	{
		base.OnExit ();

        SpriteLoader.ReleaseResource(this.m_uKey);

        CommonUI.HideSp ();
		CommonUI.ShowFooter ();
		CommonUI.HideHome ();
	}
}
