/*
 * Moves an object's transform in straight lines from a stored start pose toward start plus delta,
 * driven by a progress value. ApplyFrame writes local scale, Euler angles and position, and each
 * numbered ApplyTweenFrame method passes its progress to it unchanged, so all of them give the
 * same pose for the same input.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public partial class UtilObjectMove : MonoBehaviour
{
	private sealed partial class ObjectMoveRoutine : IEnumerator, System.IDisposable, IEnumerator<object>
	{
		private sealed partial class TransformTween
		{
			/// <summary>
			/// The constructor sets nothing, so the start values, deltas and Iterator that
			/// ApplyFrame reads must already hold values when it runs.
			/// </summary>
			public TransformTween()
			{
			}

			/// <summary>
			/// Progress is not clamped. A value of 0 gives the start values and 1 gives start plus
			/// delta. For StartPosition (0,0,0) and PositionDelta (2,0,4), a progress of 0.5 gives
			/// (1,0,2). Values below 0 or above 1 overshoot.
			/// </summary>
			void ApplyFrame( float progress )
			{
				// The owner's transform is looked up again on every call instead of being cached.
				Transform target = Iterator.Owner.transform;
				target.localScale = StartScale + ScaleDelta * progress;
				// Each angle axis is blended as a plain number, not as a rotation, so a delta of
				// 350 degrees turns the long way round.
				target.localEulerAngles = StartEulerAngles + EulerAnglesDelta * progress;
				target.localPosition = StartPosition + PositionDelta * progress;
			}

			/// <summary>
			/// The numbered variants from 01 to 28 differ only in name.
			/// </summary>
			internal void ApplyTweenFrame01( float progress )
			{
				ApplyFrame( progress );
			}

			internal void ApplyTweenFrame02( float progress )
			{
				ApplyFrame( progress );
			}

			internal void ApplyTweenFrame03( float progress )
			{
				ApplyFrame( progress );
			}

			internal void ApplyTweenFrame04( float progress )
			{
				ApplyFrame( progress );
			}

			internal void ApplyTweenFrame05( float progress )
			{
				ApplyFrame( progress );
			}

			internal void ApplyTweenFrame06( float progress )
			{
				ApplyFrame( progress );
			}

			internal void ApplyTweenFrame07( float progress )
			{
				ApplyFrame( progress );
			}

			internal void ApplyTweenFrame08( float progress )
			{
				ApplyFrame( progress );
			}

			internal void ApplyTweenFrame09( float progress )
			{
				ApplyFrame( progress );
			}

			internal void ApplyTweenFrame10( float progress )
			{
				ApplyFrame( progress );
			}

			internal void ApplyTweenFrame11( float progress )
			{
				ApplyFrame( progress );
			}

			internal void ApplyTweenFrame12( float progress )
			{
				ApplyFrame( progress );
			}

			internal void ApplyTweenFrame13( float progress )
			{
				ApplyFrame( progress );
			}

			internal void ApplyTweenFrame14( float progress )
			{
				ApplyFrame( progress );
			}

			internal void ApplyTweenFrame15( float progress )
			{
				ApplyFrame( progress );
			}

			internal void ApplyTweenFrame16( float progress )
			{
				ApplyFrame( progress );
			}

			internal void ApplyTweenFrame17( float progress )
			{
				ApplyFrame( progress );
			}

			internal void ApplyTweenFrame18( float progress )
			{
				ApplyFrame( progress );
			}

			internal void ApplyTweenFrame19( float progress )
			{
				ApplyFrame( progress );
			}

			internal void ApplyTweenFrame20( float progress )
			{
				ApplyFrame( progress );
			}

			internal void ApplyTweenFrame21( float progress )
			{
				ApplyFrame( progress );
			}

			internal void ApplyTweenFrame22( float progress )
			{
				ApplyFrame( progress );
			}

			internal void ApplyTweenFrame23( float progress )
			{
				ApplyFrame( progress );
			}

			internal void ApplyTweenFrame24( float progress )
			{
				ApplyFrame( progress );
			}

			internal void ApplyTweenFrame25( float progress )
			{
				ApplyFrame( progress );
			}

			internal void ApplyTweenFrame26( float progress )
			{
				ApplyFrame( progress );
			}

			internal void ApplyTweenFrame27( float progress )
			{
				ApplyFrame( progress );
			}

			/// <summary>
			/// This last variant behaves exactly like the others.
			/// </summary>
			internal void ApplyTweenFrame28( float progress )
			{
				ApplyFrame( progress );
			}
		}
	}
}
