/*
 * Declares the lookup enums for the shared UI (button slots, title icons, button layouts, menu
 * kinds) and two small holders that keep a copy of the BP and SP time labels' text. Several enum
 * members are aliases with the same number as another member, so code can use a screen-specific
 * name and still land on an existing slot or icon. Each capture method reads the owner's label
 * text and stores it in the holder's one string field. The value shown is whatever the label held
 * at that call.
 */
using System;
using UnityEngine;

public partial class CommonUI : CommonBehaviour<CommonUI>
{
	#region Enum

	/// <summary>
	/// Back through SPPlus take the values 0 to 4, and Length is 5, the count of real buttons, so
	/// it can size a per-button array. A new button must go before Length, or Length stops matching
	/// the count.
	/// </summary>
	public enum ButtonId
	{
		Back = 0,
		Top,
		StonePlus,
		BPPlus,
		SPPlus,
		Length,

		/// <summary>The home button: the top button's slot (after Length, so the count stays).</summary>
		Home = Top,
	}

	/// <summary>
	/// Only five numbers are in use, 0 to 4, and the aliases reuse them. Because Battle and Area
	/// are one constant, a switch cannot list both as cases without a duplicate label error.
	/// ToString on a shared value may print either name.
	/// </summary>
	public enum TitleKind
	{
		Battle = 0,
		Gacha,
		Other,
		Relation,
		Story,
		/// <summary>The battle areas' title; it shares the battle icon.</summary>
		Area = Battle,
		/// <summary>Profile pages share the relation icon; album and shop titles the other icon.</summary>
		Profile = Relation,
		Album = Other,
		Purchase = Other,
	}

	/// <summary>
	/// The five layouts take the values 0 to 4. This enum has no Length member to count them.
	/// </summary>
	public enum ButtonLayout
	{
		LayoutA=0,
		LayoutB,
		LayoutC,
		LayoutD,
		LayoutE,

		/// <summary>The card edit screen: in skinship mode with the crystal items (LayoutE), else LayoutA.</summary>
		CardEditSkinshipOnlyBackAndHome = LayoutE,
		/// <summary>
		/// Because this name equals LayoutA (0), comparing a layout to it is the same as comparing
		/// to LayoutA.
		/// </summary>
		CardEditSkinshipAbleOnlyBackAndHome = LayoutA,
	}

	/// <summary>
	/// None is -1, below every real kind, and Length is 6, the count of Story through PvPConfirm.
	/// Check for None before using a kind as an index into anything sized by Length.
	/// </summary>
	public enum MenuKind
	{
		None = -1,
		Story = 0,
		MainStory,
		SkinShip,
		Battle,
		PvPSelect,
		PvPConfirm,
		Length,
	}

	#endregion

	#region TimeCapture

	private sealed partial class BpTimeCapture
	{
		/// <summary>
		/// This is null until the first capture, and each capture replaces it. Strings are
		/// immutable, so later label changes do not alter a value already stored here.
		/// </summary>
		internal string CachedBpTimeText;

		/// <summary>
		/// Each CaptureBpTimeText method in this class makes the same copy of
		/// owner.m_BPTimeText.text. The nested private class can read the owner's private label
		/// field. A null owner throws NullReferenceException before the store, leaving the earlier
		/// value in place.
		/// </summary>
		internal void CaptureBpTimeText01(CommonUI owner)
		{
			CachedBpTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText02(CommonUI owner)
		{
			CachedBpTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText03(CommonUI owner)
		{
			CachedBpTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText04(CommonUI owner)
		{
			CachedBpTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText05(CommonUI owner)
		{
			CachedBpTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText06(CommonUI owner)
		{
			CachedBpTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText07(CommonUI owner)
		{
			CachedBpTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText08(CommonUI owner)
		{
			CachedBpTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText09(CommonUI owner)
		{
			CachedBpTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText10(CommonUI owner)
		{
			CachedBpTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText11(CommonUI owner)
		{
			CachedBpTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText12(CommonUI owner)
		{
			CachedBpTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText13(CommonUI owner)
		{
			CachedBpTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText14(CommonUI owner)
		{
			CachedBpTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText15(CommonUI owner)
		{
			CachedBpTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText16(CommonUI owner)
		{
			CachedBpTimeText = owner.m_BPTimeText.text;
		}

		/// <summary>
		/// Same copy as the rest, so whichever capture runs last decides the cached text.
		/// </summary>
		internal void CaptureBpTimeText17(CommonUI owner)
		{
			CachedBpTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText18(CommonUI owner)
		{
			CachedBpTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText19(CommonUI owner)
		{
			CachedBpTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText20(CommonUI owner)
		{
			CachedBpTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText21(CommonUI owner)
		{
			CachedBpTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText22(CommonUI owner)
		{
			CachedBpTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText23(CommonUI owner)
		{
			CachedBpTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText24(CommonUI owner)
		{
			CachedBpTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText25(CommonUI owner)
		{
			CachedBpTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText26(CommonUI owner)
		{
			CachedBpTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText27(CommonUI owner)
		{
			CachedBpTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText28(CommonUI owner)
		{
			CachedBpTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText29(CommonUI owner)
		{
			// Same copy as the others, which overwrites the cached text again.
			CachedBpTimeText = owner.m_BPTimeText.text;
		}
	}

	/// <summary>
	/// Mirrors BpTimeCapture for the SP label. This class is not partial, so its one field and 38
	/// capture methods are all it has.
	/// </summary>
	private sealed class SpTimeCapture
	{
		/// <summary>
		/// Holds the latest SP label text read by a capture. It is null until the first call, and
		/// each call replaces it.
		/// </summary>
		internal string capturedTime;

		/// <summary>
		/// Each CaptureSpTimeText method copies owner.m_SPTimeText.text into capturedTime. A null
		/// owner throws before the assignment, so the previous value survives.
		/// </summary>
		internal void CaptureSpTimeText01(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText02(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText03(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText04(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText05(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText06(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText07(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText08(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText09(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText10(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText11(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText12(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText13(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText14(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText15(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText16(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		/// <summary>
		/// Identical to the other SP captures, so calling two in a row keeps only the second read.
		/// </summary>
		internal void CaptureSpTimeText17(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText18(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText19(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText20(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText21(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText22(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText23(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText24(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText25(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText26(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText27(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText28(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText29(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText30(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText31(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText32(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText33(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText34(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText35(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText36(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText37(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}

		/// <summary>
		/// Same read and store as the others. The last capture made wins.
		/// </summary>
		internal void CaptureSpTimeText38(CommonUI owner)
		{
			capturedTime = owner.m_SPTimeText.text;
		}
	}

	#endregion
}
