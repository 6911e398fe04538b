using System;
using System.Collections;
using UnityEngine;

public static partial class SpriteLoader
{
	/// <summary>
	/// Routine of LoadPathText: the scenario text named DataLoadKey, through LoadScenario.
	/// </summary>
	private sealed class DataLoadEnumerator : IEnumerator
	{
		internal string DataLoadKey;

		internal Action<string> DataOnLoaded;

		private IEnumerator body;

		public object Current
		{
			get
			{
				return body == null ? null : body.Current;
			}
		}

		public bool MoveNext()
		{
			if (body == null)
			{
				body = LoadScenario(DataLoadKey, 0uL, DataOnLoaded);
			}
			return body.MoveNext();
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}
	}
}
