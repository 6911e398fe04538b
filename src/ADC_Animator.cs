/*
 * Ties the count on an inherited Target to an Animator. An init or reset call adds one to count
 * when an Animator is assigned. Update takes that one back once the Animator's current layer-0
 * state has played through. The isCounted flag records whether this component's unit is still held
 * in count, so Update removes at most one unit per rearm. Each public reset or hook method
 * recomputes the flag from checkTarget first; some then add one and others add zero. Calling an
 * adding method twice before Update fires gives count +2 and only −1 later.
 */
using UnityEngine;

public class ADC_Animator : AutoDestructChecker
{
	/// <summary>
	/// Animator whose layer 0 progress is watched; while it is null every reset method clears
	/// isCounted and Update never changes count.
	/// </summary>
	public Animator checkTarget;

	/// <summary>
	/// True while this component's unit is held in Target.count and awaits removal by Update; it
	/// starts false, so nothing is removed before a reset or init call.
	/// </summary>
	private bool isCounted;

	public void ResetTargetStateOne()
	{
		// The flag is set from checkTarget alone, before Target is checked, so a null Target still
		// leaves isCounted true; Update's own Target null check then keeps count untouched.
		isCounted = (checkTarget != null);
		if (Target != null && isCounted)
		{
			Target.count++;
		}
	}

	public void ResetTargetStateTwo()
	{
		isCounted = (checkTarget != null);
		if (Target != null && isCounted)
		{
			Target.count++;
		}
	}

	public void HookStep36()
	{
		isCounted = (checkTarget != null);
		if (Target != null && isCounted)
		{
			Target.count += 0;
		}
	}

	private void Update()
	{
		// normalizedTime reaches 1 once layer 0's current state has played through one full
		// length. It stays at or above 1 on later frames unless the state changes, so this branch
		// only runs while isCounted is still true.
		if (isCounted && !(Target == null) && !(checkTarget == null) && checkTarget.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
		{
			// Each pass flips the flag and moves count the same way. Starting from isCounted true
			// and count 1, one pass gives false and 0, and later frames skip this branch.
			isCounted = !isCounted;
			Target.count += (isCounted ? 1 : (-1));
		}
	}

	public void ResetTargetStateFour()
	{
		isCounted = (checkTarget != null);
		if (Target != null && isCounted)
		{
			Target.count++;
		}
	}

	public void ResetTargetStateFive()
	{
		isCounted = (checkTarget != null);
		if (Target != null && isCounted)
		{
			Target.count++;
		}
	}

	public void HookStep47()
	{
		isCounted = (checkTarget != null);
		if (Target != null && isCounted)
		{
			Target.count++;
		}
	}

	public void ResetTargetStateSeven()
	{
		isCounted = (checkTarget != null);
		if (Target != null && isCounted)
		{
			Target.count += 0;
		}
	}

	public void ResetTargetStateEight()
	{
		isCounted = (checkTarget != null);
		if (Target != null && isCounted)
		{
			Target.count++;
		}
	}

	public void ResetTargetStateNine()
	{
		isCounted = (checkTarget != null);
		if (Target != null && isCounted)
		{
			Target.count += 0;
		}
	}

	/// <summary>
	/// Override of the base init hook with the same steps as the adding reset methods; if the
	/// Animator's state has already finished, the next Update frame removes the unit straight away.
	/// </summary>
	public override void AdTargetInit()
	{
		isCounted = (checkTarget != null);
		if (Target != null && isCounted)
		{
			Target.count++;
		}
	}

	public void HookStep09()
	{
		isCounted = (checkTarget != null);
		if (Target != null && isCounted)
		{
			Target.count += 0;
		}
	}

	public void ResetTargetStateEleven()
	{
		isCounted = (checkTarget != null);
		if (Target != null && isCounted)
		{
			Target.count++;
		}
	}

	public void ResetTargetStateTwelve()
	{
		isCounted = (checkTarget != null);
		if (Target != null && isCounted)
		{
			Target.count++;
		}
	}

	public void ResetTargetStateThirteen()
	{
		isCounted = (checkTarget != null);
		if (Target != null && isCounted)
		{
			Target.count++;
		}
	}

	public void ResetTargetStateFourteen()
	{
		isCounted = (checkTarget != null);
		if (Target != null && isCounted)
		{
			Target.count += 0;
		}
	}

	public void HookStep34()
	{
		isCounted = (checkTarget != null);
		if (Target != null && isCounted)
		{
			Target.count += 0;
		}
	}

	public void HookStep24()
	{
		isCounted = (checkTarget != null);
		if (Target != null && isCounted)
		{
			Target.count += 0;
		}
	}

	public void HookStep25()
	{
		isCounted = (checkTarget != null);
		if (Target != null && isCounted)
		{
			Target.count += 0;
		}
	}

	public void ResetTargetStateEighteen()
	{
		isCounted = (checkTarget != null);
		if (Target != null && isCounted)
		{
			Target.count += 0;
		}
	}

	public void HookStep44()
	{
		isCounted = (checkTarget != null);
		if (Target != null && isCounted)
		{
			Target.count += 0;
		}
	}

	public void HookStep42()
	{
		isCounted = (checkTarget != null);
		if (Target != null && isCounted)
		{
			Target.count += 0;
		}
	}

	public void HookStep41()
	{
		isCounted = (checkTarget != null);
		if (Target != null && isCounted)
		{
			Target.count++;
		}
	}

	public void ResetTargetStateTwentyTwo()
	{
		isCounted = (checkTarget != null);
		if (Target != null && isCounted)
		{
			Target.count += 0;
		}
	}

	public void HookStep32()
	{
		isCounted = (checkTarget != null);
		if (Target != null && isCounted)
		{
			Target.count++;
		}
	}

	public void ResetTargetStateTwentyFour()
	{
		isCounted = (checkTarget != null);
		if (Target != null && isCounted)
		{
			Target.count++;
		}
	}

	public void ResetTargetStateTwentyFive()
	{
		isCounted = (checkTarget != null);
		if (Target != null && isCounted)
		{
			Target.count++;
		}
	}

	public ADC_Animator()
	{
	}

	public void ResetTargetStateTwentySix()
	{
		isCounted = (checkTarget != null);
		if (Target != null && isCounted)
		{
			Target.count++;
		}
	}

	public void ResetTargetStateTwentySeven()
	{
		isCounted = (checkTarget != null);
		if (Target != null && isCounted)
		{
			Target.count++;
		}
	}

	public void ResetTargetStateTwentyEight()
	{
		isCounted = (checkTarget != null);
		if (Target != null && isCounted)
		{
			Target.count++;
		}
	}

	public void ResetTargetStateTwentyNine()
	{
		isCounted = (checkTarget != null);
		if (Target != null && isCounted)
		{
			Target.count++;
		}
	}

	public void ResetTargetStateThirty()
	{
		// Rearms isCounted without raising count, so with count at 0 the next Update pass that
		// sees a finished state takes it to −1.
		isCounted = (checkTarget != null);
		if (Target != null && isCounted)
		{
			Target.count += 0;
		}
	}
}
