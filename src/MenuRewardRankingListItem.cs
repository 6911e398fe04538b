/*
 * A Unity list row for one ranking reward band that shows the rank range, up to five reward slots
 * filled by asynchronous resource loads, and a receive button whose look follows the reward's
 * receive status. Init stores the data, event id and callback, stops earlier coroutines, creates
 * the slots once, sets the button and rank text, then starts loading the rewards. Clicking the
 * button sends a receive request, and its response marks the reward received, refreshes the button
 * and passes the result to the caller. Sprite keys gathered while loading are released when the
 * object is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuRewardRankingListItem : MonoBehaviour
{
    [SerializeField, Header("--順位")] private Text m_RankingText;

    [SerializeField, Header("--受け取りボタン")] private Image m_ButtonImage;

    [SerializeField, Header("--受け取りテキスト")]private Text m_ButtonText;
    
    [SerializeField, Header("--受け取りボタン")] private Button m_Button;

    [SerializeField, Header("--報酬プレハブ")] private GameObject m_RewardItem;

    [SerializeField, Header("--報酬生成親")] private GameObject m_ItemParent;

    /// <summary>
    /// Indexed by receive status minus one, in step with BUTTON_NAME_FORMATS, so it needs one
    /// sprite for each status other than CantRecieve.
    /// </summary>
    [SerializeField, Header("--ボタン画像")] private Sprite[] m_ButtonSprites;

    private List<RewardItem> m_ItemObjList = new List<RewardItem>();
    
    private List<string> m_NameList = new List<string>();
    
    private static readonly string RANK_FORMAT = "coop_ranking_format";

    private static readonly int MAX_ITEM_NUM = 5;

    private static readonly string TXT_ID_CROSS = "common_symbol_cross";

    private static readonly int TEXT_SIZE = 16;
    
    private static readonly float BUTTON_COLOR = 0.8f;

    private static readonly int ARCHIVE_TYPE = 3;
    
    private static readonly string[] BUTTON_NAME_FORMATS = new string[]
        {"coop_item_receive_notachieve", "common_receive", "common_receive_already"};

    private AchievementRewardData m_Data;

    private uint m_EventId;

    private Coroutine m_InitCoro;

    private Coroutine m_LoadCoro;

    private System.Action<object, GameDataRecord[]> m_ReceiveCall;

    private List<ulong> m_uKeyList = new List<ulong>();
    /// <summary>
    /// Releases every key the load callbacks recorded; keys from repeated Init calls build up in
    /// the list until the object is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        for(int i = 0; i < m_uKeyList.Count; i++)
            SpriteLoader.ReleaseResource(m_uKeyList[i]);
    }

    public void Init(uint _id, AchievementRewardData _data, System.Action<object, GameDataRecord[]> receiveCall)
    {
        m_Data = _data;
        m_EventId = _id;
        m_ReceiveCall = receiveCall;
        // Stopping the earlier coroutines keeps loads started for previous data from writing into
        // the slots after the row is given new data.
        if (m_InitCoro != null)
        {
            StopCoroutine(m_InitCoro);
        }

        if (m_LoadCoro != null)
        {
            StopCoroutine(m_LoadCoro);
        }
        // Slots are created only on the first Init, so a reused row keeps its five children and
        // only their contents change.
        if(m_ItemObjList.Count <= 0)
        {
            for (int i = 0; i < MAX_ITEM_NUM; i++)
            {
                GameObject obj = Instantiate(m_RewardItem);
                NumberFormatter.AddChild(m_ItemParent, obj);
                m_ItemObjList.Add(obj.GetComponent<RewardItem>());
            }
        }

        ButtonSet();
        m_RankingText.text = string.Format(TextLocalizer.GetText(RANK_FORMAT,string.Empty), _data.StartRank, _data.EndRank);
        m_InitCoro = StartCoroutine(ItemSet(_data));
    }

    private IEnumerator ItemSet(AchievementRewardData _data)
    {
        for (int i = 0; i < m_ItemObjList.Count; i++)
        {
            // Hides the slots past the number of presents, e.g. with 3 presents slots 0 to 2 stay
            // active and 3 and 4 are hidden.
            m_ItemObjList[i].gameObject.SetActive(_data.PresentList.Count > i);
        } 
        
        for (int i = 0; i < _data.PresentList.Count; i++)
        {
            m_LoadCoro = UserSession.LoadRewardResource((GameConfig.ResourceCategory)_data.PresentList[i].PresentType, _data.PresentList[i].PresentValue,
                delegate (string name, ulong key, Sprite sp)
                {
                    m_NameList.Add(name);
                    m_uKeyList.Add(key);
                    m_ItemObjList[i].Init(sp, _data.PresentList[i].PresentCount, (GameConfig.ResourceCategory)_data.PresentList[i].PresentType, _data.PresentList[i].PresentValue);
                    m_ItemObjList[i].SetNumText($"{name} {TextLocalizer.GetText(TXT_ID_CROSS, string.Empty)}{NumberFormatter.Format(_data.PresentList[i].PresentCount)}");
                    m_ItemObjList[i].SetTextSize(TEXT_SIZE);
                });
            // Each load is awaited before the next one starts, so rewards load one at a time in
            // list order.
            yield return m_LoadCoro;
        }
    }
    
    private void ButtonSet()
    {
        if (m_Data.ReceiveType == GameConfig.ReceiveStatus.CantRecieve)
        {
            m_Button.gameObject.SetActive(false);
        }
        else
        {
            m_Button.gameObject.SetActive(true);
            // A status value of n selects sprite and text index n - 1.
            m_ButtonImage.sprite = m_ButtonSprites[(int)m_Data.ReceiveType-1];
            m_ButtonText.text = TextLocalizer.GetText(BUTTON_NAME_FORMATS[(int)m_Data.ReceiveType - 1], string.Empty);
            Color color = Color.white;
            if (m_Data.ReceiveType == GameConfig.ReceiveStatus.AlreadyRecieve)
            {
                // An already received button gets text alpha 0.8, while the other visible states
                // keep opaque white.
                color.a = BUTTON_COLOR;
            }
            m_ButtonText.color = color;
            // For states other than NotReceiveYet the button stays visible but its Button
            // component is disabled, so clicks are ignored.
            m_Button.enabled = m_Data.ReceiveType == GameConfig.ReceiveStatus.NotReceiveYet;
        }
    }
    
    public void OnClickButton()
    {
        SoundManager.PlaySE(2);
        Hashtable hashtable = new Hashtable()
        {
            {"mstEventRaidID",m_EventId},
            {"achieveType",ARCHIVE_TYPE},
            {"achieveID",m_Data.AchieveId}
        };
        
        // The success handler sets the status to already received before ButtonSet runs, which
        // disables the button, and then hands the caller the response and a new array of the
        // presents.
        Api.Request("eventRaid/receiveReward",hashtable,delegate(object result) {
            m_Data.ReceiveType = GameConfig.ReceiveStatus.AlreadyRecieve;
            ButtonSet();
            m_ReceiveCall((object)result,m_Data.PresentList.ToArray());
        });
    }
}
