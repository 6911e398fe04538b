/*
 * Adds one to Target.count while checkTarget is alive and subtracts it when the system dies, so
 * the count reflects running particles.
 */
using UnityEngine;
using UnityEngine.UI;

public class ADC_Particle : AutoDestructChecker
{
    public ParticleSystem checkTarget;

    private bool isPlaying;

    private void Update()
    {
        if (Target == null)
            return;

        if (checkTarget == null)
            return;

        if (checkTarget.IsAlive() != isPlaying)
        {
            isPlaying = !isPlaying;
            Target.count += isPlaying ? 1 : -1;
        }
    }
    public override void AdTargetInit()
    {
        // Assumes playing if a system is set; the first Update corrects the count if it isn't.
        isPlaying = checkTarget != null;
        if (Target != null && isPlaying)
            Target.count += 1;
    }
}
