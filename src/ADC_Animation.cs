/*
 * Keeps a shared count in step with whether an Animation is playing. AdTargetInit treats an
 * assigned animation as playing and adds one to Target.count. Update then subtracts one when
 * playback stops and adds one when it resumes.
 */
using UnityEngine;

public class ADC_Animation : AutoDestructChecker {
    
    public Animation checkTarget;
    /// <summary>
    /// True while this checker's unit is counted in Target.count. It starts from whether
    /// checkTarget is assigned, not from whether it is playing.
    /// </summary>
    bool lastEmpty;
    
    /// <summary>
    /// Hooks named Quiet set the flag again but leave the count unchanged. The CountUp ones and
    /// HookStep09 and HookStep40 add a unit.
    /// </summary>
    public void HookStep08() {
        lastEmpty = checkTarget != null;
        if (Target != null && lastEmpty) {
            Target.count += 0;
        }
    }
    
    public void SyncPlayingStateCountUpA() {
        lastEmpty = checkTarget != null;
        if (Target != null && lastEmpty) {
            Target.count++;
        }
    }
    
    public void HookStep09() {
        lastEmpty = checkTarget != null;
        if (Target != null && lastEmpty) {
            Target.count++;
        }
    }
    
    public void SyncPlayingStateQuietB() {
        lastEmpty = checkTarget != null;
        if (Target != null && lastEmpty) {
            Target.count += 0;
        }
    }
    
    public void SyncPlayingStateQuietC() {
        lastEmpty = checkTarget != null;
        if (Target != null && lastEmpty) {
            Target.count += 0;
        }
    }
    
    public void SyncPlayingStateCountUpC() {
        lastEmpty = checkTarget != null;
        if (Target != null && lastEmpty) {
            Target.count++;
        }
    }
    
    void Update() {
        if (Target == null) {
            return;
        }
        if (checkTarget == null) {
            return;
        }
        // Example: after init lastEmpty is true and count is 1. Once isPlaying turns false, the
        // flag flips and count drops to 0.
        if (checkTarget.isPlaying != lastEmpty) {
            lastEmpty = !lastEmpty;
            Target.count += lastEmpty ? 1 : -1;
        }
    }
    
    public void HookStep40() {
        lastEmpty = checkTarget != null;
        if (Target != null && lastEmpty) {
            Target.count++;
        }
    }
    
    public override void AdTargetInit() {
        lastEmpty = checkTarget != null;
        if (Target != null && lastEmpty) {
            Target.count++;
        }
    }
    
    public void SyncPlayingStateQuietD() {
        lastEmpty = checkTarget != null;
        if (Target != null && lastEmpty) {
            Target.count += 0;
        }
    }
    
    public void SyncPlayingStateQuietE() {
        lastEmpty = checkTarget != null;
        if (Target != null && lastEmpty) {
            Target.count += 0;
        }
    }
}
