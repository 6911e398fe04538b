/*
 * Runs a victory cut-in: FirstInitialize creates a child cut-in from a prefab and parents it here,
 * and the TimeLine coroutine shows it, plays a sound, waits until the child reports it has
 * finished, then hides it and calls End.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
public class BattleCutInWin : BattleCutInBase {
    [SerializeField]
    protected GameObject m_CutInWinPref;
    CutInChild m_CutInChild;
    public BattleCutInWin()
    {

    }
    public override void FirstInitialize()
    {
        base.FirstInitialize();
        // FirstInitialize must run before disp or TimeLine, because both use m_CutInChild.
        m_CutInChild = ((GameObject)GameObject.Instantiate(m_CutInWinPref)).GetComponent<CutInChild>();
        UtilBattle.AttachObject(m_CutInChild.gameObject, transform);
    }
    public override void disp()
    {
        m_CutInChild.hide();
        base.disp();
    }
    public override void hide()
    {
        base.hide();
    }
    protected override IEnumerator TimeLine()
    {
        m_CutInChild.disp(false);
        SoundManager.PlaySE(20, false);
        yield return UtilBattle.CreateWaitForSeconds(0.2f);
        // Checks the child once per frame, so the cut-in lasts as long as the child's own
        // animation.
        while (!m_CutInChild.CheckEnd())
        {
            yield return null;
        }

        m_CutInChild.hide();
        End();
    }
}
