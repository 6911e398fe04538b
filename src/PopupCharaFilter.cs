/*
 * Keeps a character army filter in a static bool array that outlives each popup instance. Start
 * restores the switches from it, OK saves the switches back into it, and the static Filtering
 * methods keep only ids whose character's UnionId matches a selected army.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class PopupCharaFilter : FilterPopupBase
{
	[Header("--重視する軍ボタン管理")]
	[SerializeField]
	MenuButtonGroup m_ArmyButtonGroup;
	SwitchObject[] m_ArmySwitchObject;
	Action<bool> okCancelCallback;
	/// <summary>
	/// Null means no filter; entry 0 maps to no army, and entry i from 1 up stands for
	/// PresetValues[i - 1].
	/// </summary>
	static bool[] tmp_OptionsSelectableList;

	void Start()
	{
		if (m_ArmyButtonGroup != null)
		{
			m_ArmyButtonGroup.onClickEvent += OnClickArmyButton;

			GatherGroupSwitches08(m_ArmyButtonGroup, out m_ArmySwitchObject);
		}

		// The first popup seeds the shared array from the switch defaults; later popups show the
		// saved choice instead.
		if (tmp_OptionsSelectableList == null && m_ArmySwitchObject != null)
		{
			tmp_OptionsSelectableList = new bool[m_ArmySwitchObject.Length];
			tmp_OptionsSelectableList = m_ArmySwitchObject.Select(switchObject => switchObject.IsOn).ToArray();
		}
		else
		{
			for (int i = 0; i < m_ArmySwitchObject.Length; ++i)
			{
				m_ArmySwitchObject[i].IsOn = tmp_OptionsSelectableList[i];
			}
		}
	}

	public void Open(Action<bool> callback)
	{
		// Closing the popup this way runs as button 0, so it counts as cancel.
		Open(TextLocalizer.GetText(TextCategory.Menu, "common_filter", string.Empty), () => { OnButtonPressed(0); });
		okCancelCallback = callback;
	}
	protected override void OnButtonPressed(int value)
	{
		base.OnButtonPressed(value);
		// Only value 1 (OK) stores the switches, so cancelling leaves the earlier filter in place.
		if (value == 1)
		{
			SoundManager.PlaySE(2u, false);
			if (m_ArmySwitchObject != null)
				tmp_OptionsSelectableList = m_ArmySwitchObject.Select(switchObject => switchObject.IsOn).ToArray();
		}
		else
			SoundManager.PlaySE(3u, false);

		if (okCancelCallback != null)
			okCancelCallback(value == 1);

		Close();
	}
	void OnClickArmyButton(int index)
	{
		SoundManager.PlaySE(1u, false);
		ApplyGroupToggle18(m_ArmySwitchObject, index);
	}

	public static List<uint> Filtering(List<uint> sortedIds)
	{
		if (tmp_OptionsSelectableList == null) return sortedIds;

		return sortedIds.Where(id => FilteringById(id)).ToList();
	}

	static bool FilteringById(uint id)
	{
		CharacterMaster c = MasterTable<CharacterMaster>.Get(id.ToString());
		return Filtering(c.UnionId); // ここでキャラ力が重視する軍をもつかフィルター
	}

	static bool Filtering(uint column)
	{
		bool result = true;

		List<uint> mustFilteringList = GetSelectedArmyList();
		if(mustFilteringList.Count == 0) return false;
		// An entry of 100 matches any UnionId of 100 or more, so with {100} selected a UnionId of
		// 105 passes.
		return mustFilteringList.Any(a => a == column || (a == 100u && column >= 100u)) == result;
	}

	public static List<T> Filtering<T>(List<T> ids, Func<T, uint> getColumn)
	{
		if (tmp_OptionsSelectableList == null) return ids;
		// getColumn must yield a character id, since FilteringById looks it up in CharacterMaster.
		return ids.Where(obj => FilteringById(getColumn(obj))).ToList();
	}


	static List<uint> GetSelectedArmyList()
	{
		var idList = new List<uint>();
		if (tmp_OptionsSelectableList == null) return idList;
		for (uint i = 1; i < tmp_OptionsSelectableList.Length; i++)
		{
			if(tmp_OptionsSelectableList[i])
				idList.Add(PresetValues[i - 1]);
		}
		return idList;
	}

	public static void SetDefaultStatus()
	{
		// With only entry 0 set, no army is selected, so the Filtering methods return empty lists
		// until one is picked.
		tmp_OptionsSelectableList = new bool[PresetValues.Length + 1];
		tmp_OptionsSelectableList[0] = (true);
	}
}
