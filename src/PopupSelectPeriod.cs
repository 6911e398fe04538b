/*
 * Shows a popup that lists selectable periods as switches, with an "all" switch in slot 0 and one
 * switch per PageLoader, and keeps the chosen states in a static array that outlives the popup.
 * Open builds or reuses the item objects, wires item clicks, and either records the initial switch
 * states on first use or restores the saved ones. Only button index 1 saves the states and runs
 * the caller's callback. The static Filtering overloads read those saved states to narrow period
 * lists and event records, and pass input through unfiltered while no states exist.
 */
#region Using Directives
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
#endregion  // Using Directives
public class PopupSelectPeriod : FilterPopupBase
{
    #region Public Properties
    [Header("--スイッチボタン管理"),SerializeField] GameObject m_Item;
    [SerializeField, Header("--すべてボタン")] SwitchObject m_AllButton;
    [Header("--アイテムのボタングループ"),SerializeField] MenuButtonGroup m_ItemButtonGroup;
    [SerializeField] Text[] m_BtnAllTexts;
    [SerializeField] Text[] m_BtnTexts;
    #endregion // Public Properties

    #region Private Properties
    private readonly static string strButtonAllNameKey = "eventstory_popup_button_all";
    private readonly static string[] strBtnTextKeys = {"common_decision","common_yameru" };
    private SwitchObject[] arraySwitchObject;    // 各周回時間のスイッチ
    private List<PageLoader> arrayEventStoryDatas;  // 選択肢となる期間のリスト
    /// <summary>
    /// Static so the selection persists across popup instances; slot 0 is the all switch and slot k
    /// is period k-1, the same order as arraySwitchObject.
    /// </summary>
    private static bool[] arraySwitchStates;  // 各周回時間のスイッチの状態を記録しておく配列（開いたらここから復元する）
    private System.Action actionOk = null;
    #endregion  // Private Properties

    #region Public Methods
    public void Open(string strTitle, List<PageLoader> arrayEvents, System.Action actionOk)
    {
        this.actionOk = actionOk;
        arrayEventStoryDatas = arrayEvents;
        arraySwitchObject = new SwitchObject[arrayEventStoryDatas.Count + 1]; // アイテム数＋すべてボタン
        // すべてボタンのリファレンスを作る
        arraySwitchObject[0] = m_AllButton;
        for (int i = 0; i < arrayEventStoryDatas.Count; ++i)
        {
            // The first period reuses the template object in place; each later one is a clone
            // attached under the template's parent.
            GameObject objItem = i == 0 ? m_Item : Object.Instantiate(m_Item);
            // チェックボックスサイズを初期化しとく
            if( i != 0 ) NumberFormatter.AddChild(m_Item.transform.parent, objItem.transform);
            
            Text[] texts = objItem.GetComponentsInChildren<Text>(true);
            for(int j = 0; j < texts.Length; ++j )
            {
                texts[j].text = arrayEventStoryDatas[i].Title;
            }
            // 参照を作っておく
            arraySwitchObject[1+i] = objItem.GetComponent<SwitchObject>();
            // Button numbers start at 1 so they line up with arraySwitchObject, where 0 is the all
            // switch.
            objItem.GetComponentInChildren<MenuButtonContents>().buttonNum = 1+i;
        }

        // セレクトボタンを作る前にコールバックを作っておく
        m_ItemButtonGroup.onClickEvent += OnClickItem;
        m_ItemButtonGroup.ResetChildReference();  // ボタンの参照を作りなおす
        ButtonGroup.ResetChildReference();          // ボタン（決定、やめる）の参照を作りなおす
        // ついでに静的パラメータを初期化する
        if (arraySwitchStates == null && arraySwitchObject != null)
        {
            // Runs only while no states are saved yet: the states shown now become the saved
            // baseline.
            arraySwitchStates = new bool[arraySwitchObject.Length];
            arraySwitchStates = arraySwitchObject.Select(s => s.IsOn).ToArray();   // 現在のスイッチ状態を記録
        }
        else
        {   // 初期状態に戻す
            // Later opens restore the saved states, which are indexed in the same order as the
            // switches just built.
            for( int i = 0; i < arraySwitchObject.Length; ++i ) arraySwitchObject[i].IsOn = arraySwitchStates[i];
        }
        // テキストを変える
        for (int i = 0, iMax = m_BtnAllTexts.Length; i < iMax; ++i ) m_BtnAllTexts[i].text =  TextLocalizer.GetText(strButtonAllNameKey, string.Empty);   // すべて
        // Each text takes the key at the same index in strBtnTextKeys, so at most two of these
        // texts can be filled.
        for (int i = 0, iMax = m_BtnTexts.Length; i < iMax; ++i) m_BtnTexts[i].text = TextLocalizer.GetText(strBtnTextKeys[i], string.Empty);
        // The base popup gets a callback that acts as button 0, the path that closes without
        // saving or calling actionOk.
        Open(strTitle, () => OnButtonPressed(0));
    }
    public void OnClickItem(int choices) { SoundManager.PlaySE(3, false); ApplyGroupToggle18(arraySwitchObject, choices); }
    #endregion // Public Methods

    #region Private Methods
    private void SaveSwitchStates()
    {
        for( int i = 0, iMax = arraySwitchObject.Length; i < iMax; ++i )
        {
            arraySwitchStates[i] = arraySwitchObject[i].IsOn;
        }
    }
    protected override void OnButtonPressed(int i)
    {
        base.OnButtonPressed(i);
        // States are saved before actionOk runs, so a callback that calls Filtering already sees
        // the new selection.
        if (i == 1)
        {
            SoundManager.PlaySE(2, false);
            SaveSwitchStates();
            actionOk?.Invoke();
        }
        else
        {
            SoundManager.PlaySE(3, false);
        }
        Close();
    }

    public static List<PageLoader> Filtering(List<PageLoader> arraySelectifyEvents)
    {
        if (arraySwitchStates == null) return arraySelectifyEvents;     // 絞り込んでいない元データ渡す
        List<PageLoader> arrayEvents = new List<PageLoader>();
        // Starts at 1 to skip the all switch; switch ii maps to input element ii-1, so states [x,
        // false, true] keep only element 1. The input is expected in the same order as the list
        // passed to Open.
        for (int ii = 1; ii < arraySwitchStates.Length; ++ii)
        {
            if (arraySwitchStates[ii]) arrayEvents.Add(arraySelectifyEvents[ii - 1]); // 指定周回時間内のイベント
        }
        return arrayEvents;
    }
    public static List<EventRecord> Filtering(RecordSet writeableEvents)
    {
        // 開催期間フィルタ
        List<PageLoader> arrayPeriods = Filtering(writeableEvents.Filters);
        // With no period selected, an empty list is returned instead of all records.
        if( CollectionUtil.IsNullOrEmpty<PageLoader>(arrayPeriods) ) return new List<EventRecord>();  // 期限切れ表示しない

        // A record is kept when its StartTime falls in any chosen period's half-open range
        // [StartTime, EndTime); a start equal to EndTime does not match that period.
        var arrayEvents = writeableEvents.Records.Where(e => arrayPeriods.Any(a => e.StartTime >= a.StartTime && e.StartTime < a.EndTime));
        return arrayEvents.ToList();
    }
    #endregion  // Private Methods
}
