/*
 * Holds a dialog's OnSelected callback with its ConfirmContext; each numbered RelaySelection
 * method is an identical entry point into one shared relay.
 */
using System;

public partial class Api : SingletonMonoBehaviour<Api>
{
	/// <summary>
	/// Relays the choice made in a multi-select popup to the dialog's OnSelected, then lets the
	/// popup close.
	/// </summary>
	private sealed class SelectCapture
	{
		internal ConfirmContext Owner;
		internal Action<int> OnSelected;

		/// <summary>
		/// Both callbacks are optional: a null OnSelected still closes, and a null close still
		/// reports. For example, index 2 reaches OnSelected before close runs.
		/// </summary>
		private void Relay(int index, Action close)
		{
			if (OnSelected != null)
			{
				OnSelected(index);
			}
			if (close != null)
			{
				close();
			}
		}

		/// <summary>
		/// The numbered variants differ only by name, so any of them can be bound to a popup with
		/// the same result.
		/// </summary>
		internal void RelaySelection1(int index, Action close) { Relay(index, close); }
		internal void RelaySelection7(int index, Action close) { Relay(index, close); }
		internal void RelaySelection9(int index, Action close) { Relay(index, close); }
		internal void RelaySelection10(int index, Action close) { Relay(index, close); }
		internal void RelaySelection14(int index, Action close) { Relay(index, close); }
		internal void RelaySelection21(int index, Action close) { Relay(index, close); }
		internal void RelaySelection22(int index, Action close) { Relay(index, close); }
		internal void RelaySelection28(int index, Action close) { Relay(index, close); }
		internal void RelaySelection31(int index, Action close) { Relay(index, close); }
	}
}
