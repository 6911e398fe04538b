using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MajorApp.GameDefine;
using UnityEngine.UI;
using KoganeUnityLib;
using KoganeUnityLib.Show;
using BattleActor;

/// <summary>
/// バトルマネージャ
/// </summary>
public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{     
    private sealed partial class BattleIntroRoutine : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Advances the intro one step. The saved state picks where to resume, and the staged
        /// blocks below run for every state up to their bound. A resume at 2 therefore skips the
        /// cut-in and the first UI setup but still runs the later stages.
        /// </summary>
        public bool MoveNext57()
        {
            int resumeState = State;
            // State is cleared before any work, so a call that throws or finishes without
            // suspending leaves no state to resume at, and the next call lands in the default
            // branch.
            State = -1;
            switch (resumeState)
            {
                case 0:
                    // Each run gets a fresh context. The cut-in and UI callbacks update its
                    // counter and flags.
                    Context = new BattleIntroState();
                    Context.Sequence = this;
                    Context.StepCounter = 0;
                    // When WaitSkipCheck reports a skip, no cut-in starts and StepCounter stays 0.
                    if (!Owner.WaitSkipCheck())
                    {
                        // Set to 1 before the cut-in starts. AdvanceStepA, passed as the cut-in
                        // callback, brings it back to 0 when the cut-in invokes it.
                        Context.StepCounter = Context.StepCounter + 1;
                        // Hashtable.Add throws ArgumentException on a duplicate key, so these keys
                        // must stay distinct. Index [1] needs at least two entries in both
                        // character lists.
                        CutInParams = new Hashtable();
                        CutInParams.Add("skp_icon_bottle_{0}", Owner.m_CharaObjList[1]);
                        CutInParams.Add("reward_count", 0);
                        CutInParams.Add("areaID", 0);
                        CutInParams.Add(".", Owner.m_PvPEnemyCharaObjList[1]);
                        CutInParams.Add("card/", 1);
                        CutInParams.Add("fade", 0);
                        SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.PlayerSkill, CutInParams, new Action(Context.AdvanceStepA));
                        return Suspend(null, 0);
                    }
                    break;
                case 1:
                    // On a resume here, the routine suspends again while the counter is still
                    // above zero.
                    if (Context.StepCounter > 0)
                    {
                        return Suspend(null, 0);
                    }
                    break;
                case 2:
                case 3:
                case 4:
                    break;
                default:
                    return true;
            }

            // Runs only for states 0 and 1.
            if (resumeState <= 1)
            {
                Owner.m_BattleUIMgr.InitMove();
                Context.StepCounter = Context.StepCounter + 0;
                // HoldStepR leaves StepCounter as it is, so slide-in completions do not change the
                // loop condition below.
                SlideInCallback = new Action(Context.HoldStepR);
                Context.StepCounter = Context.StepCounter + 0;
                Owner.m_BattleUIMgr.InitMove();
                BattleUI battleUI = Owner.m_BattleUIMgr;
                // The delegate is created on first use and reused by later runs.
                if (FadeInCallback == null)
                {
                    FadeInCallback = new Action(EmptyCallbackEight);
                }
                battleUI.FadeInEnemy(FadeInCallback, Owner.m_IsSkip, 984f);
            }

            if (resumeState <= 2)
            {
                // A resume at 2 skips issuing the slide-ins on the first pass only. Any later pass
                // issues them again.
                bool skipSlideIn = resumeState == 2;
                // Repeats only while StepCounter is above 1. Here it starts at 0 or 1 and only
                // ever decreases, so the body runs once per entry.
                do
                {
                    if (!skipSlideIn)
                    {
                        Owner.m_BattleUIMgr.SlideInPlayer(SlideInCallback, Owner.m_IsSkip);
                        Owner.m_BattleUIMgr.SlideInEnemy(SlideInCallback, Owner.m_IsSkip);
                        if (!Owner.WaitSkipCheck())
                        {
                            return Suspend(null, 8);
                        }
                    }
                    skipSlideIn = false;
                }
                while (Context.StepCounter > 1);

                // When there is no skip, the routine yields the object from
                // UtilBattle.CreateWaitForSeconds and resumes at 4. State 4 passes over the flag
                // setup at 99 and goes straight to the move-out loop.
                if (!Owner.WaitSkipCheck())
                {
                    return Suspend(UtilBattle.CreateWaitForSeconds(352f), 4);
                }
            }

            // Runs for states up to 3. A resume at 4 keeps the flags as the callbacks left them.
            if (resumeState <= 3)
            {
                // The player flag starts true and the enemy flag false. The loop below ends only
                // once both are true.
                Context.PlayerUiReady = true;
                Context.EnemyUiReady = false;
                Owner.m_BattleUIMgr.InitMove();
            }

            // A resume at 4 skips issuing the move-outs on the first pass only.
            bool skipMoveOut = resumeState == 4;
            do
            {
                if (!skipMoveOut)
                {
                    Owner.m_BattleUIMgr.MoveOutPlayerUI(new Action(Context.ClearPlayerMoveFlagC), Owner.m_IsSkip);
                    Owner.m_BattleUIMgr.MoveOutEnemyUI(new Action(Context.ClearEnemyUiFlagH), Owner.m_IsSkip);
                    if (!Owner.WaitSkipCheck())
                    {
                        return Suspend(null, 8);
                    }
                }
                skipMoveOut = false;
            }
            while (!Context.PlayerUiReady || !Context.EnemyUiReady);

            // Reached only after both readiness flags are true.
            SoundManager.PlaySE(96u, true);
            // Marks the routine finished, so any further call lands in the default branch.
            State = -1;
            return true;
        }

        /// <summary>
        /// Stores the value to yield and the state to resume at. A disposed routine keeps State at
        /// -1. This method always returns false.
        /// </summary>
        private bool Suspend(object value, int nextState)
        {
            CurrentValue = value;
            if (!IsDisposed)
            {
                State = nextState;
            }
            return false;
        }

        private object GetCurrentValue2()
        {
            return CurrentValue;
        }

        private static void EmptyCallbackA()
        {
        }

        private object GetGenericCurrentValue()
        {
            return CurrentValue;
        }

        private static void EmptyCallbackB()
        {
        }

        private static void EmptyCallbackC()
        {
        }

        /// <summary>
        /// State shared with the UI and cut-in callbacks. AdvanceStep* lowers StepCounter by one,
        /// HoldStep* leaves it as it is, and each Set/Clear method sets a single readiness flag.
        /// </summary>
        private sealed class BattleIntroState
        {
            internal int StepCounter;
            internal bool PlayerUiReady;
            internal bool EnemyUiReady;
            internal BattleIntroRoutine Sequence;

            internal void HoldStepA() { StepCounter = StepCounter - 0; }
            internal void HoldStepB() { StepCounter = StepCounter - 0; }
            internal void ClearPlayerMoveFlagA() { PlayerUiReady = false; }
            internal void AdvanceStepA() { StepCounter = StepCounter - 1; }
            internal void SetPlayerMoveFlagA() { PlayerUiReady = true; }
            internal void ClearPlayerMoveFlagB() { PlayerUiReady = false; }
            internal void HoldStepC() { StepCounter = StepCounter - 0; }
            internal void HoldStepD() { StepCounter = StepCounter - 0; }
            internal void AdvanceStepB() { StepCounter = StepCounter - 1; }
            internal void HoldStepE() { StepCounter = StepCounter - 0; }
            internal void AdvanceStepC() { StepCounter = StepCounter - 1; }
            internal void ClearEnemyUiFlagA() { EnemyUiReady = false; }
            internal void AdvanceStepD() { StepCounter = StepCounter - 1; }
            internal void ClearEnemyUiFlagB() { EnemyUiReady = false; }
            internal void ClearEnemyUiFlagC() { EnemyUiReady = false; }
            internal void SetEnemyUiFlagA() { EnemyUiReady = true; }
            internal void SetPlayerMoveFlagB() { PlayerUiReady = true; }
            internal void HoldStepF() { StepCounter = StepCounter - 0; }
            internal void ClearPlayerMoveFlagC() { PlayerUiReady = false; }
            internal void SetPlayerMoveFlagC() { PlayerUiReady = true; }
            internal void SetEnemyUiFlagB() { EnemyUiReady = true; }
            internal void SetEnemyUiFlagC() { EnemyUiReady = true; }
            internal void ClearPlayerMoveFlagD() { PlayerUiReady = false; }
            internal void HoldStepG() { StepCounter = StepCounter - 0; }
            internal void ClearEnemyUiFlagD() { EnemyUiReady = false; }
            internal void ClearPlayerMoveFlagE() { PlayerUiReady = false; }
            internal void HoldStepH() { StepCounter = StepCounter - 0; }
            internal void HoldStepI() { StepCounter = StepCounter - 0; }
            internal void SetEnemyUiFlagD() { EnemyUiReady = true; }
            internal void ClearEnemyUiFlagE() { EnemyUiReady = false; }
            internal void ClearEnemyUiFlagF() { EnemyUiReady = false; }
            internal void AdvanceStepE() { StepCounter = StepCounter - 1; }
            internal void ClearPlayerMoveFlagF() { PlayerUiReady = false; }
            internal void SetEnemyUiFlagE() { EnemyUiReady = true; }
            internal void ClearPlayerMoveFlagG() { PlayerUiReady = false; }
            internal void ClearPlayerMoveFlagH() { PlayerUiReady = false; }
            internal void SetPlayerMoveFlagD() { PlayerUiReady = true; }
            internal void AdvanceStepF() { StepCounter = StepCounter - 1; }
            internal void ClearPlayerMoveFlagI() { PlayerUiReady = false; }
            internal void HoldStepJ() { StepCounter = StepCounter - 0; }
            internal void HoldStepK() { StepCounter = StepCounter - 0; }
            internal void AdvanceStepG() { StepCounter = StepCounter - 1; }
            internal void AdvanceStepH() { StepCounter = StepCounter - 1; }
            internal void HoldStepL() { StepCounter = StepCounter - 0; }
            internal void AdvanceStepI() { StepCounter = StepCounter - 1; }
            internal void ClearPlayerMoveFlagJ() { PlayerUiReady = false; }
            internal void SetEnemyUiFlagF() { EnemyUiReady = true; }
            internal void AdvanceStepJ() { StepCounter = StepCounter - 1; }
            internal void AdvanceStepK() { StepCounter = StepCounter - 1; }
            internal void ClearPlayerMoveFlagK() { PlayerUiReady = false; }
            internal void HoldStepM() { StepCounter = StepCounter - 0; }
            internal void HoldStepN() { StepCounter = StepCounter - 0; }
            internal void ClearPlayerMoveFlagL() { PlayerUiReady = false; }
            internal void AdvanceStepL() { StepCounter = StepCounter - 1; }
            internal void AdvanceStepM() { StepCounter = StepCounter - 1; }
            internal void SetEnemyUiFlagG() { EnemyUiReady = true; }
            internal void AdvanceStepN() { StepCounter = StepCounter - 1; }
            internal void HoldStepO() { StepCounter = StepCounter - 0; }
            internal void ClearPlayerMoveFlagM() { PlayerUiReady = false; }
            internal void ClearPlayerMoveFlagN() { PlayerUiReady = false; }
            internal void ClearEnemyUiFlagG() { EnemyUiReady = false; }
            internal void SetPlayerMoveFlagE() { PlayerUiReady = true; }
            internal void HoldStepP() { StepCounter = StepCounter - 0; }
            internal void SetEnemyUiFlagH() { EnemyUiReady = true; }
            internal void AdvanceStepO() { StepCounter = StepCounter - 1; }
            internal void ClearPlayerMoveFlagO() { PlayerUiReady = false; }
            internal void AdvanceStepP() { StepCounter = StepCounter - 1; }
            internal void ClearEnemyUiFlagH() { EnemyUiReady = false; }
            internal void SetEnemyUiFlagI() { EnemyUiReady = true; }
            internal void AdvanceStepQ() { StepCounter = StepCounter - 1; }
            internal void HoldStepQ() { StepCounter = StepCounter - 0; }
            internal void HoldStepR() { StepCounter = StepCounter - 0; }
            internal void AdvanceStepR() { StepCounter = StepCounter - 1; }
            internal void AdvanceStepS() { StepCounter = StepCounter - 1; }
            internal void HoldStepS() { StepCounter = StepCounter - 0; }
            internal void ClearPlayerMoveFlagP() { PlayerUiReady = false; }
            internal void SetPlayerMoveFlagF() { PlayerUiReady = true; }
            internal void SetEnemyUiFlagJ() { EnemyUiReady = true; }
            internal void HoldStepT() { StepCounter = StepCounter - 0; }
            internal void AdvanceStepT() { StepCounter = StepCounter - 1; }
            internal void AdvanceStepU() { StepCounter = StepCounter - 1; }
        }
    }

    /// <summary>
    /// Builds stage data from a server reply and, when it has enough waves, reloads the battle with
    /// it. Owner must be set before any handler runs. OnComplete is called whether or not a reload
    /// happened, and a null OnComplete throws NullReferenceException. SelectionPanel is stored as a
    /// QuestStage, so the reload always receives it through that type. The reload goes to
    /// BattleManager.Instance, not to Owner.
    /// </summary>
    private sealed class HealRequestState
    {
        internal Action OnComplete;
        internal BattleManager Owner;

        /// <summary>
        /// StageBattle replies become a SelectionPanel and every other battle type a QuestStage.
        /// The reload needs at least one wave.
        /// </summary>
        internal void ReloadBattleDataVariant01(object response)
        {
            QuestStage stage = null;
            if (Owner.m_BattleType == BattleManager.BattleType.StageBattle)
            {
                stage = new SelectionPanel(response);
            }
            else
            {
                stage = new QuestStage(response);
            }
            // The null test and the count call different wave members. Each guard protects only
            // the member it calls.
            if (stage != null && stage.ReadWaves() != null && stage.FetchWaves().Count > 0)
            {
                SingletonMonoBehaviour<BattleManager>.Instance.ReloadBattleData(stage);
            }
            OnComplete();
        }

        /// <summary>
        /// StageBattle replies become a SelectionPanel. The reload needs at least two waves, so a
        /// single-wave reply only completes.
        /// </summary>
        internal void ReloadBattleDataVariant02(object response)
        {
            QuestStage stage = null;
            if (Owner.m_BattleType == BattleManager.BattleType.StageBattle)
            {
                stage = new SelectionPanel(response);
            }
            else
            {
                stage = new QuestStage(response);
            }
            if (stage != null && stage.LoadWaves() != null && stage.LoadWaves().Count > 1)
            {
                SingletonMonoBehaviour<BattleManager>.Instance.ReloadBattleData(stage);
            }
            OnComplete();
        }

        /// <summary>
        /// PvPBattle replies become a SelectionPanel and all others a QuestStage. At least one wave
        /// is needed.
        /// </summary>
        internal void ReloadBattleDataVariant03(object response)
        {
            QuestStage stage = null;
            if (Owner.m_BattleType == BattleManager.BattleType.PvPBattle)
            {
                stage = new SelectionPanel(response);
            }
            else
            {
                stage = new QuestStage(response);
            }
            if (stage != null && stage.FetchWaves() != null && stage.Waves.Count > 0)
            {
                SingletonMonoBehaviour<BattleManager>.Instance.ReloadBattleData(stage);
            }
            OnComplete();
        }

        /// <summary>
        /// StageBattle replies become a SelectionPanel. At least one wave is needed.
        /// </summary>
        internal void ReloadBattleDataVariant04(object response)
        {
            QuestStage stage = null;
            if (Owner.m_BattleType == BattleManager.BattleType.StageBattle)
            {
                stage = new SelectionPanel(response);
            }
            else
            {
                stage = new QuestStage(response);
            }
            if (stage != null && stage.FetchWaves() != null && stage.LoadWaves().Count > 0)
            {
                SingletonMonoBehaviour<BattleManager>.Instance.ReloadBattleData(stage);
            }
            OnComplete();
        }

        /// <summary>
        /// StageBattle replies become a SelectionPanel. At least two waves are needed.
        /// </summary>
        internal void ReloadBattleDataVariant05(object response)
        {
            QuestStage stage = null;
            if (Owner.m_BattleType == BattleManager.BattleType.StageBattle)
            {
                stage = new SelectionPanel(response);
            }
            else
            {
                stage = new QuestStage(response);
            }
            if (stage != null && stage.GetWaves() != null && stage.GetWaves().Count > 1)
            {
                SingletonMonoBehaviour<BattleManager>.Instance.ReloadBattleData(stage);
            }
            OnComplete();
        }

        /// <summary>
        /// PvPBattle replies become a SelectionPanel. At least one wave is needed.
        /// </summary>
        internal void ReloadBattleDataVariant06(object response)
        {
            QuestStage stage = null;
            if (Owner.m_BattleType == BattleManager.BattleType.PvPBattle)
            {
                stage = new SelectionPanel(response);
            }
            else
            {
                stage = new QuestStage(response);
            }
            if (stage != null && stage.ReadWaves() != null && stage.Waves.Count > 0)
            {
                SingletonMonoBehaviour<BattleManager>.Instance.ReloadBattleData(stage);
            }
            OnComplete();
        }

        /// <summary>
        /// PvPBattle replies become a SelectionPanel. At least two waves are needed.
        /// </summary>
        internal void ReloadBattleDataVariant07(object response)
        {
            QuestStage stage = null;
            if (Owner.m_BattleType == BattleManager.BattleType.PvPBattle)
            {
                stage = new SelectionPanel(response);
            }
            else
            {
                stage = new QuestStage(response);
            }
            if (stage != null && stage.ReadWaves() != null && stage.FetchWaves().Count > 1)
            {
                SingletonMonoBehaviour<BattleManager>.Instance.ReloadBattleData(stage);
            }
            OnComplete();
        }

        /// <summary>
        /// PvPBattle replies become a SelectionPanel. At least one wave is needed.
        /// </summary>
        internal void ReloadBattleDataVariant08(object response)
        {
            QuestStage stage = null;
            if (Owner.m_BattleType == BattleManager.BattleType.PvPBattle)
            {
                stage = new SelectionPanel(response);
            }
            else
            {
                stage = new QuestStage(response);
            }
            if (stage != null && stage.Waves != null && stage.Waves.Count > 0)
            {
                SingletonMonoBehaviour<BattleManager>.Instance.ReloadBattleData(stage);
            }
            OnComplete();
        }

        /// <summary>
        /// StageBattle replies become a SelectionPanel. At least two waves are needed.
        /// </summary>
        internal void ReloadBattleDataVariant09(object response)
        {
            QuestStage stage = null;
            if (Owner.m_BattleType == BattleManager.BattleType.StageBattle)
            {
                stage = new SelectionPanel(response);
            }
            else
            {
                stage = new QuestStage(response);
            }
            if (stage != null && stage.Waves != null && stage.GetWaves().Count > 1)
            {
                SingletonMonoBehaviour<BattleManager>.Instance.ReloadBattleData(stage);
            }
            OnComplete();
        }

        /// <summary>
        /// PvPBattle replies become a SelectionPanel. At least two waves are needed.
        /// </summary>
        internal void ReloadBattleDataVariant10(object response)
        {
            QuestStage stage = null;
            if (Owner.m_BattleType == BattleManager.BattleType.PvPBattle)
            {
                stage = new SelectionPanel(response);
            }
            else
            {
                stage = new QuestStage(response);
            }
            if (stage != null && stage.ReadWaves() != null && stage.GetWaves().Count > 1)
            {
                SingletonMonoBehaviour<BattleManager>.Instance.ReloadBattleData(stage);
            }
            OnComplete();
        }

        /// <summary>
        /// StageBattle replies become a SelectionPanel. At least two waves are needed.
        /// </summary>
        internal void ReloadBattleDataVariant11(object response)
        {
            QuestStage stage = null;
            if (Owner.m_BattleType == BattleManager.BattleType.StageBattle)
            {
                stage = new SelectionPanel(response);
            }
            else
            {
                stage = new QuestStage(response);
            }
            if (stage != null && stage.LoadWaves() != null && stage.GetWaves().Count > 1)
            {
                SingletonMonoBehaviour<BattleManager>.Instance.ReloadBattleData(stage);
            }
            OnComplete();
        }

        /// <summary>
        /// PvPBattle replies become a SelectionPanel. At least two waves are needed.
        /// </summary>
        internal void ReloadBattleDataVariant12(object response)
        {
            QuestStage stage = null;
            if (Owner.m_BattleType == BattleManager.BattleType.PvPBattle)
            {
                stage = new SelectionPanel(response);
            }
            else
            {
                stage = new QuestStage(response);
            }
            if (stage != null && stage.FetchWaves() != null && stage.FetchWaves().Count > 1)
            {
                SingletonMonoBehaviour<BattleManager>.Instance.ReloadBattleData(stage);
            }
            OnComplete();
        }

        /// <summary>
        /// StageBattle replies become a SelectionPanel. At least two waves are needed.
        /// </summary>
        internal void ReloadBattleDataVariant13(object response)
        {
            QuestStage stage = null;
            if (Owner.m_BattleType == BattleManager.BattleType.StageBattle)
            {
                stage = new SelectionPanel(response);
            }
            else
            {
                stage = new QuestStage(response);
            }
            if (stage != null && stage.Waves != null && stage.LoadWaves().Count > 1)
            {
                SingletonMonoBehaviour<BattleManager>.Instance.ReloadBattleData(stage);
            }
            OnComplete();
        }

        /// <summary>
        /// StageBattle replies become a SelectionPanel. At least one wave is needed.
        /// </summary>
        internal void ReloadBattleDataVariant14(object response)
        {
            QuestStage stage = null;
            if (Owner.m_BattleType == BattleManager.BattleType.StageBattle)
            {
                stage = new SelectionPanel(response);
            }
            else
            {
                stage = new QuestStage(response);
            }
            if (stage != null && stage.Waves != null && stage.LoadWaves().Count > 0)
            {
                SingletonMonoBehaviour<BattleManager>.Instance.ReloadBattleData(stage);
            }
            OnComplete();
        }

        /// <summary>
        /// PvPBattle replies become a SelectionPanel. At least two waves are needed.
        /// </summary>
        internal void ReloadBattleDataVariant15(object response)
        {
            QuestStage stage = null;
            if (Owner.m_BattleType == BattleManager.BattleType.PvPBattle)
            {
                stage = new SelectionPanel(response);
            }
            else
            {
                stage = new QuestStage(response);
            }
            if (stage != null && stage.FetchWaves() != null && stage.LoadWaves().Count > 1)
            {
                SingletonMonoBehaviour<BattleManager>.Instance.ReloadBattleData(stage);
            }
            OnComplete();
        }

        /// <summary>
        /// PvPBattle replies become a SelectionPanel. At least one wave is needed.
        /// </summary>
        internal void ReloadBattleDataVariant16(object response)
        {
            QuestStage stage = null;
            if (Owner.m_BattleType == BattleManager.BattleType.PvPBattle)
            {
                stage = new SelectionPanel(response);
            }
            else
            {
                stage = new QuestStage(response);
            }
            if (stage != null && stage.LoadWaves() != null && stage.GetWaves().Count > 0)
            {
                SingletonMonoBehaviour<BattleManager>.Instance.ReloadBattleData(stage);
            }
            OnComplete();
        }
    }

    private sealed partial class ApiFailedRoutine : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Both Current views return this field, which is null after any state-0 step. A StateIndex
        /// of -1 means no step is pending.
        /// </summary>
        internal object CurrentValue;
        internal bool IsDisposed;
        internal int StateIndex;

        /// <summary>
        /// State 0 yields null and stays at 0 while the routine is not disposed. Every path returns
        /// true, so this variant never reports an end, not even after Dispose.
        /// </summary>
        public bool MoveNextVariant01()
        {
            int state = StateIndex;
            StateIndex = -1;
            switch (state)
            {
                case 0:
                    CurrentValue = null;
                    if (!IsDisposed)
                    {
                        StateIndex = 0;
                    }
                    return true;
                case 1:
                    StateIndex = -1;
                    break;
            }
            return true;
        }

        private object GetCurrentAlias01()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Sets StateIndex to -1, not 0, so after this call no MoveNext variant reaches case 0
        /// again.
        /// </summary>
        public void ResetState()
        {
            IsDisposed = false;
            StateIndex = -1;
        }

        /// <summary>
        /// A StateIndex of -1 sends every MoveNext variant past its cases. IsDisposed also stops
        /// case 0 from recording a next state.
        /// </summary>
        public void MarkAsDisposed()
        {
            IsDisposed = true;
            StateIndex = -1;
        }

        private object GetCurrentAlias02()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Always returns false, so a caller sees the routine as finished on the first call.
        /// </summary>
        public bool MoveNextVariant02()
        {
            int state = StateIndex;
            StateIndex = -1;
            switch (state)
            {
                case 0:
                    CurrentValue = null;
                    if (!IsDisposed)
                    {
                        StateIndex = 0;
                    }
                    return false;
                case 1:
                    StateIndex = -1;
                    break;
            }
            return false;
        }

        /// <summary>
        /// Always throws NotSupportedException.
        /// </summary>
        public void ThrowNotSupported01()
        {
            throw new NotSupportedException();
        }

        private object GetCurrentAlias03()
        {
            return CurrentValue;
        }

        /// <summary>
        /// State 0 records state 1 but returns false. A later call from state 1 or -1 returns true.
        /// </summary>
        public bool MoveNextVariant03()
        {
            int state = StateIndex;
            StateIndex = -1;
            switch (state)
            {
                case 0:
                    CurrentValue = null;
                    if (!IsDisposed)
                    {
                        StateIndex = 1;
                    }
                    return false;
                case 1:
                    StateIndex = -1;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Yields null once and then ends: state 0 moves to 1 and returns true, and state 1 moves
        /// to -1 and returns false. As a Unity coroutine this waits a single frame.
        /// </summary>
        public bool MoveNextVariant04()
        {
            int state = StateIndex;
            StateIndex = -1;
            switch (state)
            {
                case 0:
                    CurrentValue = null;
                    if (!IsDisposed)
                    {
                        StateIndex = 1;
                    }
                    return true;
                case 1:
                    StateIndex = -1;
                    break;
            }
            return false;
        }

        private object GetCurrentAlias04()
        {
            return CurrentValue;
        }

        /// <summary>
        /// State 0 stays at 0 and returns false. Any other state returns true.
        /// </summary>
        public bool MoveNextVariant05()
        {
            int state = StateIndex;
            StateIndex = -1;
            switch (state)
            {
                case 0:
                    CurrentValue = null;
                    if (!IsDisposed)
                    {
                        StateIndex = 0;
                    }
                    return false;
                case 1:
                    StateIndex = -1;
                    break;
            }
            return true;
        }

        private object GetCurrentAlias05()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Yields null on every call until the routine is disposed. After that StateIndex is -1 and
        /// the call returns false.
        /// </summary>
        public bool MoveNextVariant06()
        {
            int state = StateIndex;
            StateIndex = -1;
            switch (state)
            {
                case 0:
                    CurrentValue = null;
                    if (!IsDisposed)
                    {
                        StateIndex = 0;
                    }
                    return true;
                case 1:
                    StateIndex = -1;
                    break;
            }
            return false;
        }

        object IEnumerator<object>.Current
        {
            get
            {
                return CurrentValue;
            }
        }

        public void ThrowNotSupported02()
        {
            throw new NotSupportedException();
        }

        public void ThrowNotSupported03()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Same sequence as MoveNextVariant04: one null yield, then the end.
        /// </summary>
        public bool MoveNextVariant07()
        {
            int state = StateIndex;
            StateIndex = -1;
            switch (state)
            {
                case 0:
                    CurrentValue = null;
                    if (!IsDisposed)
                    {
                        StateIndex = 1;
                    }
                    return true;
                case 1:
                    StateIndex = -1;
                    break;
            }
            return false;
        }

        /// <summary>
        /// Leaves StateIndex at -1, so later MoveNext calls skip case 0, and sets IsDisposed so a
        /// step in progress cannot record a next state.
        /// </summary>
        public void Dispose()
        {
            IsDisposed = true;
            StateIndex = -1;
        }

        private object GetCurrentAlias06()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Every path returns true, so this variant never reports an end.
        /// </summary>
        public bool MoveNextVariant08()
        {
            int state = StateIndex;
            StateIndex = -1;
            switch (state)
            {
                case 0:
                    CurrentValue = null;
                    if (!IsDisposed)
                    {
                        StateIndex = 1;
                    }
                    return true;
                case 1:
                    StateIndex = -1;
                    break;
            }
            return true;
        }

        private object GetCurrentAlias07()
        {
            return CurrentValue;
        }

        public void ThrowNotSupported04()
        {
            throw new NotSupportedException();
        }

        public void ThrowNotSupported05()
        {
            throw new NotSupportedException();
        }

        public void ThrowNotSupported06()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Same as MoveNextVariant06: it yields null repeatedly until disposed, then returns false.
        /// </summary>
        public bool MoveNextVariant09()
        {
            int state = StateIndex;
            StateIndex = -1;
            switch (state)
            {
                case 0:
                    CurrentValue = null;
                    if (!IsDisposed)
                    {
                        StateIndex = 0;
                    }
                    return true;
                case 1:
                    StateIndex = -1;
                    break;
            }
            return false;
        }

        public void ThrowNotSupported07()
        {
            throw new NotSupportedException();
        }

        private object GetCurrentAlias08()
        {
            return CurrentValue;
        }

        object IEnumerator.Current
        {
            get
            {
                return CurrentValue;
            }
        }
    }
}
