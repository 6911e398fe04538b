/*
 * Shows a popup listing union choices as buttons, each built from one RemoteDataRecord's UnionId
 * and SingleValue.PriceValue, and closes it through a set of small handlers. Each Show-style
 * method first fills a ComponentPool of button items under one root, giving every item its index,
 * the shared onSelect callback and a boolean chosen by comparing the index with selectedIndex. It
 * then writes the static ScreenManager.FadeEnabled, sets this GameObject's active state and calls
 * the two-argument Open with one parameterless close handler. Each close handler writes
 * FadeEnabled again, plays one sound effect id and calls Close, so the fade flag is shared state
 * touched both on opening and on closing.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Inherits Open(string, Action), Close and OnButtonPressed from PopupBase; every method here ends
/// in one of those calls.
/// </summary>
public class PopupGachaUnionChange : PopupBase {

	#region SerializeField
	/// <summary>
	/// Parent transform that the pooled button items are placed under; every Show method passes it
	/// as the third ComponentPool argument.
	/// </summary>
	[SerializeField] private Transform m_GachaUnionBtnRoot = null;
	/// <summary>
	/// Template item that ComponentPool uses as the source for the buttons, one requested per
	/// record.
	/// </summary>
	[SerializeField] private GachaUnionChangeBtnItem m_GachaUnionChangeBtnItem = null;
	#endregion


#region warnings
	/// <summary>
	/// Every handler in this region has the same three steps: PopupBase's OnButtonPressed through
	/// base, one PlaySE call, then Close. Because they call base rather than this, they skip the
	/// override of OnButtonPressed below, so its id 2 sound is not played as well. Only the id and
	/// the boolean differ between them.
	/// </summary>
	protected virtual void OnUnionChangeRefreshed(int buttonIndex) { base.OnButtonPressed(buttonIndex); SoundManager.PlaySE(3U, true); Close(); }
	protected virtual void OnUnionChangeSwapped(int buttonIndex) { base.OnButtonPressed(buttonIndex); SoundManager.PlaySE(4U, true); Close(); }
	/// <summary>
	/// Same id 4 as OnUnionChangeSwapped but with false; for example Swapped passes (4, true) and
	/// Previous passes (4, false).
	/// </summary>
	protected virtual void OnUnionChangePrevious(int buttonIndex) { base.OnButtonPressed(buttonIndex); SoundManager.PlaySE(4U, false); Close(); }
	protected virtual void OnUnionChangeNext(int buttonIndex) { base.OnButtonPressed(buttonIndex); SoundManager.PlaySE(0U, true); Close(); }
	protected virtual void OnUnionChangeRejected(int buttonIndex) { base.OnButtonPressed(buttonIndex); SoundManager.PlaySE(6U, true); Close(); }
	protected virtual void OnUnionChangeCommitted(int buttonIndex) { base.OnButtonPressed(buttonIndex); SoundManager.PlaySE(7U, true); Close(); }
	protected virtual void OnUnionChangeUnlocked(int buttonIndex) { base.OnButtonPressed(buttonIndex); SoundManager.PlaySE(4U, true); Close(); }
	protected virtual void OnUnionChangeLocked(int buttonIndex) { base.OnButtonPressed(buttonIndex); SoundManager.PlaySE(4U, true); Close(); }
	/// <summary>
	/// Shares id 8 with true with OnUnionChangeResumed and OnUnionChangeSlotTapped.
	/// </summary>
	protected virtual void OnUnionChangeTimedOut(int buttonIndex) { base.OnButtonPressed(buttonIndex); SoundManager.PlaySE(8U, true); Close(); }
	protected virtual void OnUnionChangeSelected(int buttonIndex) { base.OnButtonPressed(buttonIndex); SoundManager.PlaySE(4U, true); Close(); }
	protected virtual void OnUnionChangePaused(int buttonIndex) { base.OnButtonPressed(buttonIndex); SoundManager.PlaySE(4U, false); Close(); }
	protected virtual void OnUnionChangeClosed(int buttonIndex) { base.OnButtonPressed(buttonIndex); SoundManager.PlaySE(3U, false); Close(); }
	protected virtual void OnUnionChangeLoaded(int buttonIndex) { base.OnButtonPressed(buttonIndex); SoundManager.PlaySE(0U, true); Close(); }
	protected virtual void OnUnionChangeResumed(int buttonIndex) { base.OnButtonPressed(buttonIndex); SoundManager.PlaySE(8U, true); Close(); }
	protected virtual void OnUnionChangeRevealed(int buttonIndex) { base.OnButtonPressed(buttonIndex); SoundManager.PlaySE(0U, true); Close(); }
	/// <summary>
	/// Plays id 1 with false, the same pair as OnUnionChangeFocused.
	/// </summary>
	protected virtual void OnUnionChangeDragged(int buttonIndex) { base.OnButtonPressed(buttonIndex); SoundManager.PlaySE(1U, false); Close(); }
	protected virtual void OnUnionChangeQueued(int buttonIndex) { base.OnButtonPressed(buttonIndex); SoundManager.PlaySE(5U, true); Close(); }
	protected virtual void OnUnionChangeDeclined(int buttonIndex) { base.OnButtonPressed(buttonIndex); SoundManager.PlaySE(3U, false); Close(); }
	protected virtual void OnUnionChangeFocused(int buttonIndex) { base.OnButtonPressed(buttonIndex); SoundManager.PlaySE(1U, false); Close(); }
	/// <summary>
	/// Override of PopupBase's handler: presses routed through the virtual OnButtonPressed on this
	/// popup run the base logic first, then play id 2 with false, then close.
	/// </summary>
	protected override void OnButtonPressed(int buttonIndex) { base.OnButtonPressed(buttonIndex); SoundManager.PlaySE(2U, false); Close(); }
	protected virtual void OnUnionChangeAccepted(int buttonIndex) { base.OnButtonPressed(buttonIndex); SoundManager.PlaySE(1U, true); Close(); }
	protected virtual void OnUnionChangeSlotTapped(int buttonIndex) { base.OnButtonPressed(buttonIndex); SoundManager.PlaySE(8U, true); Close(); }
	protected virtual void OnUnionChangeMerged(int buttonIndex) { base.OnButtonPressed(buttonIndex); SoundManager.PlaySE(4U, true); Close(); }
	protected virtual void OnUnionChangeCleared(int buttonIndex) { base.OnButtonPressed(buttonIndex); SoundManager.PlaySE(3U, false); Close(); }
	protected virtual void OnUnionChangeOpened(int buttonIndex) { base.OnButtonPressed(buttonIndex); SoundManager.PlaySE(1U, true); Close(); }
	protected virtual void OnUnionChangeApplied(int buttonIndex) { base.OnButtonPressed(buttonIndex); SoundManager.PlaySE(4U, false); Close(); }
	protected virtual void OnUnionChangeHighlighted(int buttonIndex) { base.OnButtonPressed(buttonIndex); SoundManager.PlaySE(8U, false); Close(); }
	protected virtual void OnUnionChangeReleased(int buttonIndex) { base.OnButtonPressed(buttonIndex); SoundManager.PlaySE(8U, false); Close(); }
	/// <summary>
	/// Last handler of the region; id 3 with true matches OnUnionChangeRefreshed.
	/// </summary>
	protected virtual void OnUnionChangeRestored(int buttonIndex) { base.OnButtonPressed(buttonIndex); SoundManager.PlaySE(3U, true); Close(); }
#endregion

	/// <summary>
	/// Selected item gets false and all others get true; for 3 records with selectedIndex 1 the
	/// flags are true, false, true. With selectedIndex -1 or past the end every item gets true.
	/// Fade on, object inactive before Open, and RevertUnionChangeSlot as the close handler.
	/// </summary>
	public void ShowUnionChangeFromGacha(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		// When records is null no buttons are built, but the fade flag, active state and Open
		// below still run.
		if (records != null) {
			// One item is requested per record. The loop reads records[i] for each i below
			// items.Count, so the pool must not report more items than records.Count or the
			// indexer throws.
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, false);

			for (int i = 0; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				}
			}
		}

		// Written before Open so the static flag already holds this value when the popup opens;
		// the close handler overwrites it later.
		ScreenManager.FadeEnabled = true;

		// Active state is set before Open, so Open runs with the object inactive in this variant.
		base.gameObject.SetActive(false);
		// Resolves to the two-argument Open from PopupBase, not the four-argument overload in this
		// class, because the argument count differs; the handler is passed as a method group.
		Open(title, RevertUnionChangeSlot);
	}

	/// <summary>
	/// Both branches pass false, so every item is initialized with false whatever selectedIndex is.
	/// The pool gets true as its last argument, fade is on, the object is active, and
	/// ResetUnionChangeFlag closes.
	/// </summary>
	public void ShowUnionChangeKeepOpen(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, true);

			for (int i = 0; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				}
			}
		}

		ScreenManager.FadeEnabled = true;

		base.gameObject.SetActive(true);
		Open(title, ResetUnionChangeFlag);
	}

	/// <summary>
	/// Every item gets true in both branches. Fade is off and the object inactive before Open; the
	/// close handler ToggleUnionChangeFlagOn turns fade back on when it runs.
	/// </summary>
	public void ShowUnionChangeReturnFromDetail(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, false);

			for (int i = 0; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				}
			}
		}

		ScreenManager.FadeEnabled = false;

		base.gameObject.SetActive(false);
		Open(title, ToggleUnionChangeFlagOn);
	}

	/// <summary>
	/// The loop starts at 1, so record 0 is never read and item 0 gets no Init call here. With
	/// selectedIndex 0 no item matches, and for 3 records items 1 and 2 both get false. The
	/// selected item gets true; ContinueUnionChangeSlot closes with fade off.
	/// </summary>
	public void ShowUnionChangeFromList(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, true);

			for (int i = 1; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				}
			}
		}

		ScreenManager.FadeEnabled = true;

		base.gameObject.SetActive(false);
		Open(title, ContinueUnionChangeSlot);
	}

	/// <summary>
	/// Same item setup as ShowUnionChangeFromList (start at 1, selected true, others false), but
	/// fade is off before Open and ConfirmUnionChangeRoster turns it on when closing.
	/// </summary>
	public void ShowUnionChangeFromRoster(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, true);

			for (int i = 1; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				}
			}
		}

		ScreenManager.FadeEnabled = false;

		base.gameObject.SetActive(false);
		Open(title, ConfirmUnionChangeRoster);
	}

	/// <summary>
	/// Starts at index 1 and gives every item false. Fade off, object active, closed by
	/// ResetUnionChangeFlag.
	/// </summary>
	public void ShowUnionChangeOverlay(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, true);

			for (int i = 1; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				}
			}

		}
		ScreenManager.FadeEnabled = false;

		base.gameObject.SetActive(true);
		Open(title, ResetUnionChangeFlag);
	}

	/// <summary>
	/// Every item from index 0 gets false; fade off, object active, CloseUnionChangeHelp as the
	/// close handler.
	/// </summary>
	public void ShowUnionChangeAfterPurchase(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, true);

			for (int i = 0; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				}
			}
		}

		ScreenManager.FadeEnabled = false;

		base.gameObject.SetActive(true);
		Open(title, CloseUnionChangeHelp);
	}

	/// <summary>
	/// Selected item true, others false, starting at 0; fade on, active, and ExitUnionChangeSlot
	/// turns fade off on close.
	/// </summary>
	public void ShowUnionChangeWithSlot(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, true);

			for (int i = 0; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				}
			}
		}

		ScreenManager.FadeEnabled = true;

		base.gameObject.SetActive(true);
		Open(title, ExitUnionChangeSlot);
	}

	/// <summary>
	/// Pool built with false; every item gets false. Fade on, active, closed by
	/// ApproveUnionChangeRoster, which keeps fade on.
	/// </summary>
	public void ShowUnionChangeBanner(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, false);

			for (int i = 0; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				}
			}
		}

		ScreenManager.FadeEnabled = true;

		base.gameObject.SetActive(true);
		Open(title, ApproveUnionChangeRoster);
	}

	/// <summary>
	/// Every item gets true; fade off, inactive, closed by ResetUnionChangeScreen.
	/// </summary>
	public void ShowUnionChangeConfirm(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, true);

			for (int i = 0; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				}
			}
		}

		ScreenManager.FadeEnabled = false;

		base.gameObject.SetActive(false);
		Open(title, ResetUnionChangeScreen);
	}

	/// <summary>
	/// Selected true, others false, from index 0 with a false pool argument; fade off, inactive,
	/// closed by DismissUnionChangeBanner.
	/// </summary>
	public void ShowUnionChangeNotice(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, false);

			for (int i = 0; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				}
			}
		}

		ScreenManager.FadeEnabled = false;

		base.gameObject.SetActive(false);
		Open(title, DismissUnionChangeBanner);
	}

	/// <summary>
	/// From index 1 every item gets false; fade off here, and ReturnUnionChangeRoster sets it on
	/// when closing.
	/// </summary>
	public void ShowUnionChangeLeader(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, true);

			for (int i = 1; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				}
			}
		}

		ScreenManager.FadeEnabled = false;

		base.gameObject.SetActive(true);
		Open(title, ReturnUnionChangeRoster);
	}

	/// <summary>
	/// From index 1 every item gets true; same fade, active state and close handler as
	/// ShowUnionChangeReturnFromDetail.
	/// </summary>
	public void ShowUnionChangeMember(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, false);

			for (int i = 1; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				}
			}
		}

		ScreenManager.FadeEnabled = false;

		base.gameObject.SetActive(false);
		Open(title, ToggleUnionChangeFlagOn);
	}

    /// <summary>
    /// Fade off, id 5 with true, then close; the flag is written before Close so Close sees the new
    /// value.
    /// </summary>
    public void CancelUnionChangeFlag() {
		ScreenManager.FadeEnabled = false;
		SoundManager.PlaySE(5U, true);
		Close();
	}

	/// <summary>
	/// From index 1, selected false and others true: with 4 records and selectedIndex 2, items 1 to
	/// 3 get true, false, true. Fade on, active, ConfirmUnionChangeFree closes.
	/// </summary>
	public void ShowUnionChangeEnd(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, true);

			for (int i = 1; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				}
			}
		}

		ScreenManager.FadeEnabled = true;

		base.gameObject.SetActive(true);
		Open(title, ConfirmUnionChangeFree);
	}

	/// <summary>
	/// Same item flags as ShowUnionChangeEnd, but fade off and inactive; ActivateUnionChangeFlag
	/// turns fade on when closing.
	/// </summary>
	public void ShowUnionChangeApproval(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, true);

			for (int i = 1; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				}
			}
		}

		ScreenManager.FadeEnabled = false;

		base.gameObject.SetActive(false);
		Open(title, ActivateUnionChangeFlag);
	}

	/// <summary>
	/// From index 1 every item gets true; fade off, inactive, closed by AcceptUnionChangeRequest
	/// with fade on.
	/// </summary>
	public void ShowUnionChangeDetail(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, false);

			for (int i = 1; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				}
			}
		}

		ScreenManager.FadeEnabled = false;

		base.gameObject.SetActive(false);
		Open(title, AcceptUnionChangeRequest);
	}

	/// <summary>
	/// From index 1, selected true and others false, with a false pool argument; fade on, active,
	/// shares RevertUnionChangeSlot with ShowUnionChangeFromGacha.
	/// </summary>
	public void ShowUnionChangeStart(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, false);

			for (int i = 1; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				}
			}
		}

		ScreenManager.FadeEnabled = true;

		base.gameObject.SetActive(true);
		Open(title, RevertUnionChangeSlot);
	}

	/// <summary>
	/// From index 1, selected false and others true; fade off, active, closed by
	/// CloseUnionChangeDialog.
	/// </summary>
	public void ShowUnionChangeSummary(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, false);

			for (int i = 1; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				}
			}
		}

		ScreenManager.FadeEnabled = false;

		base.gameObject.SetActive(true);
		Open(title, CloseUnionChangeDialog);
	}

	/// <summary>
	/// Item flags match ShowUnionChangeFromList; fade on, inactive, and CloseUnionChangeHelp turns
	/// fade off on close.
	/// </summary>
	public void ShowUnionChangeRetry(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, true);

			for (int i = 1; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				}
			}
		}

		ScreenManager.FadeEnabled = true;

		base.gameObject.SetActive(false);
		Open(title, CloseUnionChangeHelp);
	}

	/// <summary>
	/// From index 1 every item gets false; fade off, inactive, closed by DismissUnionChangeOne.
	/// </summary>
	public void ShowUnionChangeCancel(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, true);

			for (int i = 1; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				}
			}
		}

		ScreenManager.FadeEnabled = false;

		base.gameObject.SetActive(false);
		Open(title, DismissUnionChangeOne);
	}

	/// <summary>
	/// Selected false, others true, from index 0; fade off, active, shares ExitUnionChangeSlot with
	/// ShowUnionChangeWithSlot.
	/// </summary>
	public void ShowUnionChangeSelectedSlot(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, true);

			for (int i = 0; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				}
			}
		}

		ScreenManager.FadeEnabled = false;

		base.gameObject.SetActive(true);
		Open(title, ExitUnionChangeSlot);
	}

	/// <summary>
	/// From index 1, selected false and others true; fade off, active, closed by
	/// DismissUnionChangeRefresh.
	/// </summary>
	public void ShowUnionChangeRefresh(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, true);

			for (int i = 1; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				}
			}
		}

		ScreenManager.FadeEnabled = false;

		base.gameObject.SetActive(true);
		Open(title, DismissUnionChangeRefresh);
	}

	/// <summary>
	/// Every item from index 0 gets true with a false pool argument; fade off, active, and
	/// PreviewUnionChangeSlot turns fade on when closing.
	/// </summary>
	public void ShowUnionChangeHelp(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, false);

			for (int i = 0; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				}
			}
		}

		ScreenManager.FadeEnabled = false;

		base.gameObject.SetActive(true);
		Open(title, PreviewUnionChangeSlot);
	}

	/// <summary>
	/// Selected true, others false, from index 0; fade off, active, closed by
	/// ReopenUnionChangeResult, which sets fade on.
	/// </summary>
	public void ShowUnionChangeResult(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, true);

			for (int i = 0; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				}
			}
		}

		ScreenManager.FadeEnabled = false;

		base.gameObject.SetActive(true);
		Open(title, ReopenUnionChangeResult);
	}

	/// <summary>
	/// Selected false, others true, from index 0; fade off, inactive, closed by
	/// CloseUnionChangeHelp.
	/// </summary>
	public void ShowUnionChangeWarning(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, false);

			for (int i = 0; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				}
			}
		}

		ScreenManager.FadeEnabled = false;

		base.gameObject.SetActive(false);
		Open(title, CloseUnionChangeHelp);
	}

	/// <summary>
	/// Same steps as CloseUnionChangeSummary and ContinueUnionChangeSlot: fade off, id 2 with
	/// false, close. ShowUnionChangeRefresh passes it as its close handler.
	/// </summary>
	public void DismissUnionChangeRefresh() {
		ScreenManager.FadeEnabled = false;
		SoundManager.PlaySE(2U, false);
		Close();
	}

	public void CloseUnionChangeSummary() {
		ScreenManager.FadeEnabled = false;
		SoundManager.PlaySE(2U, false);
		Close();
	}

	/// <summary>
	/// Fade off, id 5 with true; the same three values as CancelUnionChangeFlag.
	/// </summary>
	public void SkipUnionChangeAnimation() {
		ScreenManager.FadeEnabled = false;
		SoundManager.PlaySE(5U, true);
		Close();
	}

	/// <summary>
	/// Fade off, then id 3 with true, then close.
	/// </summary>
	public void ResumeUnionChangeFlow() {
		ScreenManager.FadeEnabled = false;
		SoundManager.PlaySE(3U, true);
		Close();
	}

	/// <summary>
	/// Selected true, others false, from index 0; fade on, active, closed by DismissUnionChangeOne
	/// with fade off.
	/// </summary>
	public void ShowUnionChangeOpening(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, false);

			for (int i = 0; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				}
			}
		}

		ScreenManager.FadeEnabled = true;

		base.gameObject.SetActive(true);
		Open(title, DismissUnionChangeOne);
	}

    /// <summary>
    /// Selected false, others true, from index 0; fade off, active, closed by ClearUnionChangeFlag.
    /// </summary>
    public void ShowUnionChangeSwap(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, true);

			for (int i = 0; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				}
			}
		}

		ScreenManager.FadeEnabled = false;

		base.gameObject.SetActive(true);
		Open(title, ClearUnionChangeFlag);
	}

	/// <summary>
	/// From index 1, selected true and others false; fade on, inactive, and ApplyUnionChangePreview
	/// keeps fade on when closing.
	/// </summary>
	public void ShowUnionChangePreview(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, true);

			for (int i = 1; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				}
			}
		}

		ScreenManager.FadeEnabled = true;

		base.gameObject.SetActive(false);
		Open(title, ApplyUnionChangePreview);
	}

	/// <summary>
	/// Four-argument overload of Open: selected item true, others false, from index 0, with fade on
	/// and the object active. Its inner Open call picks the two-argument base overload, so it does
	/// not call itself; ClosePopup is the close handler.
	/// </summary>
	public void Open(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, false);

			for (int i = 0; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				}
			}
		}

		ScreenManager.FadeEnabled = true;

		base.gameObject.SetActive(true);
		Open(title, ClosePopup);
	}

	/// <summary>
	/// Fade off, id 6 with false, then close; the handler used by the four-argument Open.
	/// </summary>
	public void ClosePopup() {
		ScreenManager.FadeEnabled = false;
		SoundManager.PlaySE(6U, false);
		Close();
	}

	/// <summary>
	/// Takes no list and builds nothing: fade on, id 7 with false, then close.
	/// ShowUnionChangeRemove passes it as its close handler.
	/// </summary>
	public void ShowUnionChangeTips() {
		ScreenManager.FadeEnabled = true;
		SoundManager.PlaySE(7U, false);
		Close();
	}

	/// <summary>
	/// Fade on, id 0 with true; used by ShowUnionChangeResult.
	/// </summary>
	public void ReopenUnionChangeResult() {
		ScreenManager.FadeEnabled = true;
		SoundManager.PlaySE(0U, true);
		Close();
	}

	/// <summary>
	/// Fade off, id 6 with true; shared by ShowUnionChangeFromGacha and ShowUnionChangeStart.
	/// </summary>
	public void RevertUnionChangeSlot() {
		ScreenManager.FadeEnabled = false;
		SoundManager.PlaySE(6U, true);
		Close();
	}

	/// <summary>
	/// Fade on, id 4 with true; used by ShowUnionChangeLeader.
	/// </summary>
	public void ReturnUnionChangeRoster() {
		ScreenManager.FadeEnabled = true;
		SoundManager.PlaySE(4U, true);
		Close();
	}

	/// <summary>
	/// Fade on, id 4 with false; used by ShowUnionChangeSecondary.
	/// </summary>
	public void OpenUnionChangeOverlay() {
		ScreenManager.FadeEnabled = true;
		SoundManager.PlaySE(4U, false);
		Close();
	}

	/// <summary>
	/// Fade off, id 3 with true; shared by ShowUnionChangeAfterPurchase, ShowUnionChangeRetry and
	/// ShowUnionChangeWarning.
	/// </summary>
	public void CloseUnionChangeHelp() {
		ScreenManager.FadeEnabled = false;
		SoundManager.PlaySE(3U, true);
		Close();
	}

	public void ResetUnionChangeScreen() {
		ScreenManager.FadeEnabled = false;
		SoundManager.PlaySE(5U, false);
		Close();
	}

	/// <summary>
	/// Fade on, id 6 with false; the handler for ShowUnionChangeFromRoster.
	/// </summary>
	public void ConfirmUnionChangeRoster() {
		ScreenManager.FadeEnabled = true;
		SoundManager.PlaySE(6U, false);
		Close();
	}

	public void ContinueUnionChangeSlot() {
		ScreenManager.FadeEnabled = false;
		SoundManager.PlaySE(2U, false);
		Close();
	}

	public void DismissUnionChangeBanner() {
		ScreenManager.FadeEnabled = false;
		SoundManager.PlaySE(3U, true);
		Close();
	}

	/// <summary>
	/// Fade off, id 5 with false, the same values as ResetUnionChangeScreen.
	/// </summary>
	public void ExitUnionChangeSlot() {
		ScreenManager.FadeEnabled = false;
		SoundManager.PlaySE(5U, false);
		Close();
	}

	/// <summary>
	/// Selected false, others true, from index 0; fade on, active, and ConfirmUnionChangeUnlock
	/// turns fade off on close.
	/// </summary>
	public void ShowUnionChangeUnlock(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, true);

			for (int i = 0; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				}
			}
		}

		ScreenManager.FadeEnabled = true;

		base.gameObject.SetActive(true);
		Open(title, ConfirmUnionChangeUnlock);
	}

	public void ConfirmUnionChangeUnlock() {
		ScreenManager.FadeEnabled = false;
		SoundManager.PlaySE(7U, true);
		Close();
	}

	/// <summary>
	/// Fade on, id 3 with true; shared by ShowUnionChangeApproval and ShowUnionChangeClosing.
	/// </summary>
	public void ActivateUnionChangeFlag() {
		ScreenManager.FadeEnabled = true;
		SoundManager.PlaySE(3U, true);
		Close();
	}

	public void DismissUnionChangeOne() {
		ScreenManager.FadeEnabled = false;
		SoundManager.PlaySE(3U, false);
		Close();
	}

    public void ClearUnionChangeFlag() {
		ScreenManager.FadeEnabled = false;
		SoundManager.PlaySE(1U, true);
		Close();
	}

	/// <summary>
	/// Fade on, id 4 with true, the same values as ReturnUnionChangeRoster; used by
	/// ShowUnionChangeReturnFromDetail and ShowUnionChangeMember.
	/// </summary>
	public void ToggleUnionChangeFlagOn() {
		ScreenManager.FadeEnabled = true;
		SoundManager.PlaySE(4U, true);
		Close();
	}

	public void AcceptUnionChangeRequest() {
		ScreenManager.FadeEnabled = true;
		SoundManager.PlaySE(8U, false);
		Close();
	}

	public void ApplyUnionChangePreview() {
		ScreenManager.FadeEnabled = true;
		SoundManager.PlaySE(6U, true);
		Close();
	}

	/// <summary>
	/// Fade off, id 1 with true, the same values as ClearUnionChangeFlag; used by
	/// ShowUnionChangeSummary and ShowUnionChangeQueue.
	/// </summary>
	public void CloseUnionChangeDialog() {
		ScreenManager.FadeEnabled = false;
		SoundManager.PlaySE(1U, true);
		Close();
	}

	public void ResetUnionChangeSummary() {
		ScreenManager.FadeEnabled = false;
		SoundManager.PlaySE(8U, true);
		Close();
	}

	/// <summary>
	/// Every item from index 0 gets true; fade off, inactive, and OpenUnionChangeOverlay turns fade
	/// on when closing.
	/// </summary>
	public void ShowUnionChangeSecondary(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, true);

			for (int i = 0; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				}
			}
		}

		ScreenManager.FadeEnabled = false;

		base.gameObject.SetActive(false);
		Open(title, OpenUnionChangeOverlay);
	}

	/// <summary>
	/// From index 1 every item gets true; same fade, active state and close handler as
	/// ShowUnionChangeApproval.
	/// </summary>
	public void ShowUnionChangeClosing(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, false);

			for (int i = 1; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				}
			}
		}

		ScreenManager.FadeEnabled = false;

		base.gameObject.SetActive(false);
		Open(title, ActivateUnionChangeFlag);
	}

	/// <summary>
	/// From index 1, selected false and others true; fade on, inactive, closed by
	/// CloseUnionChangeDialog with fade off.
	/// </summary>
	public void ShowUnionChangeQueue(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, true);

			for (int i = 1; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				}
			}
		}

		ScreenManager.FadeEnabled = true;

		base.gameObject.SetActive(false);
		Open(title, CloseUnionChangeDialog);
	}

	/// <summary>
	/// From index 1, selected false and others true, with a false pool argument; fade off,
	/// inactive, closed by ShowUnionChangeTips, which turns fade on.
	/// </summary>
	public void ShowUnionChangeRemove(string title, int selectedIndex, List<RemoteDataRecord> records, System.Action<int> onSelect) {
		if (records != null) {
			var items = new ComponentPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, records.Count, m_GachaUnionBtnRoot, false);

			for (int i = 1; i < items.Count; i++) {
				var item = items[i];
				if (i == selectedIndex) {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, false);
				} else {
					item.Init(i, records[i].UnionId, records[i].SingleValue.PriceValue, onSelect, true);
				}
			}
		}

		ScreenManager.FadeEnabled = false;

		base.gameObject.SetActive(false);
		Open(title, ShowUnionChangeTips);
	}

	/// <summary>
	/// Fade on, id 8 with false, the same values as AcceptUnionChangeRequest.
	/// </summary>
	public void ExitUnionChangeWithBack() {
		ScreenManager.FadeEnabled = true;
		SoundManager.PlaySE(8U, false);
		Close();
	}

	public void CancelUnionChangeQuiet() {
		ScreenManager.FadeEnabled = false;
		SoundManager.PlaySE(8U, true);
		Close();
	}

	/// <summary>
	/// Fade on, id 0 with true, the same values as ApproveUnionChangeRoster and
	/// ReopenUnionChangeResult.
	/// </summary>
	public void CloseUnionChangeIdle() {
		ScreenManager.FadeEnabled = true;
		SoundManager.PlaySE(0U, true);
		Close();
	}

	public void ConfirmUnionChangeFlag() {
		ScreenManager.FadeEnabled = true;
		SoundManager.PlaySE(5U, true);
		Close();
	}

	public void ApproveUnionChangeRoster() {
		ScreenManager.FadeEnabled = true;
		SoundManager.PlaySE(0U, true);
		Close();
	}

	/// <summary>
	/// Fade on, id 4 with false; used by ShowUnionChangeEnd.
	/// </summary>
	public void ConfirmUnionChangeFree() {
		ScreenManager.FadeEnabled = true;
		SoundManager.PlaySE(4U, false);
		Close();
	}

	public void DeclineUnionChangeRequest() {
		ScreenManager.FadeEnabled = false;
		SoundManager.PlaySE(5U, false);
		Close();
	}

	public void PreviewUnionChangeSlot() {
		ScreenManager.FadeEnabled = true;
		SoundManager.PlaySE(5U, true);
		Close();
	}

	/// <summary>
	/// Fade off, id 7 with true; shared by ShowUnionChangeKeepOpen and ShowUnionChangeOverlay.
	/// </summary>
	public void ResetUnionChangeFlag() {
		ScreenManager.FadeEnabled = false;
		SoundManager.PlaySE(7U, true);
		Close();
	}
}
