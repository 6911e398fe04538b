/*
 * Shows a filter popup whose toggle buttons pick armies and elements, and narrows a list of card
 * ids to the cards that match. Open stores the list and a result callback, and Start wires the two
 * button groups and syncs their toggles with two static status arrays that outlive any one popup.
 * Pressing the apply button copies the toggles into those arrays, runs Filtering over the stored
 * list and passes the result to the callback; any other button only plays a sound and closes.
 * Filtering is static, so other code can reuse the last applied selection, and SetDefaultStatus
 * resets it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// リストフィルター
/// </summary>
public class PopupCardFilter : FilterPopupBase
{
    /// <summary>
    /// 重視する軍のボタングループ
    /// </summary>
	[Header("--重視する軍ボタン管理")]
    [SerializeField] private MenuButtonGroup m_ArmyButtonGroup = null;

    /// <summary>
    /// 重視する属性のボタングループ
    /// </summary>
    [Header("--重視する属性ボタン管理")]
    [SerializeField] private MenuButtonGroup m_ElementButtonGroup = null;

    /// <summary>
    /// 重視する軍ボタン
    /// </summary>
    private SwitchObject[] m_ArmyButton = null;

    /// <summary>
    /// 重視する属性ボタン
    /// </summary>
    private SwitchObject[] m_ElementButton = null;

    /// <summary>
    /// フィルター対象
    /// </summary>
    private List<uint> m_TargetCardList = null;

    /// <summary>
    /// 選択したやつの結果
    /// </summary>
    private System.Action<List<uint>> m_Call = null;

    /// <summary>
    /// 重視する軍のステータス
    /// </summary>
    private static bool[] m_ArmyStatus;
    /// <summary>
    /// 重視する属性のステータス
    /// </summary>
    private static bool[] m_ElementStatus;

    /// <summary>
    /// StartBehaviour
    /// </summary>
    private void Start()
    {
        // Each group is optional; when a group is missing its switch array stays null and the
        // matching status sync below is skipped.
        if (m_ArmyButtonGroup != null)
        {
            m_ArmyButtonGroup.onClickEvent += ClickArmy;
            GatherGroupSwitches08(m_ArmyButtonGroup, out m_ArmyButton);
        }

        if (m_ElementButtonGroup != null)
        {
            m_ElementButtonGroup.onClickEvent += ClickElement;
            GatherGroupSwitches08(m_ElementButtonGroup, out m_ElementButton);
        }

        // The first popup seeds the shared status from the buttons' initial states; later popups
        // restore the last applied state onto the buttons instead, matching status slots to
        // buttons by position.
        if (m_ArmyStatus == null && m_ArmyButton != null)
        {
            m_ArmyStatus = new bool[m_ArmyButton.Length];
            m_ArmyStatus = m_ArmyButton.Select(n => n.IsOn).ToArray();
        }
        else if (m_ArmyButton != null)
        {
            for (int i = 0; i < m_ArmyButton.Length; i++)
            {
                m_ArmyButton[i].IsOn = m_ArmyStatus[i];
            }
        }

        if (m_ElementStatus == null && m_ElementButton != null)
        {
            m_ElementStatus = new bool[m_ElementButton.Length];
            m_ElementStatus = m_ElementButton.Select(n => n.IsOn).ToArray();
        }
        else if (m_ElementButton != null)
        {
            for (int i = 0; i < m_ElementButton.Length; i++)
            {
                m_ElementButton[i].IsOn = m_ElementStatus[i];
            }
        }
    }

    /// <summary>
    /// 軍配属ボタンを押したタイミング
    /// </summary>
    /// <param name="buttonIndex"></param>
    private void ClickArmy(int buttonIndex)
    {
        SoundManager.PlaySE(1u, false);
        // Only the on-screen switches change here; the static status is left untouched until the
        // apply button is pressed.
        ApplyGroupToggle18(m_ArmyButton, buttonIndex);
    }

    /// <summary>
    /// 属性ボタンを押したタイミング
    /// </summary>
    /// <param name="buttonIndex"></param>
    private void ClickElement(int buttonIndex)
    {
        SoundManager.PlaySE(1u, false);
        ApplyGroupToggle18(m_ElementButton, buttonIndex);
    }

    /// <summary>
    /// ボタンが押された時に行われる操作
    /// </summary>
    /// <param name="buttonIndex"></param>
    protected override void OnButtonPressed(int buttonIndex)
    {
        base.OnButtonPressed(buttonIndex);

        // Index 1 is apply; every other index, including the 0 sent by OnCancel, counts as cancel.
        if (buttonIndex == 1)
        {
            //適応した場合
            SoundManager.PlaySE(2u, false);
            // The toggles must be copied into the status before Filtering runs, because Filtering
            // reads only the static arrays, never the buttons.
            SetButtonStatus();

            var filteringTargetCardList = Filtering(m_TargetCardList);

            if (m_Call != null)
            {
                m_Call(filteringTargetCardList);
            }
        }
        else
        {
            //キャンセルの場合
            SoundManager.PlaySE(3u, false);
        }

        // Both paths close the popup, so each press ends the popup whether or not the callback
        // ran.
        Close();
    }

    /// <summary>
    /// 閉じる操作はキャンセル扱い
    /// </summary>
    private void OnCancel()
    {
        OnButtonPressed(0);
    }

    /// <summary>
    /// フィルター画面を表示する
    /// </summary>
    /// <param name="targetCardList"></param>
    /// <param name="onResult"></param>
    public void Open(List<uint> targetCardList, System.Action<List<uint>> onResult)
    {
        // Closing through the base popup routes to OnCancel; the list and callback are stored
        // after the base Open and are read only when a button is pressed.
        Open(TextLocalizer.GetText(TextCategory.Menu, "common_filter", string.Empty),
            OnCancel);
        m_TargetCardList = targetCardList;
        m_Call = onResult;
    }

    /// <summary>
    /// ボタンの状態を結果に反映する
    /// </summary>
    private void SetButtonStatus()
    {
        for (int i = 0; i < m_ArmyButton.Length; i++)
        {
            m_ArmyStatus[i] = m_ArmyButton[i].IsOn;
        }
        for (int i = 0; i < m_ElementButton.Length; i++)
        {
            m_ElementStatus[i] = m_ElementButton[i].IsOn;
        }

    }

    /// <summary>
    /// 現在のステータスでカードをフィルタリングする
    /// </summary>
    /// <param name="targetCardList"></param>
    /// <returns></returns>
    public static List<uint> Filtering(List<uint> targetCardList)
    {
        // Before any status exists, the input list itself is returned rather than a filtered copy.
        if (m_ArmyStatus == null || m_ElementStatus == null)
        {
            return targetCardList;
        }

        return targetCardList.Where(IsMatchFilter).ToList();
    }

    /// <summary>
    /// フィルター条件に合うかを確認する
    /// </summary>
    /// <param name="cardId"></param>
    /// <returns></returns>
    static bool IsMatchFilter(uint cardId)
    {
        // A card matches through its character's union id and its own element id, and both checks
        // must pass.
        var cardMaster = MasterTable<CardMaster>.Get(cardId.ToString());
        var materialArmyEnum = MasterTable<CharacterMaster>.Get(cardMaster.CharaId.ToString()).UnionId;

        return IsMatchArmy(materialArmyEnum) && IsMatchElement(cardMaster.ElementId);
    }

    /// <summary>
    /// フィルターのステータスを初期化
    /// </summary>
    public static void SetDefaultStatus()
    {
        // Slot 0 of each array is set on, but the matching code reads from index 1 onward, so with
        // only these defaults both selected lists are empty and Filtering returns an empty list.
        m_ArmyStatus = new bool[PresetValues.Length + 1];
        m_ElementStatus = new bool[4];

        m_ArmyStatus[0] = true;
        m_ElementStatus[0] = true;
    }

    /// <summary>
    /// 軍のON OFFを確認し
    /// trueになった軍の値を返す
    /// </summary>
    /// <returns></returns>
    private static List<uint> GetSelectedArmyIds()
    {
        List<uint> result = new List<uint> { };
        if (m_ArmyStatus == null)
        {
            return result;
        }

        // Slot i maps to PresetValues[i - 1]; for example, slots 1 and 3 being on yield
        // PresetValues[0] and PresetValues[2].
        for (uint index = 1; index < m_ArmyStatus.Length; index++)
        {
            if (m_ArmyStatus[index])
            {
                result.Add(PresetValues[index - 1]);
            }
        }
        return result;
    }

    /// <summary>
    /// 属性のON OFFを確認し
    /// trueになった属性の値を返す
    /// </summary>
    /// <returns></returns>
    static List<int> GetSelectedElements()
    {
        List<int> result = new List<int> { };
        if (m_ElementStatus == null)
        {
            return result;
        }

        // Here the slot index itself is the element id: status [true, false, true, false] yields
        // the list {2}.
        for (uint index = 1; index < m_ElementStatus.Length; index++)
        {
            if (m_ElementStatus[index])
            {
                result.Add((int)index);
            }
        }
        return result;
    }

    /// <summary>
    /// 属性フィルターに合うかを確認する
    /// </summary>
    /// <param name="elementId"></param>
    /// <returns></returns>
    static bool IsMatchElement(int elementId)
    {
        var status = true;
        var maid = GetSelectedElements();

        // When no element is selected, no card passes.
        if (maid.Count == 0)
        {
            return false;
        }

        var flag = maid.Any(x => x == elementId);
        return flag == status;
    }

    /// <summary>
    /// 軍フィルターに合うかを確認する
    /// 100以上はまとめて扱う
    /// </summary>
    /// <param name="unionId"></param>
    /// <returns></returns>
    private static bool IsMatchArmy(uint unionId)
    {
        var status = true;
        var argh = GetSelectedArmyIds();

        if (argh.Count == 0)
        {
            return false;
        }

        // A selected id of 100 stands for every union id of 100 or more: selecting 100 passes
        // union 105, while selecting 3 passes only union 3.
        var flag = argh.Any(x => x == unionId || (x == 100 && unionId >= 100));
        return flag == status;
    }
}
