/*
 * Collects the SwitchObject components under a MenuButtonGroup into an array and keeps such an
 * array consistent, with element 0 acting as a master toggle over the rest. Each
 * GatherGroupSwitches method fills its out array with the same lookup, and the resulting array is
 * what ApplyGroupToggle18 expects. PresetValues is one static table shared by the class and its
 * subclasses.
 */
using UnityEngine;
using System.Diagnostics;

public class FilterPopupBase : PopupBase
{
    /// <summary>
    /// Being static, one array serves every instance, and because it is a plain array, a write to
    /// any element is seen by all of them.
    /// </summary>
    protected static uint[] PresetValues = new uint[]{1u, 2u, 3u, 4u, 5u, 6u, 100u};

    protected void GatherGroupSwitches07(MenuButtonGroup group, out SwitchObject[] switches) {
        // GetComponentsInChildren also checks the group's own GameObject and returns matches in
        // hierarchy order, so the first switch found becomes the master in ApplyGroupToggle18.
        // With Unity's default arguments, switches on inactive objects are left out.
        switches = ((UnityEngine.Component)group).GetComponentsInChildren<SwitchObject>();
    }

    /// <summary>
    /// Every call makes a new array, so switches added to or removed from the hierarchy later show
    /// up only after gathering again.
    /// </summary>
    protected void GatherGroupSwitches09(MenuButtonGroup group, out SwitchObject[] switches) {
        switches = ((UnityEngine.Component)group).GetComponentsInChildren<SwitchObject>();
    }

    /// <summary>
    /// Flips one switch and then brings master and members back in line. A null array is ignored,
    /// but index must lie within the array, and an empty array throws even for index 0.
    /// </summary>
    protected void ApplyGroupToggle18(SwitchObject[] switches, int index) {
        if (switches == null) {
            return;
        }
        // Switch runs before any IsOn read, so the branches below act on the state after the flip.
        switches[index].Switch();
        if (index == 0) {
            // When the master is flipped, its new state is copied to every member, e.g. master
            // turned off clears members 1..n-1.
            for (int i = 1; i < switches.Length; i += 1) {
                switches[i].IsOn = switches[0].IsOn;
            }
        } else {
            // A member turned off means not all members are on, so the master is cleared without
            // scanning the others.
            if (switches[index].IsOn == false) {
                switches[0].IsOn = false;
            } else {
                // A member turned on sets the master only if no member is off. For [master, a, b]
                // with b off, turning a on leaves the master off; turning b on afterwards finds
                // both on and sets it.
                bool allOn = true;
                for (int i = 1; i < switches.Length; i += 1) {
                    if (switches[i].IsOn == false) {
                        allOn = false;
                        break;
                    }
                }
                // With a single-element array the loop never runs, so the master ends up on.
                switches[0].IsOn = allOn;
            }
        }
    }

    protected void GatherGroupSwitches22(MenuButtonGroup group, out SwitchObject[] switches) {
        switches = ((UnityEngine.Component)group).GetComponentsInChildren<SwitchObject>();
    }

    protected void GatherGroupSwitches01(MenuButtonGroup group, out SwitchObject[] switches) {
        switches = ((UnityEngine.Component)group).GetComponentsInChildren<SwitchObject>();
    }

    protected void GatherGroupSwitches14(MenuButtonGroup group, out SwitchObject[] switches) {
        switches = ((UnityEngine.Component)group).GetComponentsInChildren<SwitchObject>();
    }

    protected void GatherGroupSwitches05(MenuButtonGroup group, out SwitchObject[] switches) {
        switches = ((UnityEngine.Component)group).GetComponentsInChildren<SwitchObject>();
    }

    protected void GatherGroupSwitches15(MenuButtonGroup group, out SwitchObject[] switches) {
        switches = ((UnityEngine.Component)group).GetComponentsInChildren<SwitchObject>();
    }

    protected void GatherGroupSwitches16(MenuButtonGroup group, out SwitchObject[] switches) {
        switches = ((UnityEngine.Component)group).GetComponentsInChildren<SwitchObject>();
    }

    protected void GatherGroupSwitches19(MenuButtonGroup group, out SwitchObject[] switches) {
        switches = ((UnityEngine.Component)group).GetComponentsInChildren<SwitchObject>();
    }

    protected void GatherGroupSwitches17(MenuButtonGroup group, out SwitchObject[] switches) {
        switches = ((UnityEngine.Component)group).GetComponentsInChildren<SwitchObject>();
    }

    protected void GatherGroupSwitches08(MenuButtonGroup group, out SwitchObject[] switches) {
        switches = ((UnityEngine.Component)group).GetComponentsInChildren<SwitchObject>();
    }

    protected void GatherGroupSwitches12(MenuButtonGroup group, out SwitchObject[] switches) {
        switches = ((UnityEngine.Component)group).GetComponentsInChildren<SwitchObject>();
    }

    protected void GatherGroupSwitches02(MenuButtonGroup group, out SwitchObject[] switches) {
        switches = ((UnityEngine.Component)group).GetComponentsInChildren<SwitchObject>();
    }

    protected void GatherGroupSwitches20(MenuButtonGroup group, out SwitchObject[] switches) {
        switches = ((UnityEngine.Component)group).GetComponentsInChildren<SwitchObject>();
    }

    protected void GatherGroupSwitches24(MenuButtonGroup group, out SwitchObject[] switches) {
        switches = ((UnityEngine.Component)group).GetComponentsInChildren<SwitchObject>();
    }

    protected void GatherGroupSwitches04(MenuButtonGroup group, out SwitchObject[] switches) {
        switches = ((UnityEngine.Component)group).GetComponentsInChildren<SwitchObject>();
    }

    protected void GatherGroupSwitches25(MenuButtonGroup group, out SwitchObject[] switches) {
        switches = ((UnityEngine.Component)group).GetComponentsInChildren<SwitchObject>();
    }

    protected void GatherGroupSwitches03(MenuButtonGroup group, out SwitchObject[] switches) {
        switches = ((UnityEngine.Component)group).GetComponentsInChildren<SwitchObject>();
    }

    protected void GatherGroupSwitches06(MenuButtonGroup group, out SwitchObject[] switches) {
        switches = ((UnityEngine.Component)group).GetComponentsInChildren<SwitchObject>();
    }

    protected void GatherGroupSwitches10(MenuButtonGroup group, out SwitchObject[] switches) {
        switches = ((UnityEngine.Component)group).GetComponentsInChildren<SwitchObject>();
    }

    protected void GatherGroupSwitches11(MenuButtonGroup group, out SwitchObject[] switches) {
        switches = ((UnityEngine.Component)group).GetComponentsInChildren<SwitchObject>();
    }

    protected void GatherGroupSwitches13(MenuButtonGroup group, out SwitchObject[] switches) {
        switches = ((UnityEngine.Component)group).GetComponentsInChildren<SwitchObject>();
    }

    protected void GatherGroupSwitches18(MenuButtonGroup group, out SwitchObject[] switches) {
        switches = ((UnityEngine.Component)group).GetComponentsInChildren<SwitchObject>();
    }

    protected void GatherGroupSwitches21(MenuButtonGroup group, out SwitchObject[] switches) {
        switches = ((UnityEngine.Component)group).GetComponentsInChildren<SwitchObject>();
    }

    protected void GatherGroupSwitches23(MenuButtonGroup group, out SwitchObject[] switches) {
        switches = ((UnityEngine.Component)group).GetComponentsInChildren<SwitchObject>();
    }

    /// <summary>
    /// Like the other gather methods, this one assigns the out array in every case, so callers can
    /// rely on it being set.
    /// </summary>
    protected void GatherGroupSwitches26(MenuButtonGroup group, out SwitchObject[] switches) {
        switches = ((UnityEngine.Component)group).GetComponentsInChildren<SwitchObject>();
    }
}
