using System;
using System.Collections;

public static partial class SpriteLoader
{
	/// <summary>
	/// Base of the loader routines that SpriteLoader's factories create: on the first MoveNext it
	/// makes the routine that Create returns, and then runs it.
	/// </summary>
	private abstract class RoutineBody : IEnumerator
	{
		private IEnumerator body;

		protected abstract IEnumerator Create();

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
				body = Create();
			}
			return body.MoveNext();
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}
	}
}
