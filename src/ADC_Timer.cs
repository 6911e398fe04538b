/*
 * Holds one count on Target while the timer runs down, releasing it at zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class ADC_Timer : AutoDestructChecker
{
    public float timer;

    private void Update()
    {
        if (Target == null)
            return;

        if (timer <= 0.0f)
            return;

        timer -= Time.deltaTime;

        // Runs once, on the frame the timer crosses zero.
        if (timer <= 0.0f)
            Target.count -= 1;
    }
    public override void AdTargetInit()
    {
        if (Target != null && timer > 0.0f)
            Target.count += 1;
    }
}
