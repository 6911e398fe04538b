using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A coroutine that ends at once: the first MoveNext returns false.
/// </summary>
public sealed class EmptyIterator : IEnumerator, IDisposable, IEnumerator<object>
{
	public object Current
	{
		get { return null; }
	}

	public bool MoveNext()
	{
		return false;
	}

	public void Reset()
	{
	}

	public void Dispose()
	{
	}
}
