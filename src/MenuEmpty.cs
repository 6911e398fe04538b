/*
 * Empty menu that, after base initialisation, runs the tutorial process only when the
 * TutorialManager singleton instance exists.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuEmpty : BaseMenu
{
    public MenuEmpty()
    {
    }
    public override void Init(Dictionary<string, object> hash)
    {
        base.Init(hash);
        if (SingletonMonoBehaviour<TutorialManager>.SharedInstanceSet)
        {
            TutorialManager.TutorialProcessRun();
        }
    }
}
