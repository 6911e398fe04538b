/*
 * Suspends a coroutine while an animator layer stays in the state it was in at construction, until
 * that state's normalized time reaches 1.
 */
using UnityEngine;

public class AnimatorStateWait : CustomYieldInstruction
{
	public AnimatorStateWait(Animator animator, int layer)
		: this(animator, layer, animator.GetCurrentAnimatorStateInfo(layer).fullPathHash)
	{
	}

	private AnimatorStateWait(Animator animator, int layer, int stateHash)
	{
		this.layer = layer;
		this.animator = animator;
		this.stateHash = stateHash;
	}

	public override bool keepWaiting
	{
		get
		{
			AnimatorStateInfo currentAnimatorStateInfo = animator.GetCurrentAnimatorStateInfo(layer);
			// Waiting ends either on a state change or when one full play completes, e.g. at
			// normalizedTime 1.0.
			return currentAnimatorStateInfo.fullPathHash == stateHash && currentAnimatorStateInfo.normalizedTime < 1f;
		}
	}

	private Animator animator;

	private int stateHash;

	private int layer;
}
