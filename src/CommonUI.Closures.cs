using System;
using UnityEngine;

public partial class CommonUI : CommonBehaviour<CommonUI>
{
	// The values that the static setters hand to Access: each class carries its values into the
	// callback, which receives only the header and writes them to its labels and gauge.

	private sealed class FrontRootCapture
	{
		internal Transform CachedFrontRoot;

		internal void CaptureFrontRoot27(CommonUI ui)
		{
			CachedFrontRoot = ui.m_FrontRoot;
		}
	}

	private sealed class MagicQuartz1Closure
	{
		internal int Quartz1Value;

		internal void RefreshQuartz05(CommonUI ui)
		{
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.NumericalString(Quartz1Value);
		}

		internal void ApplyQuartz1Text6(CommonUI ui)
		{
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.NumericalString(Quartz1Value);
		}
	}

	private sealed class MagicQuartz2Closure
	{
		internal int Quartz2Value;

		internal void ApplyQuartz2Text20(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.NumericalString(Quartz2Value);
		}

		internal void ApplyQuartz2Text8(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.NumericalString(Quartz2Value);
		}
	}

	private sealed class MagicQuartz3Closure
	{
		internal int Quartz3Value;

		internal void ApplyQuartz3Text20(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = NumberFormatter.NumericalString(Quartz3Value);
		}
	}

	private sealed class MagicQuartz4Closure
	{
		internal int Quartz4Value;

		internal void ApplyQuartz4Text34(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.NumericalString(Quartz4Value);
		}
	}

	private sealed class StoneNumClosure
	{
		internal int StoneNumberValue;

		internal void RefreshStoneNumber31(CommonUI ui)
		{
			ui.m_StoneNumText.text = NumberFormatter.NumericalString(StoneNumberValue);
		}
	}

	private sealed class KeyNumClosure
	{
		internal int KeyNumberValue;

		internal void RefreshKeyNumber43(CommonUI ui)
		{
			ui.m_KeyNumText.text = NumberFormatter.NumericalString(KeyNumberValue);
		}
	}

	private sealed class GachaPointLabelUpdater
	{
		internal int GachaPointValue;

		internal void RefreshGachaPoint26(CommonUI ui)
		{
			ui.m_GachaPointNumText.text = NumberFormatter.NumericalString(GachaPointValue);
		}
	}

	/// <summary>Shows the first SpriteLimit SP icons and hides the rest.</summary>
	private sealed class SpNumClosure
	{
		internal int SpriteLimit;

		internal void ApplySpNum(CommonUI ui)
		{
			for (int i = 0; i < ui.m_SpList.Length; i++)
			{
				ui.m_SpList[i].SetActive(i < SpriteLimit);
			}
		}
	}

	private sealed class AlphaClosure
	{
		internal float CanvasAlpha;

		internal void SetCanvasAlpha14(CommonUI ui)
		{
			ui.m_CanvasGroup.alpha = CanvasAlpha;
		}
	}

	/// <summary>Picks the title icon of Kind (MenuIconNames is ordered like TitleKind).</summary>
	private sealed class SpTitleClosure
	{
		internal TitleKind Kind;
		internal string IconName;

		internal void ApplyTitle(CommonUI ui)
		{
			int index = (int)Kind;
			if (index >= 0 && index < MenuIconNames.Length)
			{
				IconName = MenuIconNames[index];
			}
		}
	}

	/// <summary>
	/// The BP gauge: CurrentBp of MaxBp with Text as its label, or (SetKeyInfo) the BP count bp and
	/// the time left until the next point, nextTimeMillis on the server's clock, with
	/// globalTimeDifference the server's clock minus the local one in milliseconds.
	/// </summary>
	private sealed class BpClosure
	{
		internal long CurrentBp;
		internal long MaxBp;
		internal string Text;
		internal long bp;
		internal long nextTimeMillis;
		internal string globalTimeDifference;

		internal void ApplyBp(CommonUI ui)
		{
			ui.m_BpGage.Initialize(CurrentBp, MaxBp, Text);
		}

		internal void ApplyBpWithOverlay(CommonUI ui)
		{
			ui.m_BPRoot.SetActive(true);
			ui.m_BpGage.Initialize(CurrentBp, MaxBp, Text);
		}

		internal void ApplyBpWithCallback(CommonUI ui)
		{
			ui.m_BpGage.Initialize(CurrentBp, MaxBp, Text);
			ui.m_BPNumText.text = NumberFormatter.NumericalString(CurrentBp);
		}

		internal void ApplyBpInfo(CommonUI ui)
		{
			long difference;
			if (!long.TryParse(globalTimeDifference, out difference))
			{
				difference = 0;
			}
			long serverNow = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + difference;
			TimeSpan left = TimeSpan.FromMilliseconds(Math.Max(0, nextTimeMillis - serverNow));
			ui.m_BPNumText.text = NumberFormatter.NumericalString(bp);
			ui.m_BPTimeText.text = FormatTimespan(left);
		}
	}

	/// <summary>Moves the BP gauge by addBp over time seconds.</summary>
	private sealed class BpAdder
	{
		internal long addBp;
		internal float time;

		internal void ApplyAddBp(CommonUI ui)
		{
			ui.m_BpGage.SetValue(addBp, time);
		}
	}
}
