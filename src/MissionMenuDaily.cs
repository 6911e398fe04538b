using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// デイリーミッションメニュー (MenuPrefabs/DailyMissionMenu, SceneId.MissionDaily): the day's missions from the
/// server, one MissionItemDaily each, and a cleared mission's reward.
/// </summary>
public class MissionMenuDaily : MissionMenuBase
{
    #region コンポーネント
    [Header("--ミッション項目ルートオブジェ"), SerializeField]
    private RectTransform m_ItemRoot;
    #endregion

    #region 変数
    private MissionItemDaily[] m_MissionItems;

    private DailyMissionInfo missionList { get; set; }

    public override void Init(Dictionary<string, object> hash)
    {
        base.Init(hash);

        // The list loads in the background while the header is set up.
        StartCoroutine(InitCoroutine());
        CommonUI.ShowTitle(CommonUI.TitleKind.Other, TextLocalizer.GetText(TextCategory.Menu, "mission_daily_menu_title", string.Empty));
        CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
        CommonUI.HideHome();
    }

    private IEnumerator InitCoroutine()
    {
        //ミッション一覧情報取得（初期化前に情報取得）
        yield return ReqMission("mission/dailyMissionList", new Hashtable(), null);

        if (m_MissionItems == null) m_MissionItems = m_ItemRoot.GetComponentsInChildren<MissionItemDaily>();

        BindItems();

        ScreenManager.FadeIn();
    }
    #endregion

    #region 通信
    // The list and the reward answer carry the whole day's list (DailyMissionInfo).
    private CustomYieldInstruction ReqMission(string route, Hashtable hashtable, System.Action onFinish)
    {
        bool isWaitResponse = true;
        hashtable["userID"] = UserSession.CurrentSession;

        ScreenManager.FadeActive = true;

        // Both the answer and a failure lift the touch guard and end the wait; only the answer replaces the list.
        Api.Request(route, hashtable, (object result) =>
        {
            missionList = new DailyMissionInfo(result);
            isWaitResponse = ScreenManager.FadeActive = false;
            onFinish?.Invoke();
        }, () =>
        {
            isWaitResponse = ScreenManager.FadeActive = false;
            return null;
        });

        return new WaitWhile(() => isWaitResponse);
    }

    private void BindItems()
    {
        for (int i = 0; i < m_MissionItems.Length && i < missionList.MissionDetails.Count; i++)
        {
            m_MissionItems[i].Init(missionList.MissionDetails[i], OnClickGetReward);
        }
    }
    #endregion

    #region UIイベント
    // 報酬受け取り: only a cleared mission's reward can be taken.
    void OnClickGetReward(MissionItemDaily item)
    {
        if (!item.canGetReward) return;

        SoundManager.PlaySE(2u, false);

        Hashtable hashtable = new Hashtable();
        hashtable["mstDailyMissionDetailID"] = item.missionData.DailyMissionDetailId;
        ReqMission("mission/receiveDailyMissionReward", hashtable, () =>
        {
            BindItems();
            ShowGetRewardPopup(missionList.Message, item.OnGetReward);
        });
    }
    #endregion
}
