using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The open, row and wait sequences of the drop-rate list as enumerator objects: each steps
/// through the list's own coroutine with the values it was created with.
/// </summary>
public partial class PopupGachaDisChargeList : PopupBase
{
	private abstract class ListSequence : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal PopupGachaDisChargeList Owner;
		private IEnumerator routine;
		private object current;

		protected abstract IEnumerator Create();

		public bool MoveNext()
		{
			if (routine == null)
			{
				routine = Create();
			}
			bool next = routine.MoveNext();
			current = next ? routine.Current : null;
			return next;
		}

		public object Current
		{
			get { return current; }
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}

		public void Dispose()
		{
			routine = null;
		}
	}

	/// <summary>Opening again (Open(data)) with the rows already built: shows them and opens the popup.</summary>
	private sealed class OpenDischargeSequence : ListSequence
	{
		internal ResponseParser Data;

		protected override IEnumerator Create()
		{
			return Owner.CreateOpenRoutine(Data);
		}
	}

	/// <summary>First opening (PopupManager's Open(text, data, slot)): builds every row under the caller's explain text, then opens the popup.</summary>
	private sealed class ItemBuildEnumerator : ListSequence
	{
		internal ResponseParser DischargeGroups;
		internal string ExplainText;

		protected override IEnumerator Create()
		{
			Owner.pendingKey = ExplainText;
			return Owner.ModeCreateAsync(DischargeGroups);
		}
	}

	/// <summary>Thumbnails of the left (normal) column, from group ItemIndex, item ItemCount, slot Phase.</summary>
	private sealed class LeftRowState : ListSequence
	{
		internal List<EmissionTable> Items;
		internal int ItemIndex;
		internal int ItemCount;
		internal int Phase;

		protected override IEnumerator Create()
		{
			return Owner.GetDisPieceListItem(Items, Phase, ItemIndex, ItemCount);
		}
	}

	/// <summary>Thumbnails of the right (guaranteed) column, from group ItemIndex, item ItemCount, slot Phase.</summary>
	private sealed class ItemSetEnumerator : ListSequence
	{
		internal List<EmissionTable> Items;
		internal int ItemIndex;
		internal int ItemCount;
		internal int Phase;

		protected override IEnumerator Create()
		{
			return Owner.LoadCoroutine(Items, Phase, ItemIndex, ItemCount);
		}
	}

	/// <summary>Shows again the root and the rows that a close hid, then waits a frame.</summary>
	private sealed class ChildToggleSequence : ListSequence
	{
		protected override IEnumerator Create()
		{
			return Owner.ShowAllChildren();
		}
	}

	private IEnumerator ShowAllChildren()
	{
		GetRoot().gameObject.SetActive(true);
		for (int index = 0; index < m_RootContent.childCount; ++index)
		{
			m_RootContent.GetChild(index).gameObject.SetActive(true);
		}
		yield return null;
	}

	/// <summary>Closed handler: hides the rows and the root and ends the loading count of the open.</summary>
	private void HideAllChildren(PopupBase popup)
	{
		for (int index = 0; index < m_RootContent.childCount; ++index)
		{
			m_RootContent.GetChild(index).gameObject.SetActive(false);
		}
		GetRoot().gameObject.SetActive(false);
		ScreenManager.LoadingSubCount();
	}
}
