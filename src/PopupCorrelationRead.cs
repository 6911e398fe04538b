/*
 * Shows a popup built from a DisplayRecord: the title goes to the title-and-action Open overload,
 * the text goes to m_Message, and the button label is formatted from a localized string and the
 * union name looked up in MasterTable<UnionMaster>. The Show, Open and close methods set
 * UtilScrollRectSe.SeAllowed before doing anything else. The Show methods then run base.Init,
 * store the optional onClosed callback, and open the popup with one of this class's close methods
 * as its action. Close paths play a SoundManager SE index and call base.Close. The button handlers
 * also add a Closing handler first, and in this class only those handlers run the stored callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupCorrelationRead : PopupBase
{
	/// <summary>
	/// Close-only variant: sets SeAllowed, plays SE 0 with true, then closes. It adds no Closing
	/// handler, so this class does not run m_OnClosed on this path. The other CloseWith methods,
	/// OnEnter and OnPopupDismissed follow the same three steps with their own flag, SE index and
	/// bool.
	/// </summary>
	public void CloseWithSeZeroLoop()
	{
		this.m_ScrollRectSe.SeAllowed = true;
		SoundManager.PlaySE(0U, true);
		base.Close();
	}

	/// <summary>
	/// Closing handler; the popup argument is ignored. The null check is needed because every Show
	/// and Open overload defaults onClosed to null, and invoking a null Action throws
	/// NullReferenceException. The other OnClosingInvoke handlers have the same body and differ
	/// only in which method subscribes them.
	/// </summary>
	private void OnClosingInvokeHold(PopupBase popup)
	{
		if (this.m_OnClosed != null)
		{
			this.m_OnClosed();
		}
	}

	private void OnClosingInvokeState(PopupBase popup)
	{
		if (this.m_OnClosed != null)
		{
			this.m_OnClosed();
		}
	}

	/// <summary>
	/// Button-handler variant. The Closing subscription is made before base.Close so the handler is
	/// already attached when the close starts. If the order were swapped, a close that raises
	/// Closing at once would skip m_OnClosed. The buttonIndex argument is not read.
	/// </summary>
	protected virtual void OnOpenSeZeroAndClose(int buttonIndex)
	{
		this.m_ScrollRectSe.SeAllowed = true;
		SoundManager.PlaySE(0U, false);
		// Closing is added to with +=, not replaced, so each call attaches one more copy. If two
		// calls reach this line before Closing fires, m_OnClosed runs once per copy still
		// attached.
		base.Closing += this.OnClosingInvokePulse;
		base.Close();
	}

	protected virtual void OnOpenSeTwoLoopClose(int buttonIndex)
	{
		this.m_ScrollRectSe.SeAllowed = true;
		SoundManager.PlaySE(2U, true);
		base.Closing += this.OnClosingInvokeLoop;
		base.Close();
	}

	protected virtual void OnOpenSeSevenNoLoop(int buttonIndex)
	{
		this.m_ScrollRectSe.SeAllowed = true;
		SoundManager.PlaySE(7U, true);
		base.Closing += this.OnClosingInvokeSeven;
		base.Close();
	}

	protected virtual void OnOpenSeSevenClose(int buttonIndex)
	{
		// Same steps as the button handlers above, except that SeAllowed is turned off rather than
		// on before the close.
		this.m_ScrollRectSe.SeAllowed = false;
		SoundManager.PlaySE(7U, true);
		base.Closing += this.OnClosingInvokeState;
		base.Close();
	}

	protected virtual void OnOpenSeFiveClose(int buttonIndex)
	{
		this.m_ScrollRectSe.SeAllowed = true;
		SoundManager.PlaySE(5U, true);
		base.Closing += this.OnClosingInvokeClose;
		base.Close();
	}

	private void OnClosingInvokeSeven(PopupBase popup)
	{
		if (this.m_OnClosed != null)
		{
			this.m_OnClosed();
		}
	}

	private void OnClosingInvokeLoop(PopupBase popup)
	{
		if (this.m_OnClosed != null)
		{
			this.m_OnClosed();
		}
	}

	private void OnClosingInvokePulse(PopupBase popup)
	{
		if (this.m_OnClosed != null)
		{
			this.m_OnClosed();
		}
	}

	protected virtual void OnOpenSeTwoCoinOff(int buttonIndex)
	{
		this.m_ScrollRectSe.SeAllowed = false;
		SoundManager.PlaySE(2U, true);
		// SeAllowed goes off, SE 2 plays with true, and OnClosingInvokeOff forwards to the stored
		// callback; several handlers share that same subscriber.
		base.Closing += this.OnClosingInvokeOff;
		base.Close();
	}

	protected virtual void OnOpenSeEightScrollOff(int buttonIndex)
	{
		this.m_ScrollRectSe.SeAllowed = true;
		SoundManager.PlaySE(8U, false);
		base.Closing += this.OnClosingInvokeEight;
		base.Close();
	}

	protected virtual void OnOpenSeFiveScrollPulse(int buttonIndex)
	{
		this.m_ScrollRectSe.SeAllowed = true;
		SoundManager.PlaySE(5U, true);
		base.Closing += this.OnClosingInvokeCoin;
		base.Close();
	}

	public void CloseWithLoopSix()
	{
		this.m_ScrollRectSe.SeAllowed = true;
		SoundManager.PlaySE(6U, true);
		base.Close();
	}

	public void CloseWithSeOneNoLoop()
	{
		this.m_ScrollRectSe.SeAllowed = false;
		SoundManager.PlaySE(1U, true);
		base.Close();
	}

	public void CloseWithSeSevenNoLoop()
	{
		this.m_ScrollRectSe.SeAllowed = false;
		SoundManager.PlaySE(7U, false);
		base.Close();
	}

	/// <summary>
	/// Show variant that keeps SeAllowed on while opening and uses OnEnter as the popup's action.
	/// The Show methods share one body and differ only in that starting flag and in which close
	/// method they pass to Open.
	/// </summary>
	public void ShowWithScrollEnabled(DisplayRecord record, Action onClosed = null)
	{
		this.m_ScrollRectSe.SeAllowed = true;
		// Init runs after the flag is set and before any field is filled. m_OnClosed is then
		// overwritten, so a callback from an earlier show is dropped, even when onClosed is null.
		base.Init();
		this.m_OnClosed = onClosed;
		// The UnionId's string form is the table key; for example, an id of 12 is looked up as
		// "12". A null record throws NullReferenceException here, before Open is reached.
		UnionMaster union = MasterTable<UnionMaster>.Get(record.UnionId.ToString());
		// When no UnionMaster matches, m_ButtonText keeps whatever text it already had, such as
		// the label from a previous show.
		if (union != null)
		{
			// The localized format string receives UnionName as argument 0.
			this.m_ButtonText.text = string.Format(TextLocalizer.GetText(PopupCorrelationRead.ButtonFormatKey, string.Empty), union.UnionName);
		}
		this.m_Message.text = record.Text;
		// The action passed here runs through the title-and-action Open overload. OnEnter turns
		// SeAllowed off and closes, so this show starts with the flag on and ends with it off.
		this.Open(record.Title, new Action(this.OnEnter));
	}

	public void ShowWithScrollDisabled(DisplayRecord record, Action onClosed = null)
	{
		this.m_ScrollRectSe.SeAllowed = false;
		base.Init();
		this.m_OnClosed = onClosed;
		UnionMaster union = MasterTable<UnionMaster>.Get(record.UnionId.ToString());
		if (union != null)
		{
			this.m_ButtonText.text = string.Format(TextLocalizer.GetText(PopupCorrelationRead.ButtonFormatKey, string.Empty), union.UnionName);
		}
		this.m_Message.text = record.Text;
		// Passes CloseWithSeSevenCoin, which closes with SeAllowed off and SE 7 with true.
		// ShowWithScrollOff uses the same action.
		this.Open(record.Title, new Action(this.CloseWithSeSevenCoin));
	}

	public void CloseWithSeOneScrollOff()
	{
		this.m_ScrollRectSe.SeAllowed = false;
		SoundManager.PlaySE(1U, false);
		base.Close();
	}

	public void CloseWithScrollOn()
	{
		this.m_ScrollRectSe.SeAllowed = true;
		SoundManager.PlaySE(5U, true);
		base.Close();
	}

	private void OnClosingInvokeScroll(PopupBase popup)
	{
		if (this.m_OnClosed != null)
		{
			this.m_OnClosed();
		}
	}

	public void CloseWithSeTwoCoin()
	{
		this.m_ScrollRectSe.SeAllowed = false;
		SoundManager.PlaySE(2U, true);
		base.Close();
	}

	/// <summary>
	/// OpenEnd variant: base.OpenEnd runs first and SeAllowed is set afterwards, so the flag ends
	/// on the value chosen here. The other OnOpenEnd and FinishOpen methods differ only in that
	/// value.
	/// </summary>
	public virtual void OnOpenEndCoinOnAlt()
	{
		base.OpenEnd();
		this.m_ScrollRectSe.SeAllowed = true;
	}

	public virtual void OnOpenEndCoinOn()
	{
		base.OpenEnd();
		this.m_ScrollRectSe.SeAllowed = true;
	}

	public virtual void OnOpenEndScrollOffPulse()
	{
		base.OpenEnd();
		this.m_ScrollRectSe.SeAllowed = false;
	}

	public virtual void OnOpenEndScrollOnDeferred()
	{
		base.OpenEnd();
		this.m_ScrollRectSe.SeAllowed = true;
	}

	private void OnClosingInvokeOff(PopupBase popup)
	{
		if (this.m_OnClosed != null)
		{
			this.m_OnClosed();
		}
	}

	private void OnClosingInvokeClose(PopupBase popup)
	{
		if (this.m_OnClosed != null)
		{
			this.m_OnClosed();
		}
	}

	private void OnClosingInvokeFive(PopupBase popup)
	{
		if (this.m_OnClosed != null)
		{
			this.m_OnClosed();
		}
	}

	/// <summary>
	/// Opens with SeAllowed on, but closes through CloseWithSeTwoCoin, which turns it off again.
	/// </summary>
	public void ShowWithScrollLinked(DisplayRecord record, Action onClosed = null)
	{
		this.m_ScrollRectSe.SeAllowed = true;
		base.Init();
		this.m_OnClosed = onClosed;
		UnionMaster union = MasterTable<UnionMaster>.Get(record.UnionId.ToString());
		if (union != null)
		{
			this.m_ButtonText.text = string.Format(TextLocalizer.GetText(PopupCorrelationRead.ButtonFormatKey, string.Empty), union.UnionName);
		}
		this.m_Message.text = record.Text;
		this.Open(record.Title, new Action(this.CloseWithSeTwoCoin));
	}

	public void CloseWithSeThreeNoLoop()
	{
		this.m_ScrollRectSe.SeAllowed = false;
		SoundManager.PlaySE(3U, false);
		base.Close();
	}

	protected virtual void OnOpenSeSixClose(int buttonIndex)
	{
		this.m_ScrollRectSe.SeAllowed = true;
		SoundManager.PlaySE(6U, true);
		base.Closing += this.OnClosingInvoke;
		base.Close();
	}

	public void ShowWithScrollOff(DisplayRecord record, Action onClosed = null)
	{
		this.m_ScrollRectSe.SeAllowed = false;
		base.Init();
		this.m_OnClosed = onClosed;
		UnionMaster union = MasterTable<UnionMaster>.Get(record.UnionId.ToString());
		if (union != null)
		{
			this.m_ButtonText.text = string.Format(TextLocalizer.GetText(PopupCorrelationRead.ButtonFormatKey, string.Empty), union.UnionName);
		}
		this.m_Message.text = record.Text;
		this.Open(record.Title, new Action(this.CloseWithSeSevenCoin));
	}

	public virtual void OnOpenEndScrollOnLinked()
	{
		base.OpenEnd();
		this.m_ScrollRectSe.SeAllowed = true;
	}

	public void CloseWithSeSevenLoop()
	{
		this.m_ScrollRectSe.SeAllowed = true;
		SoundManager.PlaySE(7U, true);
		base.Close();
	}

	protected virtual void OnOpenSeFourClose(int buttonIndex)
	{
		this.m_ScrollRectSe.SeAllowed = false;
		SoundManager.PlaySE(4U, false);
		base.Closing += this.OnClosingInvokeHold;
		base.Close();
	}

	/// <summary>
	/// Action for ShowAndRestoreScroll: keeps SeAllowed on through the close and plays SE 4 with
	/// false.
	/// </summary>
	public void OnPopupDismissed()
	{
		this.m_ScrollRectSe.SeAllowed = true;
		SoundManager.PlaySE(4U, false);
		base.Close();
	}

	public void CloseWithSeSevenNoLoopAlt()
	{
		this.m_ScrollRectSe.SeAllowed = true;
		SoundManager.PlaySE(7U, true);
		base.Close();
	}

	private void OnClosingInvokeCoin(PopupBase popup)
	{
		if (this.m_OnClosed != null)
		{
			this.m_OnClosed();
		}
	}

	/// <summary>
	/// Override of the base button handler: turns SeAllowed off, plays SE 2 with false, and
	/// subscribes OnClosingInvoke before closing so the stored callback runs when Closing is
	/// raised. buttonIndex is not read, so every index takes the same path.
	/// </summary>
	protected override void OnButtonPressed(int buttonIndex)
	{
		this.m_ScrollRectSe.SeAllowed = false;
		SoundManager.PlaySE(2U, false);
		base.Closing += this.OnClosingInvoke;
		base.Close();
	}

	public void CloseWithSeOneLoop()
	{
		this.m_ScrollRectSe.SeAllowed = true;
		SoundManager.PlaySE(1U, true);
		base.Close();
	}

	public void CloseWithSeThreeLoop()
	{
		this.m_ScrollRectSe.SeAllowed = false;
		SoundManager.PlaySE(3U, false);
		base.Close();
	}

	public void CloseWithSeFiveNoLoop()
	{
		this.m_ScrollRectSe.SeAllowed = false;
		SoundManager.PlaySE(5U, true);
		base.Close();
	}

	public void CloseWithLoopTwo()
	{
		this.m_ScrollRectSe.SeAllowed = true;
		SoundManager.PlaySE(2U, true);
		base.Close();
	}

	/// <summary>
	/// Same starting flag and action as Open(DisplayRecord, Action): SeAllowed off, with OnEnter as
	/// the action.
	/// </summary>
	public void ShowWithScrollHold(DisplayRecord record, Action onClosed = null)
	{
		this.m_ScrollRectSe.SeAllowed = false;
		base.Init();
		this.m_OnClosed = onClosed;
		UnionMaster union = MasterTable<UnionMaster>.Get(record.UnionId.ToString());
		if (union != null)
		{
			this.m_ButtonText.text = string.Format(TextLocalizer.GetText(PopupCorrelationRead.ButtonFormatKey, string.Empty), union.UnionName);
		}
		this.m_Message.text = record.Text;
		this.Open(record.Title, new Action(this.OnEnter));
	}

	public void ShowWithScrollHeld(DisplayRecord record, Action onClosed = null)
	{
		this.m_ScrollRectSe.SeAllowed = false;
		base.Init();
		this.m_OnClosed = onClosed;
		UnionMaster union = MasterTable<UnionMaster>.Get(record.UnionId.ToString());
		if (union != null)
		{
			this.m_ButtonText.text = string.Format(TextLocalizer.GetText(PopupCorrelationRead.ButtonFormatKey, string.Empty), union.UnionName);
		}
		this.m_Message.text = record.Text;
		// CloseWithSeThreeLoop plays SE 3 with false and leaves SeAllowed off.
		this.Open(record.Title, new Action(this.CloseWithSeThreeLoop));
	}

	public void ShowWithScrollToggledOff(DisplayRecord record, Action onClosed = null)
	{
		this.m_ScrollRectSe.SeAllowed = false;
		base.Init();
		this.m_OnClosed = onClosed;
		UnionMaster union = MasterTable<UnionMaster>.Get(record.UnionId.ToString());
		if (union != null)
		{
			this.m_ButtonText.text = string.Format(TextLocalizer.GetText(PopupCorrelationRead.ButtonFormatKey, string.Empty), union.UnionName);
		}
		this.m_Message.text = record.Text;
		this.Open(record.Title, new Action(this.CloseWithSeSevenLoop));
	}

	public void ShowWithCoinOff(DisplayRecord record, Action onClosed = null)
	{
		this.m_ScrollRectSe.SeAllowed = false;
		base.Init();
		this.m_OnClosed = onClosed;
		UnionMaster union = MasterTable<UnionMaster>.Get(record.UnionId.ToString());
		if (union != null)
		{
			this.m_ButtonText.text = string.Format(TextLocalizer.GetText(PopupCorrelationRead.ButtonFormatKey, string.Empty), union.UnionName);
		}
		this.m_Message.text = record.Text;
		// The action CloseWithSeTwoLoop turns SeAllowed back on as it closes, the opposite of the
		// flag this show starts with.
		this.Open(record.Title, new Action(this.CloseWithSeTwoLoop));
	}

	public void CloseWithSeFiveLoop()
	{
		this.m_ScrollRectSe.SeAllowed = true;
		SoundManager.PlaySE(5U, true);
		base.Close();
	}

	public virtual void OnOpenEndScrollOnArmed()
	{
		base.OpenEnd();
		this.m_ScrollRectSe.SeAllowed = true;
	}

	private void OnClosingInvokeEight(PopupBase popup)
	{
		if (this.m_OnClosed != null)
		{
			this.m_OnClosed();
		}
	}

	protected virtual void OnOpenSeFiveScrollOff(int buttonIndex)
	{
		this.m_ScrollRectSe.SeAllowed = false;
		SoundManager.PlaySE(5U, false);
		// Any of the OnClosingInvoke handlers would give the same result here, since they all run
		// the same null-checked callback.
		base.Closing += this.OnClosingInvokeOff;
		base.Close();
	}

	protected virtual void OnOpenSeTwoScrollOn(int buttonIndex)
	{
		this.m_ScrollRectSe.SeAllowed = true;
		SoundManager.PlaySE(2U, false);
		base.Closing += this.OnClosingInvokeScroll;
		base.Close();
	}

	protected virtual void OnOpenSeTwoScrollPulse(int buttonIndex)
	{
		this.m_ScrollRectSe.SeAllowed = false;
		SoundManager.PlaySE(2U, false);
		base.Closing += this.OnClosingInvokePulse;
		base.Close();
	}

	protected virtual void OnOpenSeSevenCoin(int buttonIndex)
	{
		this.m_ScrollRectSe.SeAllowed = false;
		SoundManager.PlaySE(7U, true);
		base.Closing += this.OnClosingInvokeCoin;
		base.Close();
	}

	/// <summary>
	/// Action for ShowWithScrollDisabled and ShowWithScrollOff.
	/// </summary>
	public void CloseWithSeSevenCoin()
	{
		this.m_ScrollRectSe.SeAllowed = false;
		SoundManager.PlaySE(7U, true);
		base.Close();
	}

	public void CloseWithLoopFour()
	{
		this.m_ScrollRectSe.SeAllowed = false;
		SoundManager.PlaySE(4U, true);
		base.Close();
	}

	public virtual void OnOpenEndScrollOffDeferred()
	{
		base.OpenEnd();
		this.m_ScrollRectSe.SeAllowed = false;
	}

	public virtual void OnOpenEndScrollOnHold()
	{
		base.OpenEnd();
		this.m_ScrollRectSe.SeAllowed = true;
	}

	public virtual void OnOpenEndScrollOnCoin()
	{
		base.OpenEnd();
		this.m_ScrollRectSe.SeAllowed = true;
	}

	public virtual void OnOpenEndScrollOffHold()
	{
		base.OpenEnd();
		this.m_ScrollRectSe.SeAllowed = false;
	}

	protected virtual void OnOpenSeThreeScroll(int buttonIndex)
	{
		this.m_ScrollRectSe.SeAllowed = true;
		SoundManager.PlaySE(3U, false);
		base.Closing += this.OnClosingInvokeScroll;
		base.Close();
	}

	protected virtual void OnOpenSeSixNoLoop(int buttonIndex)
	{
		this.m_ScrollRectSe.SeAllowed = false;
		SoundManager.PlaySE(6U, true);
		base.Closing += this.OnClosingInvokeOff;
		base.Close();
	}

	protected virtual void OnOpenSeEightClose(int buttonIndex)
	{
		this.m_ScrollRectSe.SeAllowed = true;
		SoundManager.PlaySE(8U, true);
		base.Closing += this.OnClosingInvokeScroll;
		base.Close();
	}

	public virtual void OnOpenEndScrollOn()
	{
		base.OpenEnd();
		this.m_ScrollRectSe.SeAllowed = true;
	}

	protected virtual void OnOpenSeEightScrollOn(int buttonIndex)
	{
		this.m_ScrollRectSe.SeAllowed = true;
		SoundManager.PlaySE(8U, false);
		base.Closing += this.OnClosingInvokeOff;
		base.Close();
	}

	/// <summary>
	/// Like OpenEnd, but leaves SeAllowed off after base.OpenEnd.
	/// </summary>
	public virtual void FinishOpenAndHideScroll()
	{
		base.OpenEnd();
		this.m_ScrollRectSe.SeAllowed = false;
	}

	public virtual void FinishOpenAndHideScrollAlt()
	{
		base.OpenEnd();
		this.m_ScrollRectSe.SeAllowed = false;
	}

	protected virtual void OnOpenSeSevenScrollOff(int buttonIndex)
	{
		this.m_ScrollRectSe.SeAllowed = false;
		SoundManager.PlaySE(7U, false);
		base.Closing += this.OnClosingInvokeHold;
		base.Close();
	}

	protected virtual void OnOpenSeSevenScroll(int buttonIndex)
	{
		this.m_ScrollRectSe.SeAllowed = true;
		SoundManager.PlaySE(7U, true);
		// OnClosingInvokeQueued is subscribed both here and by OnOpenSeFourScrollOn.
		base.Closing += this.OnClosingInvokeQueued;
		base.Close();
	}

	protected virtual void OnOpenSeFourScrollOn(int buttonIndex)
	{
		this.m_ScrollRectSe.SeAllowed = true;
		SoundManager.PlaySE(4U, false);
		base.Closing += this.OnClosingInvokeQueued;
		base.Close();
	}

	protected virtual void OnOpenSeFiveScrollOn(int buttonIndex)
	{
		this.m_ScrollRectSe.SeAllowed = true;
		SoundManager.PlaySE(5U, true);
		base.Closing += this.OnClosingInvokeFive;
		base.Close();
	}

	public virtual void OnOpenEndScrollOffLinked()
	{
		base.OpenEnd();
		this.m_ScrollRectSe.SeAllowed = false;
	}

	/// <summary>
	/// Opens with SeAllowed on and closes through OnPopupDismissed, which keeps it on.
	/// </summary>
	public void ShowAndRestoreScroll(DisplayRecord record, Action onClosed = null)
	{
		this.m_ScrollRectSe.SeAllowed = true;
		base.Init();
		this.m_OnClosed = onClosed;
		UnionMaster union = MasterTable<UnionMaster>.Get(record.UnionId.ToString());
		if (union != null)
		{
			this.m_ButtonText.text = string.Format(TextLocalizer.GetText(PopupCorrelationRead.ButtonFormatKey, string.Empty), union.UnionName);
		}
		this.m_Message.text = record.Text;
		this.Open(record.Title, new Action(this.OnPopupDismissed));
	}

	public void ShowWithScrollArmed(DisplayRecord record, Action onClosed = null)
	{
		this.m_ScrollRectSe.SeAllowed = true;
		base.Init();
		this.m_OnClosed = onClosed;
		UnionMaster union = MasterTable<UnionMaster>.Get(record.UnionId.ToString());
		if (union != null)
		{
			this.m_ButtonText.text = string.Format(TextLocalizer.GetText(PopupCorrelationRead.ButtonFormatKey, string.Empty), union.UnionName);
		}
		this.m_Message.text = record.Text;
		// CloseWithSeThreeNoLoop turns SeAllowed off as it closes.
		this.Open(record.Title, new Action(this.CloseWithSeThreeNoLoop));
	}

	private void OnClosingInvokeQueued(PopupBase popup)
	{
		if (this.m_OnClosed != null)
		{
			this.m_OnClosed();
		}
	}

	public void ShowWithScrollPulseAlt(DisplayRecord record, Action onClosed = null)
	{
		this.m_ScrollRectSe.SeAllowed = true;
		base.Init();
		this.m_OnClosed = onClosed;
		UnionMaster union = MasterTable<UnionMaster>.Get(record.UnionId.ToString());
		if (union != null)
		{
			this.m_ButtonText.text = string.Format(TextLocalizer.GetText(PopupCorrelationRead.ButtonFormatKey, string.Empty), union.UnionName);
		}
		this.m_Message.text = record.Text;
		this.Open(record.Title, new Action(this.CloseWithScrollOn));
	}

	public void CloseWithSeTwoLoop()
	{
		this.m_ScrollRectSe.SeAllowed = true;
		SoundManager.PlaySE(2U, true);
		base.Close();
	}

	public void CloseWithSeZeroNoLoop()
	{
		this.m_ScrollRectSe.SeAllowed = false;
		SoundManager.PlaySE(0U, true);
		base.Close();
	}

	public virtual void OnOpenEndScrollOffArmed()
	{
		base.OpenEnd();
		this.m_ScrollRectSe.SeAllowed = false;
	}

	/// <summary>
	/// Default show path: SeAllowed starts off and the action is OnEnter. The OpenEnd override
	/// turns the flag on when it is called.
	/// </summary>
	public void Open(DisplayRecord record, Action onClosed = null)
	{
		this.m_ScrollRectSe.SeAllowed = false;
		base.Init();
		this.m_OnClosed = onClosed;
		UnionMaster union = MasterTable<UnionMaster>.Get(record.UnionId.ToString());
		if (union != null)
		{
			this.m_ButtonText.text = string.Format(TextLocalizer.GetText(PopupCorrelationRead.ButtonFormatKey, string.Empty), union.UnionName);
		}
		this.m_Message.text = record.Text;
		this.Open(record.Title, new Action(this.OnEnter));
	}

	/// <summary>
	/// Action for Open, ShowWithScrollEnabled and ShowWithScrollHold. It turns SeAllowed off, plays
	/// SE 6 with false and closes without adding a Closing handler.
	/// </summary>
	public void OnEnter()
	{
		this.m_ScrollRectSe.SeAllowed = false;
		SoundManager.PlaySE(6U, false);
		base.Close();
	}

	/// <summary>
	/// SeAllowed is written after base.OpenEnd, so it is true when this returns. Show paths that
	/// start with the flag off get it back on here when this override is called.
	/// </summary>
	public override void OpenEnd()
	{
		base.OpenEnd();
		this.m_ScrollRectSe.SeAllowed = true;
	}

	protected virtual void OnOpenSeThreeClose(int buttonIndex)
	{
		this.m_ScrollRectSe.SeAllowed = false;
		SoundManager.PlaySE(3U, true);
		base.Closing += this.OnClosingInvokeOff;
		base.Close();
	}

	public virtual void OnOpenEndScrollOnSeven()
	{
		base.OpenEnd();
		this.m_ScrollRectSe.SeAllowed = true;
	}

	public virtual void OnOpenEndScrollOffAlt()
	{
		base.OpenEnd();
		this.m_ScrollRectSe.SeAllowed = false;
	}

	public virtual void OnOpenEndScrollOffCoin()
	{
		base.OpenEnd();
		this.m_ScrollRectSe.SeAllowed = false;
	}

	public virtual void OnOpenEndScrollOnPulse()
	{
		base.OpenEnd();
		this.m_ScrollRectSe.SeAllowed = true;
	}

	protected virtual void OnOpenSeTwoScroll(int buttonIndex)
	{
		this.m_ScrollRectSe.SeAllowed = true;
		SoundManager.PlaySE(2U, false);
		base.Closing += this.OnClosingInvokeClose;
		base.Close();
	}

	public void ShowWithScrollPulse(DisplayRecord record, Action onClosed = null)
	{
		this.m_ScrollRectSe.SeAllowed = true;
		base.Init();
		this.m_OnClosed = onClosed;
		UnionMaster union = MasterTable<UnionMaster>.Get(record.UnionId.ToString());
		if (union != null)
		{
			this.m_ButtonText.text = string.Format(TextLocalizer.GetText(PopupCorrelationRead.ButtonFormatKey, string.Empty), union.UnionName);
		}
		this.m_Message.text = record.Text;
		this.Open(record.Title, new Action(this.CloseWithSeOneNoLoop));
	}

	/// <summary>
	/// Subscribed by OnButtonPressed and OnOpenSeSixClose.
	/// </summary>
	private void OnClosingInvoke(PopupBase popup)
	{
		if (this.m_OnClosed != null)
		{
			this.m_OnClosed();
		}
	}

	/// <summary>
	/// Receives record.Text on each show.
	/// </summary>
	[SerializeField]
	[Header("--メッセージ")]
	private Text m_Message;

	/// <summary>
	/// Label formatted with the union name; left unchanged when the union lookup finds nothing.
	/// </summary>
	[SerializeField]
	[Header("--ボタンテキスト")]
	private Text m_ButtonText;

	[Header("--アトラス")]
	[SerializeField]
	private UnityUIAtlas m_Atlas;

	/// <summary>
	/// Its SeAllowed flag is written by almost every method here. Whichever write comes last around
	/// an open or close decides its state.
	/// </summary>
	[SerializeField]
	[Header("--スクロールSE")]
	private UtilScrollRectSe m_ScrollRectSe;

	/// <summary>
	/// Optional callback stored by the Show and Open methods and run only by the OnClosingInvoke
	/// handlers; when null, nothing runs.
	/// </summary>
	private Action m_OnClosed;

	/// <summary>
	/// Localization key for the button label format, passed to TextLocalizer.GetText with
	/// string.Empty as the second argument.
	/// </summary>
	private static readonly string ButtonFormatKey = "correlation_popup_button_format";
}
