/*
 * Nested helper objects for TutorialManager whose methods act as callbacks, each working only on
 * fields that must be filled in before it is invoked. MissionCompleteContext sets or clears its
 * IsActive flag, raises the owner's CurrentProgress to at least a floor, then runs an optional
 * completion action. SecondProgressContext writes true or false into one entry of the owner's
 * ProgressFlags and then raises a change notification. GachaResultContext hides the owner's touch
 * guard and then asks UnitySceneManager to load a menu scene. SceneLoaderWithParams and
 * MenuNavigation pass one stored parameter dictionary to a UnitySceneManager scene transition.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
    // ステップ完了時の進行度更新
    private sealed partial class MissionCompleteContext
    {
        /// <summary>
        /// Supplies Owner, MinimumProgress and OnComplete to the three result handlers, which read
        /// State and State.Owner without null checks, so both must be assigned before any handler
        /// can fire.
        /// </summary>
        internal ProgressContext State;
        /// <summary>
        /// The single flag that every query method in this class returns; the handlers and the
        /// enumerator-returning methods below are the only places here that write it.
        /// </summary>
        internal bool IsActive;

        /// <summary>
        /// Sets the flag first, then applies the progress floor, then calls OnComplete, so the
        /// callback sees both the new flag and the raised progress. With CurrentProgress 3 and
        /// MinimumProgress 5, progress becomes 5. With CurrentProgress 7, it stays 7.
        /// </summary>
        internal void OnStepCompletedSetTrue(object result)
        {
            IsActive = true;
            // The clamp only moves progress upward. A value already at or above MinimumProgress is
            // never lowered, so calling any handler repeatedly cannot roll progress back.
            if (State.Owner.CurrentProgress < State.MinimumProgress)
            {
                State.Owner.CurrentProgress = State.MinimumProgress;
            }
            // OnComplete is optional. When it is null, the handler still updates the flag and the
            // progress.
            if (State.OnComplete != null)
            {
                State.OnComplete();
            }
        }

        /// <summary>
        /// Same sequence as OnStepCompletedSetTrue, but the flag is left false. Because the flag is
        /// written before OnComplete runs, the callback observes IsActive as false.
        /// </summary>
        internal void OnStepCompletedSetFalse(object result)
        {
            IsActive = false;
            if (State.Owner.CurrentProgress < State.MinimumProgress)
            {
                State.Owner.CurrentProgress = State.MinimumProgress;
            }
            if (State.OnComplete != null)
            {
                State.OnComplete();
            }
        }

        /// <summary>
        /// Clears the flag while the method is being called and returns null rather than an
        /// enumerator. The change therefore happens at call time, and a caller gets nothing to
        /// iterate.
        /// </summary>
        internal IEnumerator ClearCompletedFlag()
        {
            IsActive = false;
            return null;
        }

        /// <summary>
        /// This query and the other bool methods of this class (IsStepDone, HasStepFinished,
        /// IsStepCleared, IsStepFlagged, IsStepMarked, IsStepRecorded) all return IsActive
        /// unchanged. Any one of them gives the same answer at the same moment.
        /// </summary>
        internal bool IsStepComplete()
        {
            return IsActive;
        }

        internal bool IsStepDone()
        {
            return IsActive;
        }

        internal bool HasStepFinished()
        {
            return IsActive;
        }

        internal bool IsStepCleared()
        {
            return IsActive;
        }

        /// <summary>
        /// Like ClearCompletedFlag, this sets the state immediately and returns null. The flag
        /// becomes true at the call, not on a later frame.
        /// </summary>
        internal IEnumerator MarkStepCompleteRoutine()
        {
            IsActive = true;
            return null;
        }

        /// <summary>
        /// Same effect as MarkStepCompleteRoutine: IsActive becomes true at call time and null is
        /// returned.
        /// </summary>
        internal IEnumerator MarkStepCompleteAsync()
        {
            IsActive = true;
            return null;
        }

        internal bool IsStepFlagged()
        {
            return IsActive;
        }

        internal bool IsStepMarked()
        {
            return IsActive;
        }

        internal bool IsStepRecorded()
        {
            return IsActive;
        }

        /// <summary>
        /// Sets IsActive to false at call time and returns null, which leaves the same state as
        /// ClearCompletedFlag.
        /// </summary>
        internal IEnumerator ResetStepRoutine()
        {
            IsActive = false;
            return null;
        }

        /// <summary>
        /// Same steps as OnStepCompletedSetFalse: flag cleared, progress raised to the floor, then
        /// OnComplete if present. The progress floor applies even though this path resets the flag.
        /// </summary>
        internal void OnStepResetAdvance(object result)
        {
            IsActive = false;
            if (State.Owner.CurrentProgress < State.MinimumProgress)
            {
                State.Owner.CurrentProgress = State.MinimumProgress;
            }
            if (State.OnComplete != null)
            {
                State.OnComplete();
            }
        }
    }

    // 進行フラグの切り替え
    private sealed class SecondProgressContext
    {
        /// <summary>
        /// Index into owner.ProgressFlags that every handler writes. It must be a valid position in
        /// that collection, and it is compared with SkinshipTutorialId before any write.
        /// </summary>
        internal int slotIndex;
        /// <summary>
        /// Invoked with no null check after each write, so it must be assigned before any handler
        /// that passes its guard runs.
        /// </summary>
        internal Action onSlotChanged;
        /// <summary>
        /// The TutorialManager whose ProgressFlags these handlers change; it is dereferenced
        /// without a check.
        /// </summary>
        internal TutorialManager owner;

        /// <summary>
        /// Handlers here follow one of two guard forms. When slotIndex equals SkinshipTutorialId,
        /// this form skips both the write and the notification, so that entry is never changed
        /// through this path.
        /// </summary>
        internal void ClearSlotAtBase(object sender)
        {
            if (slotIndex != TutorialManager.SkinshipTutorialId)
            {
                // The write happens before onSlotChanged, so the notified code already sees the
                // new flag value.
                owner.ProgressFlags[slotIndex] = false;
                onSlotChanged();
            }
        }

        internal void MarkSlotAtBase(object sender)
        {
            if (slotIndex != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = true;
                onSlotChanged();
            }
        }

        internal void ClearSlotOnPress(object sender)
        {
            if (slotIndex != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = false;
                onSlotChanged();
            }
        }

        /// <summary>
        /// The Next handlers compare slotIndex + 1 with SkinshipTutorialId but write the entry at
        /// slotIndex. If SkinshipTutorialId were 6, slotIndex 5 would be skipped, while slotIndex 6
        /// would set entry 6 to true and notify.
        /// </summary>
        internal void MarkNextSlotOnPress(object sender)
        {
            if (slotIndex + 1 != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = true;
                onSlotChanged();
            }
        }

        /// <summary>
        /// Same guard on slotIndex + 1 and the same true write as MarkNextSlotOnPress. Only the
        /// name differs.
        /// </summary>
        internal void MarkNextSlotOnRelease(object sender)
        {
            if (slotIndex + 1 != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = true;
                onSlotChanged();
            }
        }

        internal void MarkSlotOnRelease(object sender)
        {
            if (slotIndex != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = true;
                onSlotChanged();
            }
        }

        internal void MarkNextSlotOnHold(object sender)
        {
            if (slotIndex + 1 != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = true;
                onSlotChanged();
            }
        }

        /// <summary>
        /// Uses the slotIndex + 1 guard but writes false, so it undoes a Mark handler only when the
        /// two guards let the same index through.
        /// </summary>
        internal void ClearNextSlotOnHold(object sender)
        {
            if (slotIndex + 1 != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = false;
                onSlotChanged();
            }
        }

        /// <summary>
        /// Uses the plain guard, so this clear skips exactly the index equal to SkinshipTutorialId,
        /// not the one before it.
        /// </summary>
        internal void ClearSlotOnHold(object sender)
        {
            if (slotIndex != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = false;
                onSlotChanged();
            }
        }

        internal void MarkSlotOnHold(object sender)
        {
            if (slotIndex != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = true;
                onSlotChanged();
            }
        }

        /// <summary>
        /// Sets the flag at slotIndex to true unless slotIndex is SkinshipTutorialId. Repeated
        /// calls keep writing true and raise onSlotChanged every time, even when the value did not
        /// change.
        /// </summary>
        internal void MarkSlotOnDrag(object sender)
        {
            if (slotIndex != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = true;
                onSlotChanged();
            }
        }

        internal void MarkSlotOnDrop(object sender)
        {
            if (slotIndex != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = true;
                onSlotChanged();
            }
        }

        internal void MarkSlotOnSwipe(object sender)
        {
            if (slotIndex != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = true;
                onSlotChanged();
            }
        }

        internal void ClearSlotOnSwipe(object sender)
        {
            if (slotIndex != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = false;
                onSlotChanged();
            }
        }

        /// <summary>
        /// Clearing an entry that is already false still raises onSlotChanged, because the guard
        /// tests only the index and never the current flag value.
        /// </summary>
        internal void ClearSlotOnDrop(object sender)
        {
            if (slotIndex != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = false;
                onSlotChanged();
            }
        }

        internal void MarkNextSlotOnDrop(object sender)
        {
            if (slotIndex + 1 != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = true;
                onSlotChanged();
            }
        }

        internal void MarkNextSlotOnDrag(object sender)
        {
            if (slotIndex + 1 != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = true;
                onSlotChanged();
            }
        }

        internal void MarkSlotOnTap(object sender)
        {
            if (slotIndex != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = true;
                onSlotChanged();
            }
        }

        internal void ClearSlotOnTap(object sender)
        {
            if (slotIndex != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = false;
                onSlotChanged();
            }
        }

        internal void MarkNextSlotOnTap(object sender)
        {
            if (slotIndex + 1 != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = true;
                onSlotChanged();
            }
        }

        /// <summary>
        /// Uses the slotIndex + 1 guard and writes false. With the same slotIndex, it can run in
        /// cases where ClearSlotOnTap is skipped, and the reverse is also true.
        /// </summary>
        internal void ClearNextSlotOnTap(object sender)
        {
            if (slotIndex + 1 != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = false;
                onSlotChanged();
            }
        }

        /// <summary>
        /// Plain guard, clear to false, then notify, the same as ClearSlotAtBase.
        /// </summary>
        internal void ClearSlotOnFocus(object sender)
        {
            if (slotIndex != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = false;
                onSlotChanged();
            }
        }

        internal void MarkSlotOnFocus(object sender)
        {
            if (slotIndex != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = true;
                onSlotChanged();
            }
        }

        internal void ClearSlotOnBlur(object sender)
        {
            if (slotIndex != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = false;
                onSlotChanged();
            }
        }

        /// <summary>
        /// Uses the slotIndex + 1 guard and writes false. It behaves like ClearNextSlotOnHold and
        /// the other ClearNext handlers.
        /// </summary>
        internal void ClearNextSlotOnBlur(object sender)
        {
            if (slotIndex + 1 != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = false;
                onSlotChanged();
            }
        }

        internal void MarkNextSlotOnBlur(object sender)
        {
            if (slotIndex + 1 != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = true;
                onSlotChanged();
            }
        }

        internal void ClearNextSlotOnFocus(object sender)
        {
            if (slotIndex + 1 != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = false;
                onSlotChanged();
            }
        }

        /// <summary>
        /// Plain guard, set to true, then notify.
        /// </summary>
        internal void MarkSlotOnCommit(object sender)
        {
            if (slotIndex != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = true;
                onSlotChanged();
            }
        }

        internal void MarkNextSlotOnCommit(object sender)
        {
            if (slotIndex + 1 != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = true;
                onSlotChanged();
            }
        }

        internal void ClearNextSlotOnCommit(object sender)
        {
            if (slotIndex + 1 != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = false;
                onSlotChanged();
            }
        }

        internal void MarkNextSlotOnChange(object sender)
        {
            if (slotIndex + 1 != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = true;
                onSlotChanged();
            }
        }

        internal void ClearNextSlotOnChange(object sender)
        {
            if (slotIndex + 1 != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = false;
                onSlotChanged();
            }
        }

        /// <summary>
        /// Uses the slotIndex + 1 guard and writes false; the index written is still slotIndex, not
        /// slotIndex + 1.
        /// </summary>
        internal void ClearNextSlotOnEnd(object sender)
        {
            if (slotIndex + 1 != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = false;
                onSlotChanged();
            }
        }

        internal void ClearSlotOnEnd(object sender)
        {
            if (slotIndex != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = false;
                onSlotChanged();
            }
        }

        /// <summary>
        /// Plain guard, set to true, then notify, the same as MarkSlotAtBase.
        /// </summary>
        internal void MarkSlotOnStart(object sender)
        {
            if (slotIndex != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = true;
                onSlotChanged();
            }
        }

        internal void MarkSlotOnBegin(object sender)
        {
            if (slotIndex != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = true;
                onSlotChanged();
            }
        }

        internal void MarkNextSlotOnBegin(object sender)
        {
            if (slotIndex + 1 != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = true;
                onSlotChanged();
            }
        }

        internal void MarkNextSlotOnStart(object sender)
        {
            if (slotIndex + 1 != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = true;
                onSlotChanged();
            }
        }

        /// <summary>
        /// The last of the Next handlers: it sets the entry at slotIndex to true when slotIndex + 1
        /// differs from SkinshipTutorialId.
        /// </summary>
        internal void MarkNextSlotOnEnd(object sender)
        {
            if (slotIndex + 1 != TutorialManager.SkinshipTutorialId)
            {
                owner.ProgressFlags[slotIndex] = true;
                onSlotChanged();
            }
        }
    }

    // タッチガードを外してからメニューを開く
    private sealed class GachaResultContext
    {
        /// <summary>
        /// Dictionary handed unchanged to every UnitySceneManager call in this class. It must be
        /// set before a callback runs, because each method passes it straight through.
        /// </summary>
        internal Dictionary<string, object> sceneParams;
        /// <summary>
        /// Owner whose HideTouchGuard is called before each scene request; it is used without a
        /// null check.
        /// </summary>
        internal TutorialManager owner;

        /// <summary>
        /// Every method here uses the same two steps: hide the owner's touch guard, then request a
        /// menu scene. The guard call comes first, so it runs even if the scene request that
        /// follows throws.
        /// </summary>
        internal void HideGuardThenOpenScreenA()
        {
            owner.HideTouchGuard();
            // Methods differ only in the UnitySceneManager entry point (LoadMenu,
            // LoadMenuWithScreen or ShowMenuWithLoading), the SceneId and the trailing bool. Many
            // SceneId values are numeric casts rather than named members.
            UnitySceneManager.LoadMenuWithScreen((global::SceneId)(-46), sceneParams, true);
        }

        internal void HideGuardThenOpenScreenB()
        {
            owner.HideTouchGuard();
            // Uses LoadMenu with a numeric SceneId cast and false as the last argument.
            UnitySceneManager.LoadMenu((global::SceneId)(-117), sceneParams, false);
        }

        internal void HideGuardThenOpenScreenC()
        {
            owner.HideTouchGuard();
            // Uses ShowMenuWithLoading rather than LoadMenu.
            UnitySceneManager.ShowMenuWithLoading((global::SceneId)(-91), sceneParams, false);
        }

        internal void HideGuardThenOpenScreenD()
        {
            owner.HideTouchGuard();
            UnitySceneManager.LoadMenu((global::SceneId)(-24), sceneParams, true);
        }

        internal void HideGuardThenOpenScreenE()
        {
            owner.HideTouchGuard();
            UnitySceneManager.LoadMenuWithScreen((global::SceneId)64, sceneParams, true);
        }

        internal void HideGuardThenLoadMenuA()
        {
            owner.HideTouchGuard();
            // Uses the same cast SceneId as HideGuardThenOpenScreenJ; the two methods differ only
            // in the final bool, true here and false there.
            UnitySceneManager.LoadMenu((global::SceneId)(-16), sceneParams, true);
        }

        internal void HideGuardThenOpenGachaResult()
        {
            owner.HideTouchGuard();
            // One of the few entries that uses a named SceneId member; the pattern is otherwise
            // the same.
            UnitySceneManager.LoadMenu(global::SceneId.GachaResultAnimation, sceneParams, true);
        }

        internal void HideGuardThenOpenScreenF()
        {
            owner.HideTouchGuard();
            UnitySceneManager.ShowMenuWithLoading((global::SceneId)98, sceneParams, true);
        }

        internal void HideGuardThenOpenCoopReward()
        {
            owner.HideTouchGuard();
            // Named SceneId with false as the final argument, passed to LoadMenu.
            UnitySceneManager.LoadMenu(global::SceneId.MenuCoopAllReward, sceneParams, false);
        }

        internal void HideGuardThenOpenScreenG()
        {
            owner.HideTouchGuard();
            UnitySceneManager.LoadMenu((global::SceneId)(-11), sceneParams, false);
        }

        internal void HideGuardThenOpenScreenH()
        {
            owner.HideTouchGuard();
            UnitySceneManager.LoadMenu((global::SceneId)103, sceneParams, true);
        }

        internal void HideGuardThenOpenScreenI()
        {
            owner.HideTouchGuard();
            UnitySceneManager.LoadMenu((global::SceneId)55, sceneParams, false);
        }

        internal void HideGuardThenLoadMenuB()
        {
            owner.HideTouchGuard();
            UnitySceneManager.LoadMenu((global::SceneId)72, sceneParams, true);
        }

        internal void HideGuardThenOpenScreenJ()
        {
            owner.HideTouchGuard();
            UnitySceneManager.LoadMenu((global::SceneId)(-16), sceneParams, false);
        }

        internal void HideGuardThenOpenScreenK()
        {
            owner.HideTouchGuard();
            UnitySceneManager.LoadMenu((global::SceneId)(-38), sceneParams, true);
        }

        internal void HideGuardThenOpenScreenL()
        {
            owner.HideTouchGuard();
            UnitySceneManager.LoadMenuWithScreen((global::SceneId)(-92), sceneParams, true);
        }

        internal void HideGuardThenOpenScreenM()
        {
            owner.HideTouchGuard();
            // Passes the member SceneId.Length as the scene to load.
            UnitySceneManager.LoadMenu(global::SceneId.Length, sceneParams, true);
        }

        internal void HideGuardThenOpenSpecialBattle()
        {
            owner.HideTouchGuard();
            // Passes the member SceneId.NotUse_MenuSpecialBattleSelect as the scene to load.
            UnitySceneManager.LoadMenu(global::SceneId.NotUse_MenuSpecialBattleSelect, sceneParams, true);
        }

        internal void HideGuardThenOpenScreenN()
        {
            owner.HideTouchGuard();
            UnitySceneManager.LoadMenu((global::SceneId)66, sceneParams, true);
        }

        internal void HideGuardThenOpenScreenO()
        {
            owner.HideTouchGuard();
            UnitySceneManager.LoadMenuWithScreen((global::SceneId)(-66), sceneParams, false);
        }

        internal void HideGuardThenOpenScreenP()
        {
            owner.HideTouchGuard();
            UnitySceneManager.LoadMenu((global::SceneId)110, sceneParams, false);
        }

        internal void HideGuardThenOpenScreenQ()
        {
            owner.HideTouchGuard();
            UnitySceneManager.LoadMenu((global::SceneId)119, sceneParams, true);
        }

        internal void HideGuardThenOpenBattleSelect()
        {
            owner.HideTouchGuard();
            // Named SceneId passed to LoadMenu with true as the final argument.
            UnitySceneManager.LoadMenu(global::SceneId.MenuBattleSelect, sceneParams, true);
        }

        internal void HideGuardThenOpenScreenR()
        {
            owner.HideTouchGuard();
            UnitySceneManager.ShowMenuWithLoading((global::SceneId)(-15), sceneParams, true);
        }

        internal void HideGuardThenOpenScreenS()
        {
            owner.HideTouchGuard();
            // Same cast SceneId as HideGuardThenOpenScreenD, but this one goes through
            // ShowMenuWithLoading instead of LoadMenu.
            UnitySceneManager.ShowMenuWithLoading((global::SceneId)(-24), sceneParams, true);
        }

        internal void HideGuardThenOpenScreenT()
        {
            owner.HideTouchGuard();
            UnitySceneManager.ShowMenuWithLoading((global::SceneId)(-127), sceneParams, true);
        }

        internal void HideGuardThenOpenScreenU()
        {
            owner.HideTouchGuard();
            // Uses LoadMenuWithScreen with a numeric SceneId and true, the last of the
            // guard-then-load callbacks.
            UnitySceneManager.LoadMenuWithScreen((global::SceneId)97, sceneParams, true);
        }
    }

    // パラメータ付きのシーン遷移
    private sealed class SceneLoaderWithParams
    {
        /// <summary>
        /// Parameter dictionary forwarded to each transition. Unlike GachaResultContext, this class
        /// holds no owner and never touches the touch guard.
        /// </summary>
        internal Dictionary<string, object> sceneParams;

        /// <summary>
        /// Each method picks one UnitySceneManager entry point, one SceneName and one bool, and
        /// forwards sceneParams. Several methods are exact duplicates of others, such as
        /// OpenDownloadScreenB, OpenDownloadScreenD and OpenDownloadScreenG.
        /// </summary>
        internal void OpenBootScreenA()
        {
            UnitySceneManager.LoadScene(SceneName.Boot, sceneParams, true);
        }

        internal void OpenBootScreenB()
        {
            // Begins a transition through BeginBootSceneTransition rather than loading directly
            // with LoadScene.
            UnitySceneManager.BeginBootSceneTransition(SceneName.Boot, sceneParams, true);
        }

        internal void OpenStoryScreenA()
        {
            UnitySceneManager.BeginBootSceneTransition(SceneName.Story, sceneParams, true);
        }

        internal void OpenTitleScreenA()
        {
            // Loads through LoadSceneAndClearBackKey, passing false as the final argument.
            UnitySceneManager.LoadSceneAndClearBackKey(SceneName.Title, sceneParams, false);
        }

        internal void OpenStoryScreenB()
        {
            UnitySceneManager.LoadScene(SceneName.Story, sceneParams, false);
        }

        internal void OpenDownloadScreenA()
        {
            UnitySceneManager.BeginBootSceneTransition(SceneName.Download, sceneParams, true);
        }

        internal void OpenEightScreenA()
        {
            // Casts the number 8 to SceneName instead of using a named member.
            UnitySceneManager.BeginBootSceneTransition((SceneName)8, sceneParams, true);
        }

        internal void OpenStoryScreenC()
        {
            // Uses LoadSceneWithInputUnlock for the Story scene.
            UnitySceneManager.LoadSceneWithInputUnlock(SceneName.Story, sceneParams, false);
        }

        internal void OpenMainMenuIphone5A()
        {
            UnitySceneManager.BeginStorySceneTransition(SceneName.TestIphone5MainMenu, sceneParams, false);
        }

        internal void OpenDownloadScreenB()
        {
            UnitySceneManager.BeginMainMenuTransition(SceneName.Download, sceneParams, true);
        }

        internal void OpenDownloadScreenC()
        {
            UnitySceneManager.LoadScene(SceneName.Download, sceneParams, false);
        }

        /// <summary>
        /// Same call and arguments as LoadMainMenuIphone5C.
        /// </summary>
        internal void LoadMainMenuIphone5A()
        {
            UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, sceneParams, true);
        }

        internal void OpenTitleScreenB()
        {
            UnitySceneManager.LoadSceneWithInputUnlock(SceneName.Title, sceneParams, false);
        }

        internal void OpenMainMenuIphone5B()
        {
            UnitySceneManager.BeginMainMenuTransition(SceneName.TestIphone5MainMenu, sceneParams, false);
        }

        /// <summary>
        /// Same call and arguments as OpenTitleScreenE and OpenTitleScreenF.
        /// </summary>
        internal void OpenTitleScreenC()
        {
            UnitySceneManager.BeginTestIphone5Transition(SceneName.Title, sceneParams, false);
        }

        internal void LoadMainMenuIphone5B()
        {
            UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, sceneParams, false);
        }

        internal void OpenDownloadScreenD()
        {
            UnitySceneManager.BeginMainMenuTransition(SceneName.Download, sceneParams, true);
        }

        internal void OpenTitleScreenD()
        {
            UnitySceneManager.BeginTestIphone5Transition(SceneName.Title, sceneParams, true);
        }

        internal void LoadMainMenuIphone5C()
        {
            UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, sceneParams, true);
        }

        internal void OpenStoryScreenD()
        {
            UnitySceneManager.BeginMainMenuTransition(SceneName.Story, sceneParams, false);
        }

        /// <summary>
        /// Passes the member SceneName.Length as the scene to load.
        /// </summary>
        internal void LoadGameSceneLength()
        {
            UnitySceneManager.LoadScene(SceneName.Length, sceneParams, false);
        }

        internal void LoadMainMenuScene()
        {
            UnitySceneManager.LoadScene(SceneName.MainMenu, sceneParams, true);
        }

        internal void OpenEightScreenB()
        {
            UnitySceneManager.BeginTestIphone5Transition((SceneName)8, sceneParams, true);
        }

        internal void LoadStoryScene()
        {
            UnitySceneManager.LoadScene(SceneName.Story, sceneParams, true);
        }

        internal void OpenDownloadScreenE()
        {
            UnitySceneManager.BeginBootSceneTransition(SceneName.Download, sceneParams, true);
        }

        internal void OpenMainMenuIphone5D()
        {
            UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, sceneParams, false);
        }

        internal void OpenDownloadScreenF()
        {
            UnitySceneManager.BeginTestIphone5Transition(SceneName.Download, sceneParams, true);
        }

        internal void OpenTitleScreenE()
        {
            UnitySceneManager.BeginTestIphone5Transition(SceneName.Title, sceneParams, false);
        }

        internal void OpenDownloadScreenG()
        {
            UnitySceneManager.BeginMainMenuTransition(SceneName.Download, sceneParams, true);
        }

        internal void OpenBattleScreenA()
        {
            // Goes through LoadScene10 rather than LoadScene.
            UnitySceneManager.LoadScene10(SceneName.Battle, sceneParams, false);
        }

        internal void OpenBootScreenC()
        {
            UnitySceneManager.BeginStorySceneTransition(SceneName.Boot, sceneParams, false);
        }

        internal void OpenLengthScreenA()
        {
            UnitySceneManager.LoadScene10(SceneName.Length, sceneParams, false);
        }

        internal void OpenEightScreenC()
        {
            UnitySceneManager.BeginBootSceneTransition((SceneName)8, sceneParams, false);
        }

        internal void OpenTitleScreenF()
        {
            UnitySceneManager.BeginTestIphone5Transition(SceneName.Title, sceneParams, false);
        }

        internal void OpenLengthScreenB()
        {
            // LoadSceneAndClearBackKey with SceneName.Length and true.
            UnitySceneManager.LoadSceneAndClearBackKey(SceneName.Length, sceneParams, true);
        }

        internal void OpenEightScreenD()
        {
            UnitySceneManager.BeginTestIphone5Transition((SceneName)8, sceneParams, false);
        }

        internal void OpenTitleScreenG()
        {
            UnitySceneManager.LoadSceneAndClearBackKey(SceneName.Title, sceneParams, true);
        }

        internal void OpenEightScreenE()
        {
            UnitySceneManager.BeginTestIphone5Transition((SceneName)8, sceneParams, true);
        }

        internal void OpenTitleScreenH()
        {
            UnitySceneManager.BeginBootSceneTransition(SceneName.Title, sceneParams, true);
        }

        internal void OpenBootScreenD()
        {
            UnitySceneManager.BeginBootSceneTransition(SceneName.Boot, sceneParams, false);
        }

        internal void OpenMainMenuIphone5E()
        {
            // BeginBootSceneTransition with the TestIphone5MainMenu scene and false.
            UnitySceneManager.BeginBootSceneTransition(SceneName.TestIphone5MainMenu, sceneParams, false);
        }

        internal void OpenBattleScreenB()
        {
            UnitySceneManager.LoadSceneWithInputUnlock(SceneName.Battle, sceneParams, false);
        }

        internal void OpenLengthScreenC()
        {
            UnitySceneManager.BeginTestIphone5Transition(SceneName.Length, sceneParams, true);
        }

        internal void OpenMainMenuScreenA()
        {
            UnitySceneManager.LoadSceneWithInputUnlock(SceneName.MainMenu, sceneParams, false);
        }

        internal void LoadBattleScene()
        {
            // Despite its name, this method calls BeginStorySceneTransition rather than a plain
            // load.
            UnitySceneManager.BeginStorySceneTransition(SceneName.Battle, sceneParams, false);
        }

        internal void OpenMainMenuScreenB()
        {
            UnitySceneManager.BeginMainMenuTransition(SceneName.MainMenu, sceneParams, true);
        }

        internal void OpenBootScreenE()
        {
            UnitySceneManager.LoadSceneAndClearBackKey(SceneName.Boot, sceneParams, false);
        }

        internal void OpenMainMenuScreenC()
        {
            UnitySceneManager.BeginTestIphone5Transition(SceneName.MainMenu, sceneParams, true);
        }

        internal void LoadBattleSceneAgain()
        {
            // Same call and arguments as LoadBattleScene, except that it uses LoadScene with true
            // rather than BeginStorySceneTransition with false.
            UnitySceneManager.LoadScene(SceneName.Battle, sceneParams, true);
        }
    }

    // メニュー遷移
    private sealed partial class MenuNavigation
    {
        /// <summary>
        /// Forwarded unchanged to every transition in this class, so it must be assigned before any
        /// method runs.
        /// </summary>
        internal Dictionary<string, object> SceneArgs;

        internal void OpenMainMenuIphone5F()
        {
            UnitySceneManager.BeginMainMenuTransition(SceneName.TestIphone5MainMenu, SceneArgs, false);
        }

        internal void OpenTitleScreenI()
        {
            UnitySceneManager.BeginBootSceneTransition(SceneName.Title, SceneArgs, false);
        }

        internal void OpenEightScreenF()
        {
            // Uses the numeric cast (SceneName)8 with BeginTestIphone5Transition, the same as
            // OpenEightScreenD.
            UnitySceneManager.BeginTestIphone5Transition((SceneName)8, SceneArgs, false);
        }

        internal void OpenLengthScreenD()
        {
            // LoadScene10 with SceneName.Length and true; OpenLengthScreenA makes the same call
            // with false.
            UnitySceneManager.LoadScene10(SceneName.Length, SceneArgs, true);
        }
    }
}
