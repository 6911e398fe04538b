/*
 * Builds battle stage data from a response and runs a failure routine, through two helpers nested
 * in BattleManager. HealRequestState holds an owning manager and a completion callback. Each
 * ReloadBattleData variant builds a SelectionPanel or a QuestStage from the response, depending on
 * the owner's battle type. It reloads the singleton manager's battle data only when the stage's
 * waves pass a null and count check, then invokes OnComplete whether or not a reload happened.
 * ApiFailedRoutine is a hand-written enumerator driven by StateIndex, CurrentValue and IsDisposed;
 * IEnumerator.MoveNext routes to MoveNextVariant04, and Reset throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// バトルマネージャ
/// </summary>
public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{     
    /// <summary>
    /// Carries per-request context into a response callback, so Owner and OnComplete must both be
    /// assigned before any variant runs.
    /// </summary>
    private sealed class HealRequestState
    {
        /// <summary>
        /// Invoked as the last step of every variant, including when no reload happens; invoking it
        /// while null throws NullReferenceException.
        /// </summary>
        internal Action OnComplete;
        /// <summary>
        /// Read only for its m_BattleType; the reload itself goes to the singleton Instance, not to
        /// this reference.
        /// </summary>
        internal BattleManager Owner;

        /// <summary>
        /// Under StageBattle builds a SelectionPanel, otherwise a QuestStage, and reloads when at
        /// least one wave is present.
        /// </summary>
        internal void ReloadBattleDataVariant01(object response)
        {
            // Both branches assign a freshly constructed object, and a new expression never yields
            // null, so stage is non-null at the check unless a constructor throws.
            QuestStage stage = null;
            // SelectionPanel is assignable to QuestStage, so either branch's result goes through
            // the same wave check and reload call.
            if (Owner.m_BattleType == BattleManager.BattleType.StageBattle)
            {
                stage = new SelectionPanel(response);
            }
            else
            {
                stage = new QuestStage(response);
            }
            // The && operator short-circuits, so the count is read only after the null test
            // passes; with zero waves the reload is skipped.
            if (stage != null && stage.ReadWaves() != null && stage.FetchWaves().Count > 0)
            {
                // Goes through the singleton accessor, so the manager that is reloaded is
                // whichever instance the singleton holds at this moment.
                SingletonMonoBehaviour<BattleManager>.Instance.ReloadBattleData(stage);
            }
            // Runs after the optional reload, so a caller's continuation always sees the updated
            // data when a reload took place.
            OnComplete();
        }

        /// <summary>
        /// Same stage choice as variant 01, but it needs more than one wave: a response with
        /// exactly one wave is not reloaded, though OnComplete still fires.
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
        /// Selects SelectionPanel under PvPBattle rather than StageBattle, so a StageBattle
        /// response here becomes a plain QuestStage.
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
            // Tests one accessor for null and counts through the Waves property; the reload needs
            // a count of at least one.
            if (stage != null && stage.FetchWaves() != null && stage.Waves.Count > 0)
            {
                SingletonMonoBehaviour<BattleManager>.Instance.ReloadBattleData(stage);
            }
            OnComplete();
        }

        /// <summary>
        /// StageBattle gives a SelectionPanel; reloads when the count is one or more.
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
        /// Needs at least two waves. For example, a count of 2 passes `&gt; 1` and reloads, while a
        /// count of 1 skips straight to OnComplete.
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
        /// PvPBattle selects SelectionPanel; a single wave is enough to reload.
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
        /// PvPBattle selects SelectionPanel; requires two or more waves.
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
        /// Checks the Waves property for both null and count, so one accessor decides the whole
        /// condition; at least one wave is required.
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
        /// StageBattle selects SelectionPanel; the count must exceed 1.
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
        /// PvPBattle selects SelectionPanel; reloads only for two or more waves.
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
        /// StageBattle selects SelectionPanel; two or more waves are required.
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
        /// PvPBattle selects SelectionPanel; the same accessor is used for the null test and the
        /// count, which must exceed 1.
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
        /// StageBattle selects SelectionPanel; the count must exceed 1.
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
        /// StageBattle selects SelectionPanel; a single wave suffices.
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
        /// PvPBattle selects SelectionPanel; requires at least two waves.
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
        /// PvPBattle selects SelectionPanel; one wave is enough to trigger the reload.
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
        /// Value exposed through both Current properties; every MoveNext variant sets it to null on
        /// entering state 0.
        /// </summary>
        internal object CurrentValue;
        /// <summary>
        /// Set by Dispose and MarkAsDisposed and cleared by ResetState; in state 0 it stops the
        /// move to the next StateIndex.
        /// </summary>
        internal bool IsDisposed;
        /// <summary>
        /// 0 is the start state, 1 the state after the first step, and -1 finished; any other value
        /// falls to the switch default.
        /// </summary>
        internal int StateIndex;

        /// <summary>
        /// Returns true on every path. In state 0 without disposal StateIndex goes back to 0, so
        /// repeated calls keep returning true.
        /// </summary>
        public bool MoveNextVariant01()
        {
            int state = StateIndex;
            // Setting -1 before the switch makes any unhandled or finished state end as finished
            // unless a case explicitly restores a state.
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

        /// <summary>
        /// Like the other GetCurrentAlias methods, returns CurrentValue, which is null once state 0
        /// has run.
        /// </summary>
        private object GetCurrentAlias01()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Clears the disposed flag but leaves StateIndex at -1, so a following MoveNext takes the
        /// default path; StateIndex must be set to 0 to run again.
        /// </summary>
        public void ResetState()
        {
            IsDisposed = false;
            StateIndex = -1;
        }

        /// <summary>
        /// Has the same effect as Dispose: later MoveNext calls find state -1.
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
        /// Returns false on every path, though state 0 still clears CurrentValue and may keep
        /// StateIndex at 0.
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
        /// Each ThrowNotSupported method throws NotSupportedException unconditionally; only
        /// ThrowNotSupported02 is wired to an interface member.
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
        /// Returns false from state 0 while moving to state 1 if not disposed; from state 1 or any
        /// other state it returns true.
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
        /// Backs IEnumerator.MoveNext. Starting at 0 and not disposed: the first call clears
        /// CurrentValue, sets state 1 and returns true; the second sets -1 and returns false; later
        /// calls return false.
        /// </summary>
        public bool MoveNextVariant04()
        {
            int state = StateIndex;
            StateIndex = -1;
            switch (state)
            {
                case 0:
                    // Cleared before yielding, so Current reads null during the single step.
                    CurrentValue = null;
                    // When already disposed, StateIndex stays -1, so this call still returns true
                    // but the next one returns false.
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
        /// Returns false from state 0, staying at 0 unless disposed; every other state returns
        /// true.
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
        /// From state 0 it returns true and stays at 0 until disposed, so it keeps yielding null;
        /// otherwise it returns false.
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

        /// <summary>
        /// Generic Current reads the same field as the non-generic one, so both views always agree.
        /// </summary>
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

        /// <summary>
        /// Only MoveNextVariant04 is reachable through the interface, which gives exactly one null
        /// step before finishing for a routine started at state 0.
        /// </summary>
        bool IEnumerator.MoveNext() => MoveNextVariant04();

        /// <summary>
        /// Reset always throws; restarting requires ResetState plus setting StateIndex to 0.
        /// </summary>
        void IEnumerator.Reset() => ThrowNotSupported02();

        public void ThrowNotSupported03()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Same transitions and return values as MoveNextVariant04: one true step from state 0,
        /// then false.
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
        /// With StateIndex at -1, later MoveNext calls through the interface return false;
        /// IsDisposed also stops state 0 from advancing.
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
        /// Moves from state 0 to state 1 when not disposed, but returns true on every path.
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
        /// Same as MoveNextVariant06: repeated calls in state 0 keep returning true until
        /// IsDisposed is set.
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

        /// <summary>
        /// Non-generic Current, used when the routine is enumerated as a plain IEnumerator.
        /// </summary>
        object IEnumerator.Current
        {
            get
            {
                return CurrentValue;
            }
        }
    }
}
