/*
 * Runs as a coroutine body. The first step reads the answer's "popupData" object, fills a
 * RequestState with its button URLs and application layer, and picks a title. When Mode is nonzero
 * it starts a confirm dialog whose choice goes to HandleBootChoice, and yields the dialog's
 * Coroutine so Unity resumes after it ends. On resume, or at once when Mode is zero, OnComplete
 * runs if ShouldNotify is still true and the iterator ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

public partial class Api : SingletonMonoBehaviour<Api>
{
	private sealed partial class ApiRequestEnumerator : IEnumerator, IDisposable, IEnumerator<object>
	{
		// Set by BuildRetryRoutine: the server's answer that asks for a dialog, and what to run
		// after it.
		internal Api Owner;
		internal object SourceData;
		/// <summary>
		/// Copied to Context.StatusCodeValue; 0 skips the dialog and goes straight to the
		/// completion step.
		/// </summary>
		internal ulong Mode;
		internal Func<IEnumerator> BodyFactory;
		internal Action OnComplete;
		// The dialog read from the answer's "popupData", and the routine showing it.
		private RequestState Context;
		private SettingsReader RootDocument;
		private SettingsReader ContentDocument;
		private string Endpoint;
		private string EndpointName;
		private string DetailKey;
		private string FallbackText;
		private UnityEngine.Coroutine Coroutine;
		/// <summary>
		/// 0 before the first step, 1 while waiting on the dialog, -1 once finished or disposed.
		/// </summary>
		private int State;
		private bool IsStopped;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return this.Coroutine;
			}
		}

		public bool MoveNext()
		{
			int resumeState = this.State;
			// Cleared on entry, so any state other than 0 or 1, including after Dispose, makes the
			// call return false.
			this.State = -1;
			if (resumeState != 0 && resumeState != 1)
			{
				return false;
			}
			if (resumeState == 0)
			{
				this.Context = new RequestState();
				this.Context.Parent = this;
				this.Context.OnSuccess = this.BodyFactory;
				this.Context.StatusCodeValue = this.Mode;
				this.RootDocument = new SettingsReader(this.SourceData);
				this.ContentDocument = new SettingsReader(this.RootDocument.ReadValue<object>("popupData"));
				this.Endpoint = this.ContentDocument.ReadValue<string>("message");
				this.Context.FallbackKey = this.ContentDocument.ReadValue<string>("leftBtnUrl");
				this.DetailKey = this.ContentDocument.ReadValue<string>("leftBtnName");
				this.Context.PrimaryKey = this.ContentDocument.ReadValue<string>("rightBtnUrl");
				this.FallbackText = this.ContentDocument.ReadValue<string>("rightBtnName");
				this.Context.FailureMessage = this.ContentDocument.ReadValue<string>("applicationLayer");
				this.EndpointName = string.Empty;
				if (this.ContentDocument.IsKeyPresent("title"))
				{
					string title = this.ContentDocument.ReadValue<string>("title");
					// A missing title and an empty title both fall back to Api.AlertTitle.
					this.EndpointName = !string.IsNullOrEmpty(title) ? title : Api.AlertTitle;
				}
				else
				{
					this.EndpointName = Api.AlertTitle;
				}
				// Read again after the dialog, so whatever value it holds on resume decides
				// whether OnComplete runs.
				this.Context.ShouldNotify = true;
				if (this.Context.StatusCodeValue != 0ul)
				{
					this.Coroutine = this.Owner.StartCoroutine(this.Owner.BuildConfirmDialogRoutine(this.EndpointName, this.Endpoint, new Action<int>(this.Context.HandleBootChoice), this.FallbackText, this.DetailKey));
					// If Dispose has run by now, State stays -1 and the next MoveNext ends without
					// calling OnComplete.
					if (!this.IsStopped)
					{
						this.State = 1;
					}
					return true;
				}
			}
			if (this.Context.ShouldNotify && this.OnComplete != null)
			{
				this.OnComplete();
			}
			return false;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		object IEnumerator.Current
		{
			get { return this.Coroutine; }
		}

		public void Dispose()
		{
			this.IsStopped = true;
			this.State = -1;
		}
	}
}
