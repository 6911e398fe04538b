/*
 * Runs the beginner mission menu. Init sets the shared title and buttons, then starts a coroutine
 * that waits for the mission list request, loads the background, binds list entries to the child
 * item views by index and shows or hides the complete-reward button. Reward clicks send a receive
 * request; on success the response replaces missionList and the items are rebound before the popup
 * callback runs. InitCoroutine must have filled m_MissionItems before any reward response arrives,
 * because the success handler loops over it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class MissionMenuBeginner : MissionMenuBase
{
    #region コンポーネント
    [Header("--ミッション項目ルートオブジェ"), SerializeField]
    private RectTransform m_ItemRoot;

    [Header("--コンプリート報酬ボタン"), SerializeField]
    private Button m_CompRewardButton;

    [Header("--背景画像"), SerializeField]
    private Image m_BGImage;
    #endregion

    #region 変数
    private MissionItemBeginner[] m_MissionItems;

    private IEnumerator InitCoroutine()
    {
        //ミッション一覧情報取得（初期化前に情報取得）
        yield return ReqMissionList();

        // The error callback never assigns missionList, so after a failed first request it stays
        // null and the screen fades in with no items bound.
        if (missionList == null)
        {
            ScreenManager.FadeIn(() => { });
            yield break;
        }

        // The background is downloaded only while the image has no sprite, so re-running Init
        // reuses the first texture.
        if (m_BGImage.sprite == null)
            yield return Api.DLWebTexture(missionList.SubRecord.Label, (Texture2D tex) =>
            {
                // The pivot of 0.5,0.5 centres the sprite on the full texture rect.
                m_BGImage.sprite = Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), Vector2.one * 0.5f);
            }, true);

        // The item views are found once and cached, so later calls reuse the same array.
        if (m_MissionItems == null) m_MissionItems = m_ItemRoot.GetComponentsInChildren<MissionItemBeginner>();

        // Binding stops at the shorter of the two counts: with 5 views and 3 entries, only views 0
        // to 2 are initialised.
        for (int i = 0; i < m_MissionItems.Length && i < missionList.Items.Count; i++)
        {
            m_MissionItems[i].Init(missionList.Items[i], OnClickGetReward);

            // 受け取り済み項目にスタンプを表示
            m_MissionItems[i].SetStampEnable(m_MissionItems[i].isGotReward);
        }

        CheckMissionCompeted();

        //ビギナーミッション案内チュートリアル（初回）
        ScreenManager.FadeIn(() => TutorialManager.BeginnerMissionTutorial());
    }
    #endregion

    #region 通信
    private GameDataRecord5 missionList { get; set; }
    // ミッション一覧取得リクエスト
    private CustomYieldInstruction ReqMissionList()
    {
        // Both callbacks capture this flag, and the returned WaitWhile polls it every frame until
        // either one clears it.
        bool isWaitResponse = true;

        Hashtable hashtable = new Hashtable();
        hashtable["userID"] = UserSession.CurrentSession;

        Api.Request("mission/beginnerMissionList", hashtable, (object result) =>
        {
            OnSuccessMissionList(result);

            isWaitResponse = false;
        }, () =>
        {
            isWaitResponse = false;

            return null;
        });

        return new WaitWhile(() => isWaitResponse);
    }
    // ミッション一覧情報取得成功時
    private void OnSuccessMissionList(object result)
    {
        missionList = new GameDataRecord5(result);
    }

    // 報酬受け取りリクエスト
    private enum ReceiveType
    {
        Simple      = 1,
        Complete    = 2,
    }
    private CustomYieldInstruction ReqReceiveReward(uint missionDetailID, ReceiveType receiveType, System.Action onFinish)
    {
        bool isWaitResponse = true;

        Hashtable hashtable = new Hashtable();
        hashtable["userID"] = UserSession.CurrentSession;
        // The enum is sent as its integer, 1 for Simple and 2 for Complete.
        hashtable["missionReceiveType"] = (int)receiveType;
        hashtable["mstBeginnerMissionDetailID"] = missionDetailID;

        // The fade stays active for the whole request and is cleared on both the success path and
        // the error path.
        ScreenManager.FadeActive = true;

        Api.Request("mission/receiveBeginnerMissionReward", hashtable, (object result) =>
        {
            OnSuccessReceiveReward(result);
            ScreenManager.FadeActive = false;
            // onFinish runs only on success, after the items have been rebound to the new data.
            onFinish?.Invoke();

            isWaitResponse = false;
        }, () =>
        {
            ScreenManager.FadeActive = false;
            isWaitResponse = false;

            return null;
        });

        return new WaitWhile(() => isWaitResponse);
    }

    // 報酬受け取り時 成功
    private void OnSuccessReceiveReward(object result)
    {
        missionList = new GameDataRecord5(result);

        for (int i = 0; i < m_MissionItems.Length && i < missionList.Items.Count; i++)
        {
            m_MissionItems[i].Init(missionList.Items[i], OnClickGetReward);
        }
    }

    // 指定しているアイテムが受け取り済みかチェックする.
    private void CheckMissionCompeted()
    {
        // Returns at the first unclaimed item. An empty array skips the loop and shows the button.
        for (int i = 0; i < m_MissionItems.Length; i++)
        {
            //一つでも受け取っていないのがあればコンプリートボタン非アクティブ.
            if (!m_MissionItems[i].isGotReward)
            {
                m_CompRewardButton.gameObject.SetActive(false);
                return;
            }
        }

        //ループを抜けたということは全部受け取り済み.
        m_CompRewardButton.gameObject.SetActive(true);
    }
    #endregion

    #region UIイベント
    private void Start()
    {
        // The listener is added once in Start, separately from Init.
        m_CompRewardButton.onClick.AddListener(OnClickCompReward);
    }

    // 報酬受け取り
    void OnClickGetReward(MissionItemBeginner item)
    {
        SoundManager.PlaySE(2u, false);

        // The returned wait is not yielded; the follow-up work happens in onFinish.
        ReqReceiveReward(item.missionData.MissionDetailId, ReceiveType.Simple, () =>
        {
            ShowGetRewardPopup(missionList.Text, () =>
            {
                // The item is updated inside the popup callback, so the completion check that
                // follows sees its new state.
                item.OnGetReward();

                // コンプリート状態かチェック
                CheckMissionCompeted();
            });
        });
    }

    // コンプリート報酬受け取り
    void OnClickCompReward()
    {
        SoundManager.PlaySE(2u, false);

        // Complete requests send detail ID 0 instead of a particular mission.
        ReqReceiveReward(0, ReceiveType.Complete, () =>
        {
            //コンプリート
            if (missionList.SubRecord.ResultCode == MissionStatus.RewardReceived)
            {
                //コンプリートメッセージポップアップ
                PopupManager.ShowMessage(TextLocalizer.GetText(TextCategory.Menu, "mission_all_complete_title", string.Empty), missionList.Text, (System.Action c) => c(), null).Closed += _ =>
                {
                    // Closing the completion popup leaves the menu.
                    OnBack();
                };
            }
        });
    }
    #endregion

    #region ライフサイクル
    public override void Init(Dictionary<string, object> hash)
    {
        // The base initialisation runs before the shared UI is configured and the load coroutine
        // starts.
        base.Init(hash);

        CommonUI.ShowTitle(CommonUI.TitleKind.Other, TextLocalizer.GetText(TextCategory.Menu, "mission_beginner_menu_title", string.Empty));
        CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
        CommonUI.HideHome();

        StartCoroutine(InitCoroutine());
    }
    #endregion
}
