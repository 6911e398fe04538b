using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class Api : SingletonMonoBehaviour<Api>
{
	/// <summary>
	/// Base of the routines that the Build*Routine methods hand out: on the first MoveNext it starts
	/// the routine written out in Api (Create) and then steps through it.
	/// </summary>
	private abstract class WrappedRoutine : IEnumerator, IDisposable, IEnumerator<object>
	{
		private IEnumerator inner;
		private bool disposed;

		protected abstract IEnumerator Create();

		public object Current
		{
			get { return inner != null ? inner.Current : null; }
		}

		public bool MoveNext()
		{
			if (disposed)
			{
				return false;
			}
			if (inner == null)
			{
				inner = Create();
			}
			return inner.MoveNext();
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}

		public void Dispose()
		{
			disposed = true;
		}
	}

	/// <summary>Opens the store page given as "market_url" (OpenMarketUrlRoutine).</summary>
	private sealed class MarketUrlIterator : WrappedRoutine
	{
		internal SettingsReader paramReader;

		protected override IEnumerator Create()
		{
			return Api.Instance.OpenMarketUrlRoutine(paramReader);
		}
	}

	/// <summary>Shows the server's error title and message, then returns to the title (ErrorToTitleRoutine).</summary>
	private sealed class ErrorContext : WrappedRoutine
	{
		internal object paramSource;
		internal Api owner;

		protected override IEnumerator Create()
		{
			return owner.ErrorToTitleRoutine(paramSource);
		}
	}

	/// <summary>Tells the player that a request failed and waits until the notice is closed.</summary>
	private sealed class ApiCoroutineIterator : WrappedRoutine
	{
		internal Api Owner;

		protected override IEnumerator Create()
		{
			return Owner.BuildConfirmDialogRoutine(Api.AlertTitle, Api.GetLoadFailedText());
		}
	}

	/// <summary>Downloads a texture, relative to the server when AddBaseUrl is set (LoadTexture).</summary>
	private sealed class TextureLoadContext : WrappedRoutine
	{
		internal string Url;
		internal bool AddBaseUrl;
		internal Action<Texture2D> OnLoaded;

		protected override IEnumerator Create()
		{
			return Api.LoadTexture(Url, AddBaseUrl, OnLoaded);
		}
	}
}
