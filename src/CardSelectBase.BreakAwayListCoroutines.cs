/*
 * Two iterators serve the owner's breakaway card list. One sends a request for the list and fills
 * the owner's m_BreakAwayIdList from the reply. The other steps through the owner's failure
 * handler. Both reach the owner only through Owner, which must be set before the first MoveNext.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

public partial class CardSelectBase : CharaSelectBase
{
	private sealed partial class BreakAwayListCoroutine : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal CardSelectBase Owner;
		internal object current;
		internal int state;

		[DebuggerHidden]
		public void Dispose()
		{
		}

		public bool MoveNext()
		{
			int previousState = state;
			// Setting state to -1 before the switch means only the first call sends the request;
			// later calls skip it and return false.
			state = -1;
			switch (previousState)
			{
				case 0:
				{
					Hashtable hashtable = new Hashtable();
					hashtable["userID"] = UserSession.CurrentSession;
					// HandleBreakAwayCardIdList runs on a reply and BreakAwayListCheckFaild on
					// failure, so the list is filled later, not by this call.
					Api.Request("skinship/breakawayCardList", hashtable, HandleBreakAwayCardIdList, Owner.BreakAwayListCheckFaild, true);
					break;
				}
			}
			return false;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		[DebuggerHidden]
		object IEnumerator<object>.Current
		{
			get
			{
				return current;
			}
		}

		internal void HandleBreakAwayCardIdList(object response)
		{
			SettingsReader reader = new SettingsReader(response);
			if (reader.IsKeyPresent("breakawayCardIDs"))
			{
				// The list is replaced only when the key is present; otherwise the previous list
				// is kept.
				Owner.m_BreakAwayIdList = new List<uint>();
				List<object> list = reader.ReadValue<List<object>>("breakawayCardIDs");
				if (list != null)
				{
					for (int i = 0; i < list.Count; i++)
					{
						if (list[i] != null)
						{
							// Each entry is parsed from its text, so "42" becomes 42u; a
							// non-numeric or negative entry makes uint.Parse throw.
							Owner.m_BreakAwayIdList.Add(uint.Parse(list[i].ToString()));
						}
					}
				}
			}
		}

		[DebuggerHidden]
		object IEnumerator.Current
		{
			get
			{
				return current;
			}
		}
	}

	private sealed partial class BreakAwayListFailedCoroutine : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal object Current;

		internal bool IsDisposed;

		internal int State;

		internal CardSelectBase Owner;

		private IEnumerator routine;

		[DebuggerHidden]
		object IEnumerator.Current
		{
			get
			{
				return Current;
			}
		}

		object IEnumerator<object>.Current
		{
			get { return Current; }
		}

		// Steps through the owner's failure handler of the breakaway list request.
		public bool MoveNext()
		{
			if (IsDisposed)
			{
				return false;
			}
			// The handler's iterator is created on the first step, not at construction.
			if (routine == null)
			{
				routine = Owner.BreakAwayListCheckFaild();
			}
			bool next = routine.MoveNext();
			// Current becomes null once the inner routine finishes.
			Current = next ? routine.Current : null;
			return next;
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}

		public void Dispose()
		{
			// After Dispose, MoveNext returns false without touching the routine.
			IsDisposed = true;
			State = -1;
		}
	}
}
