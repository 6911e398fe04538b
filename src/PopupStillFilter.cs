/*
 * Shows a still-image filter popup with two groups of switches, one for army and one for kind, and
 * passes the filtered still list back through a callback. Switch states live in static arrays, so
 * a choice made once carries over to every later popup and to RunFilter. Open restores those
 * states, sets the localized texts and opens the base popup. Only the decision button saves the
 * switches and runs the filter while the popup closes. Cancel discards the edits, because the next
 * Open restores the saved arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class PopupStillFilter : FilterPopupBase
{
    [UnityEngine.SerializeField]
    [UnityEngine.HeaderAttribute("--軍ボタン管理")]
    private MenuButtonGroup m_ArmyButtonGroup;

    [UnityEngine.SerializeField]
    [UnityEngine.HeaderAttribute("--種別ボタン管理")]
    private MenuButtonGroup m_TypeButtonGroup;

    [UnityEngine.SerializeField]
    private UnityEngine.UI.Text m_TxtSubTitleArmy;

    [UnityEngine.SerializeField]
    private UnityEngine.UI.Text m_TxtSubTitleAKind;

    [UnityEngine.SerializeField]
    private UnityEngine.UI.Text[] m_TextsArmy;

    [UnityEngine.SerializeField]
    private UnityEngine.UI.Text[] m_TextsKind;

    [UnityEngine.SerializeField]
    private UnityEngine.UI.Text[] m_TextsPopupButton;

    private SwitchObject[] m_ArmySwitches;

    private SwitchObject[] m_KindSwitches;

    /// <summary>
    /// Shared by all instances and null until the first Open. Index 0 matches the first switch of
    /// each group, and the filter never reads it.
    /// </summary>
    private static bool[] s_ArmyStates;

    private static bool[] s_KindStates;

    private Action<List<StillData>> m_OnFiltered;

    private List<StillData> m_StillList = new List<StillData>();

    private static readonly string TitleKey = "common_filter";

    private static readonly string ArmySubTitleKey = "common_army";

    private static readonly string KindSubTitleKey = "stillstory_class";

    private static readonly string[] ArmyTextKeys = new string[]
    {
        "common_all_army",
        "common_army_name_1",
        "common_army_name_2",
        "common_army_name_3",
        "common_army_name_4",
        "common_army_name_5",
        "common_army_name_6",
        "common_etc"
    };

    private static readonly string[] KindTextKeys = new string[]
    {
        "eventstory_popup_button_all",
        "skinship_cardstory_btn",
        "skinship_evolution_btn"
    };

    private static readonly string[] PopupButtonKeys = new string[]
    {
        "common_decision",
        "common_yameru"
    };

    public PopupStillFilter()
    {
    }

    public void Open(List<StillData> stills, Action<List<StillData>> onFiltered)
    {
        m_OnFiltered = onFiltered;
        m_StillList = stills;
        m_ArmyButtonGroup.onClickEvent += OnArmyButtonClicked;
        m_TypeButtonGroup.onClickEvent += OnKindButtonClicked;
        GatherGroupSwitches08(m_ArmyButtonGroup, out m_ArmySwitches);
        GatherGroupSwitches08(m_TypeButtonGroup, out m_KindSwitches);

        // The first Open copies the switches' scene defaults. Later Opens write the saved states
        // back, which assumes each group keeps the same switch count.
        if (s_ArmyStates == null)
        {
            s_ArmyStates = m_ArmySwitches.Select(s => s.IsOn).ToArray();
        }
        else
        {
            for (int i = 0; i < m_ArmySwitches.Length; i++)
            {
                m_ArmySwitches[i].IsOn = s_ArmyStates[i];
            }
        }

        if (s_KindStates == null)
        {
            s_KindStates = m_KindSwitches.Select(IsSwitchOn).ToArray();
        }
        else
        {
            for (int i = 0; i < m_KindSwitches.Length; i++)
            {
                m_KindSwitches[i].IsOn = s_KindStates[i];
            }
        }

        m_TxtSubTitleArmy.text = TextLocalizer.GetText(ArmySubTitleKey, string.Empty);
        m_TxtSubTitleAKind.text = TextLocalizer.GetText(KindSubTitleKey, string.Empty);

        // Each key fills two Text objects in a row, so m_TextsArmy needs at least 16 entries and
        // m_TextsKind at least 6.
        for (int i = 0; i < ArmyTextKeys.Length; i++)
        {
            string text = TextLocalizer.GetText(ArmyTextKeys[i], string.Empty);
            m_TextsArmy[i * 2].text = text;
            m_TextsArmy[i * 2 + 1].text = text;
        }

        for (int i = 0; i < KindTextKeys.Length; i++)
        {
            string text = TextLocalizer.GetText(KindTextKeys[i], string.Empty);
            m_TextsKind[i * 2].text = text;
            m_TextsKind[i * 2 + 1].text = text;
        }

        for (int i = 0; i < PopupButtonKeys.Length; i++)
        {
            m_TextsPopupButton[i].text = TextLocalizer.GetText(PopupButtonKeys[i], string.Empty);
        }

        Open(TextLocalizer.GetText(TitleKey, string.Empty), OnCloseButton);
    }

    protected override void OnButtonPressed(int index)
    {
        base.OnButtonPressed(index);
        // Index 0 (cancel, and the close button through OnCloseButton) only closes. Index 1 hooks
        // the filter into Closing before Close, so the callback runs as the popup closes.
        if (index == 0)
        {
            SoundManager.PlaySE(3u, false);
        }
        else if (index == 1)
        {
            SoundManager.PlaySE(2u, false);
            Closing += OnClosingApplyFilter;
        }
        Close();
    }

    /// <summary>
    /// Before any Open has set the states, returns the input list itself. Afterwards it builds a
    /// new list of stills whose army and kind are both selected, so with every switch past index 0
    /// off, the list is empty.
    /// </summary>
    public static List<StillData> RunFilter(List<StillData> stills)
    {
        if (s_KindStates == null)
        {
            return stills;
        }
        List<StillData> result = new List<StillData>();
        for (int i = 0; i < stills.Count; i++)
        {
            if (IsArmySelected(stills[i].UnionId) && IsKindSelected(stills[i].Kind))
            {
                result.Add(stills[i]);
            }
        }
        return result;
    }

    private void OnCloseButton()
    {
        OnButtonPressed(0);
    }

    private void OnArmyButtonClicked(int index)
    {
        SoundManager.PlaySE(1u, false);
        ApplyGroupToggle18(m_ArmySwitches, index);
    }

    private void OnKindButtonClicked(int index)
    {
        SoundManager.PlaySE(1u, false);
        ApplyGroupToggle18(m_KindSwitches, index);
    }

    /// <summary>
    /// Saving comes first because RunFilter reads the static arrays, not the live switches.
    /// </summary>
    private void OnClosingApplyFilter(PopupBase popup)
    {
        SaveSwitchStates();
        m_OnFiltered(RunFilter(m_StillList));
    }

    private void SaveSwitchStates()
    {
        for (int i = 0; i < m_KindSwitches.Length; i++)
        {
            s_KindStates[i] = m_KindSwitches[i].IsOn;
        }
        for (int i = 0; i < m_ArmySwitches.Length; i++)
        {
            s_ArmyStates[i] = m_ArmySwitches[i].IsOn;
        }
    }

    private static bool IsSwitchOn(SwitchObject switchObject)
    {
        return switchObject.IsOn;
    }

    /// <summary>
    /// Maps switch i to PresetValues[i - 1]. For example, with switches 1 and 3 on, the list is
    /// PresetValues[0] and PresetValues[2].
    /// </summary>
    private static List<uint> GetSelectedArmyIds()
    {
        List<uint> ids = new List<uint>();
        for (int i = 1; i < s_ArmyStates.Length; i++)
        {
            if (s_ArmyStates[i])
            {
                ids.Add(FilterPopupBase.PresetValues[i - 1]);
            }
        }
        return ids;
    }

    /// <summary>
    /// The switch index itself becomes the kind, so with switch 2 on, the list holds (StillKind)2.
    /// The switch order must match the enum values.
    /// </summary>
    private static List<StillData.StillKind> GetSelectedKinds()
    {
        List<StillData.StillKind> kinds = new List<StillData.StillKind>();
        for (int i = 1; i < s_KindStates.Length; i++)
        {
            if (s_KindStates[i])
            {
                kinds.Add((StillData.StillKind)i);
            }
        }
        return kinds;
    }

    /// <summary>
    /// Rebuilds the selected id list on every call, so RunFilter does this once per still.
    /// </summary>
    private static bool IsArmySelected(uint unionId)
    {
        List<uint> ids = GetSelectedArmyIds();
        for (int i = 0; i < ids.Count; i++)
        {
            if (ids[i] == unionId)
            {
                return true;
            }
        }
        return false;
    }

    private static bool IsKindSelected(StillData.StillKind kind)
    {
        List<StillData.StillKind> kinds = GetSelectedKinds();
        for (int i = 0; i < kinds.Count; i++)
        {
            if (kinds[i] == kind)
            {
                return true;
            }
        }
        return false;
    }
}
