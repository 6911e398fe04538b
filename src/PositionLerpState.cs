/*
 * Moves the shake's owner along one leg between two stored local positions.
 */
using UnityEngine;

public partial class UtilObjectMove : MonoBehaviour
{
	private sealed partial class ShakeIterator
	{
		/// <summary>
		/// シェイク1回分の移動: startPosition から endPosition へ、進み具合に合わせて owner を動かす.
		/// </summary>
		private sealed class PositionLerpState
		{
			internal ShakeIterator parent;
			internal Vector3 startPosition;
			internal Vector3 endPosition;

			/// <summary>
			/// Vector3.Lerp clamps progress to 0..1. A start of (0,0,0), an end of (2,0,0) and a
			/// progress of 0.25 give (0.5,0,0).
			/// </summary>
			internal void ApplyPositionLerp05(float progress)
			{
				parent.owner.transform.localPosition = Vector3.Lerp(startPosition, endPosition, progress);
			}
		}
	}
}
