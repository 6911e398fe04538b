public partial class StoryScenario
{
	/// <summary>
	/// The wait flag of one resource-loading step of ScenarioSequence. The sequence raises Flag
	/// before it starts a component's loading, the component's completion callback (any of the
	/// Mark/Set/Clear callbacks) lowers it, and the sequence's WaitUntil predicates (IsDone/ReadFlag)
	/// hold until it is lowered.
	/// </summary>
	private sealed class FlagState
	{
		internal ScenarioSequence Sequence;
		/// <summary>
		/// True while a load is outstanding; the callbacks below only ever set it to false, never
		/// to true.
		/// </summary>
		internal bool Flag;

		/// <summary>
		/// Every completion callback below ends here, so calling any one of them, or calling one
		/// twice, leaves the flag lowered.
		/// </summary>
		private void Done() { Flag = false; }
		/// <summary>
		/// Returns true once the flag is false, which is the condition every WaitUntil predicate
		/// below waits for.
		/// </summary>
		private bool IsLowered() { return !Flag; }

		/// <summary>
		/// Whatever the prefix (Clear, Mark, MarkUndone or Set), each of these callbacks lowers the
		/// flag in the same way; they differ only in name.
		/// </summary>
		internal void ClearFlag4() { Done(); }
		internal void ClearFlag5() { Done(); }
		internal void ClearFlag7() { Done(); }
		internal void ClearFlag11() { Done(); }
		internal void MarkDone6() { Done(); }
		internal void MarkDone13() { Done(); }
		internal void MarkDone22() { Done(); }
		internal void MarkDone25() { Done(); }
		internal void MarkDone32() { Done(); }
		internal void MarkDone40() { Done(); }
		internal void MarkDone41() { Done(); }
		internal void MarkDone46() { Done(); }
		internal void MarkDone47() { Done(); }
		internal void MarkDone50() { Done(); }
		internal void MarkDone52() { Done(); }
		internal void MarkDone55() { Done(); }
		internal void MarkDone65() { Done(); }
		/// <summary>
		/// MarkUndone callbacks also lower the flag, exactly as MarkDone does.
		/// </summary>
		internal void MarkUndone11() { Done(); }
		internal void MarkUndone14() { Done(); }
		internal void MarkUndone43() { Done(); }
		internal void MarkUndone51() { Done(); }
		internal void MarkUndone61() { Done(); }
		internal void MarkUndone67() { Done(); }
		/// <summary>
		/// SetFlag callbacks lower the flag too; none of them raises it.
		/// </summary>
		internal void SetFlag1() { Done(); }
		internal void SetFlag2() { Done(); }
		internal void SetFlag5() { Done(); }
		internal void SetFlag11() { Done(); }
		internal void SetFlag16() { Done(); }
		internal void SetFlag17() { Done(); }
		internal void SetFlag19() { Done(); }
		/// <summary>
		/// All IsDone and ReadFlag predicates return the same value, so any of them can back any
		/// wait on this instance.
		/// </summary>
		internal bool IsDone20() { return IsLowered(); }
		internal bool IsDone34() { return IsLowered(); }
		internal bool IsDone37() { return IsLowered(); }
		internal bool IsDone42() { return IsLowered(); }
		internal bool IsDone45() { return IsLowered(); }
		internal bool IsDone48() { return IsLowered(); }
		internal bool IsDone56() { return IsLowered(); }
		internal bool IsDone57() { return IsLowered(); }
		internal bool IsDone58() { return IsLowered(); }
		internal bool IsDone60() { return IsLowered(); }
		internal bool IsDone69() { return IsLowered(); }
		internal bool ReadFlag2() { return IsLowered(); }
		internal bool ReadFlag4() { return IsLowered(); }
		internal bool ReadFlag6() { return IsLowered(); }
		internal bool ReadFlag7() { return IsLowered(); }
		internal bool ReadFlag11() { return IsLowered(); }
		internal bool ReadFlag15() { return IsLowered(); }
		internal bool ReadFlag16() { return IsLowered(); }
		internal bool ReadFlag20() { return IsLowered(); }
		internal bool ReadFlag21() { return IsLowered(); }
	}
}
