using System;
using System.Collections;
using UnityEngine;

public static partial class SpriteLoader
{
	/// <summary>
	/// Routine of LoadPathText: the scenario text named DataLoadKey, through LoadScenario.
	/// </summary>
	private sealed class DataLoadEnumerator : RoutineBody
	{
		internal string DataLoadKey;

		internal Action<string> DataOnLoaded;

		protected override IEnumerator Create()
		{
			return LoadScenario(DataLoadKey, 0uL, DataOnLoaded);
		}
	}
}
