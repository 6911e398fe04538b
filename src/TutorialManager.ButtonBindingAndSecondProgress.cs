/*
 * Gives a UI object a tutorial click callback, runs guarded explanation steps, and loads scenes
 * with packed parameters. ButtonBindingIterator is a two-step coroutine. It first removes the
 * object's MenuButtonContents and Button components and yields once, then adds a fresh Button
 * whose click runs the stored callback through a small closure. SeccondProgressContext shows the
 * touch guard and a description for its Step, and passes a finish method that
 * ShowTutorialDescription can call back to run OnComplete and then hide the guard.
 * ProceedMenuContext builds a new parameter dictionary from Mode, Payload and ExtraData and hands
 * it to a UnitySceneManager loader.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
    /// <summary>
    /// ボタンを差し替えてチュートリアル用のコールバックを登録する
    /// </summary>
    private sealed partial class ButtonBindingIterator : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Runs the coroutine by its integer State. State 0 sets up and yields once, and State 1
        /// adds the Button and ends. Any other value, including -1 after Suspend, Resume or the
        /// last step, matches no case and returns false. State is set to -1 before the switch, so a
        /// step that throws leaves the iterator finished rather than repeating that step on the
        /// next call.
        /// </summary>
        public bool MoveNext53()
        {
            // The cast to uint turns -1 and other negative states into large values that match no
            // case, so they all reach the final return false.
            uint state = (uint)State;
            State = -1;
            switch(state)
            {
                case 0:
                    // The closure copies the Callback reference at this moment. The listener added
                    // in step 1 therefore calls the delegate held when the coroutine started, even
                    // if the iterator's Callback field is reassigned afterwards.
                    Closure = new ButtonClickClosure();
                    Closure.Callback = Callback;
                    // Target must be a GameObject. For null or any other type the as-cast gives
                    // null, and the GetComponent call below throws NullReferenceException.
                    ButtonObject = Target as GameObject;
                    if(null != ButtonObject.GetComponent<MenuButtonContents>())
                    {
                        // Unity's Object.Destroy takes effect at the end of the current frame, so
                        // these components still exist right after the call. That is why the new
                        // Button is added on the next step rather than here.
                        UnityEngine.Object.Destroy(ButtonObject.GetComponent<MenuButtonContents>());
                    }
                    if(null != ButtonObject.GetComponent<Button>())
                    {
                        UnityEngine.Object.Destroy(ButtonObject.GetComponent<Button>());
                    }
                    // Yielding null makes a Unity coroutine wait one frame, which gives the
                    // deferred destroys time to finish. If IsSuspended is set, State stays -1.
                    // This yield still happens, but the next MoveNext ends the coroutine without
                    // adding a Button.
                    CurrentValue = null;
                    if(!IsSuspended)
                    {
                        State = 1;
                    }
                    return true;

                case 1:
                    // The old Button has been destroyed by this frame, so the object gets one
                    // fresh Button with none of the menu's previous click wiring.
                    ButtonComponent = ButtonObject.AddComponent<Button>();
                    // RemoveAllListeners clears listeners added from code, not persistent ones set
                    // in the inspector. On a newly added component this leaves the closure's
                    // listener as the only runtime listener.
                    ButtonComponent.onClick.RemoveAllListeners();
                    ButtonComponent.onClick.AddListener(Closure.InvokeCallback24);
                    State = -1;
                    break;
            }
            return false;
        }

        /// <summary>
        /// Rewinding is not supported. A new iterator instance is needed to bind the button again.
        /// </summary>
        public void Reset66()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Setting State to -1 makes the next MoveNext return false and end the coroutine.
        /// IsSuspended is only checked in step 0, where it stops step 1 from being scheduled.
        /// </summary>
        public void Suspend()
        {
            IsSuspended = true;
            State = -1;
        }

        /// <summary>
        /// Resume clears IsSuspended but also sets State to -1. MoveNext keeps returning false
        /// until State is set again elsewhere, so this does not restart step 0 or 1 by itself.
        /// </summary>
        public void Resume()
        {
            IsSuspended = false;
            State = -1;
        }

        /// <summary>
        /// Both Current accessors return the same field, which this code only ever sets to null.
        /// </summary>
        private object GetCurrentValue()
        {
            return CurrentValue;
        }

        private object GetTypedCurrent()
        {
            return CurrentValue;
        }

        bool IEnumerator.MoveNext()
        {
            return MoveNext53();
        }

        void IEnumerator.Reset()
        {
            Reset66();
        }

        /// <summary>
        /// Dispose is called when an owner abandons the iterator, for example a foreach that exits
        /// early. It routes to Suspend, so the iterator ends and no Button is added if step 1 has
        /// not yet run.
        /// </summary>
        void IDisposable.Dispose()
        {
            Suspend();
        }

        object IEnumerator.Current
        {
            get { return GetCurrentValue(); }
        }

        object IEnumerator<object>.Current
        {
            get { return GetTypedCurrent(); }
        }

        /// <summary>
        /// Holds the callback that the new Button's onClick calls. InvokeCallback24 is the method
        /// registered as the UnityAction.
        /// </summary>
        private sealed class ButtonClickClosure
        {
            internal Action Callback;

            internal void InvokeCallback24()
            {
                // There is no null check here. If Callback was null when the closure was built,
                // clicking the button throws NullReferenceException.
                Callback();
            }
        }
    }

    /// <summary>
    /// タッチガードを表示して説明を出し、閉じたら完了処理を呼ぶ
    /// </summary>
    private sealed class SeccondProgressContext
    {
        /// <summary>
        /// Every Begin method passes the string form of Step to ShowTutorialDescription, so this
        /// must be set before a Begin method runs.
        /// </summary>
        internal TutorialManager.GuardStep Step;
        /// <summary>
        /// OnComplete is optional; every Finish method checks it for null before calling it.
        /// </summary>
        internal Action OnComplete;
        /// <summary>
        /// Manager must be set before any Begin or Finish method runs, because each one
        /// dereferences it without a null check.
        /// </summary>
        internal TutorialManager Manager;

        /// <summary>
        /// OnComplete runs before HideTouchGuard. Code in OnComplete therefore still sees the guard
        /// shown, and if OnComplete throws, the guard stays up.
        /// </summary>
        internal void FinishStep01()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        /// <summary>
        /// Every FinishStepNN method in this class has this same body. Which one a Begin method
        /// passes to ShowTutorialDescription does not change the behaviour.
        /// </summary>
        internal void FinishStep02()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        /// <summary>
        /// The guard is shown before the description so input is blocked while the description is
        /// up. FinishStep10 hides the guard again once ShowTutorialDescription invokes it;
        /// BeginStep81 passes the same finish method.
        /// </summary>
        internal void BeginStep03()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep10);
        }

        internal void FinishStep04()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        /// <summary>
        /// BeginStep46 and BeginStep63 also pass FinishStep26.
        /// </summary>
        internal void BeginStep05()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep26);
        }

        internal void FinishStep06()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        /// <summary>
        /// FinishStep29 is passed as the completion callback only from this Begin method.
        /// </summary>
        internal void BeginStep07()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep29);
        }

        internal void FinishStep08()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        /// <summary>
        /// BeginStep44 and BeginStep49 pass the same FinishStep80 callback.
        /// </summary>
        internal void BeginStep09()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep80);
        }

        internal void FinishStep10()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        /// <summary>
        /// FinishStep36 is passed only from here.
        /// </summary>
        internal void BeginStep11()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep36);
        }

        /// <summary>
        /// BeginStep65 also passes FinishStep71.
        /// </summary>
        internal void BeginStep12()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep71);
        }

        /// <summary>
        /// BeginStep57 also passes FinishStep72.
        /// </summary>
        internal void BeginStep13()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep72);
        }

        internal void FinishStep14()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        /// <summary>
        /// BeginStep39 also passes FinishStep24.
        /// </summary>
        internal void BeginStep15()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep24);
        }

        internal void FinishStep16()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        internal void FinishStep17()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        internal void FinishStep18()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        internal void FinishStep19()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        /// <summary>
        /// FinishStep23 is passed only from this method.
        /// </summary>
        internal void BeginStep20()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep23);
        }

        internal void FinishStep21()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        internal void FinishStep22()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        internal void FinishStep23()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        internal void FinishStep24()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        /// <summary>
        /// FinishStep21 is passed only from this method.
        /// </summary>
        internal void BeginStep25()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep21);
        }

        internal void FinishStep26()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        internal void FinishStep27()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        internal void FinishStep28()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        internal void FinishStep29()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        /// <summary>
        /// FinishStep53 is passed only from here.
        /// </summary>
        internal void BeginStep30()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep53);
        }

        /// <summary>
        /// BeginStep59 also passes FinishStep28.
        /// </summary>
        internal void BeginStep31()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep28);
        }

        /// <summary>
        /// FinishStep64 is passed only from here.
        /// </summary>
        internal void BeginStep32()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep64);
        }

        internal void FinishStep33()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        /// <summary>
        /// BeginStep73 and BeginStep75 also pass FinishStep17.
        /// </summary>
        internal void BeginStep34()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep17);
        }

        internal void FinishStep35()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        internal void FinishStep36()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        /// <summary>
        /// BeginStep66 also passes FinishStep45.
        /// </summary>
        internal void BeginStep37()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep45);
        }

        /// <summary>
        /// FinishStep51 is passed only from here.
        /// </summary>
        internal void BeginStep38()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep51);
        }

        internal void BeginStep39()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep24);
        }

        internal void FinishStep40()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        /// <summary>
        /// BeginStep74 also passes FinishStep33.
        /// </summary>
        internal void BeginStep41()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep33);
        }

        internal void FinishStep42()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        /// <summary>
        /// BeginStep52 also passes FinishStep40.
        /// </summary>
        internal void BeginStep43()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep40);
        }

        internal void BeginStep44()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep80);
        }

        internal void FinishStep45()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        internal void BeginStep46()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep26);
        }

        /// <summary>
        /// BeginStep58 also passes FinishStep08.
        /// </summary>
        internal void BeginStep47()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep08);
        }

        internal void FinishStep48()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        internal void BeginStep49()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep80);
        }

        internal void FinishStep50()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        internal void FinishStep51()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        internal void BeginStep52()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep40);
        }

        internal void FinishStep53()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        /// <summary>
        /// FinishStep67 is passed only from this method.
        /// </summary>
        internal void BeginStep54()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep67);
        }

        internal void FinishStep55()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        /// <summary>
        /// FinishStep76 is passed only from this method.
        /// </summary>
        internal void BeginStep56()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep76);
        }

        internal void BeginStep57()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep72);
        }

        internal void BeginStep58()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep08);
        }

        internal void BeginStep59()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep28);
        }

        internal void FinishStep60()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        internal void FinishStep61()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        internal void FinishStep62()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        internal void BeginStep63()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep26);
        }

        internal void FinishStep64()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        internal void BeginStep65()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep71);
        }

        internal void BeginStep66()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep45);
        }

        internal void FinishStep67()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        internal void FinishStep68()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        /// <summary>
        /// FinishStep19 is passed only from here.
        /// </summary>
        internal void BeginStep69()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep19);
        }

        /// <summary>
        /// FinishStep04 is passed only from this method.
        /// </summary>
        internal void BeginStep70()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep04);
        }

        internal void FinishStep71()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        internal void FinishStep72()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        internal void BeginStep73()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep17);
        }

        internal void BeginStep74()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep33);
        }

        internal void BeginStep75()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep17);
        }

        internal void FinishStep76()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        internal void FinishStep77()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        /// <summary>
        /// Pairs with FinishStep79, which is passed only from here.
        /// </summary>
        internal void BeginStep78()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep79);
        }

        internal void FinishStep79()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        /// <summary>
        /// This is the finish method passed by BeginStep09, BeginStep44 and BeginStep49. Like every
        /// finish method here, it calls OnComplete if set and then hides the touch guard.
        /// </summary>
        internal void FinishStep80()
        {
            if(OnComplete != null)
            {
                OnComplete();
            }
            Manager.HideTouchGuard();
        }

        /// <summary>
        /// Uses the same finish method as BeginStep03, so both steps end the same way.
        /// </summary>
        internal void BeginStep81()
        {
            Manager.ShowTouchGuard();
            Manager.ShowTutorialDescription(Step.ToString(), FinishStep10);
        }
    }

    /// <summary>
    /// パラメータを付けてシーンを読み込む
    /// </summary>
    private sealed partial class ProceedMenuContext
    {
        /// <summary>
        /// Mode is stored in every parameter dictionary built by this class.
        /// </summary>
        internal int Mode;
        /// <summary>
        /// Payload is written into ExtraData under a key specific to each load method, not placed
        /// directly in the top-level parameters.
        /// </summary>
        internal global::SceneId Payload;
        /// <summary>
        /// ExtraData is shared and changed in place. Each load method adds a key to this same
        /// dictionary and nests the dictionary itself in its parameters, so keys from earlier calls
        /// stay. If ExtraData is null, the indexer assignment throws NullReferenceException before
        /// any scene load starts.
        /// </summary>
        internal Dictionary<string, object> ExtraData;

        /// <summary>
        /// Each load method follows the same pattern. It builds a fresh dictionary, adds a
        /// SceneName value, Mode and a DownloadMenu.ContentMode value, writes Payload into
        /// ExtraData, nests ExtraData, then calls a loader. Only the key strings, the values and
        /// the loader differ, and receivers look entries up by these exact keys.
        /// </summary>
        internal void LoadDownloadScene()
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            param["type"] = SceneName.Battle;
            param["deckDataList"] = Mode;
            // This method passes default(DownloadMenu.ContentMode). LoadMainMenuSceneFromTitle,
            // LoadBattleSceneFromMenu and LoadMainMenuSceneFromBoot pass ContentMode.Chara
            // instead.
            param["mstCharaIdList"] = default(DownloadMenu.ContentMode);
            ExtraData["chara"] = Payload;
            param["enemyHP"] = ExtraData;
            // The last argument is false here, as in LoadBattleSceneWithInfo,
            // LoadMainMenuSceneFromTitle, LoadBattleSceneFromMenu and LoadMainMenuScene. The other
            // four methods pass true.
            UnitySceneManager.LoadScene(SceneName.Download, param, false);
        }

        internal void LoadBattleSceneWithInfo()
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            param["userID"] = SceneName.Story;
            param["new_flg"] = Mode;
            param["common/infolist"] = default(DownloadMenu.ContentMode);
            ExtraData["OptionFriend"] = Payload;
            param["client_id"] = ExtraData;
            UnitySceneManager.LoadScene(SceneName.Battle, param, false);
        }

        internal void LoadDownloadSceneWithFlag()
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            param["_TintColor"] = SceneName.Download;
            param["common_symbol_cross"] = Mode;
            param["image_path"] = default(DownloadMenu.ContentMode);
            ExtraData["com_btn_m_off_red"] = Payload;
            param["In"] = ExtraData;
            // This is the only method here that loads through LoadSceneAndClearBackKey.
            UnitySceneManager.LoadSceneAndClearBackKey(SceneName.Download, param, true);
        }

        internal void LoadMainMenuSceneFromTitle()
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            param["present_text"] = SceneName.Title;
            param["back_menu"] = Mode;
            param["multi"] = DownloadMenu.ContentMode.Chara;
            ExtraData["bottleType"] = Payload;
            param["ef_battle_atk_{0}{1}"] = ExtraData;
            // LoadScene10 is the loader used by this method, LoadStoryScene,
            // LoadBattleSceneFromMenu and LoadMainMenuScene.
            UnitySceneManager.LoadScene10(SceneName.TestIphone5MainMenu, param, false);
        }

        internal void LoadStoryScene()
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            param["card/"] = SceneName.Length;
            param["select_union_id"] = Mode;
            param["beforeMaxBp"] = default(DownloadMenu.ContentMode);
            ExtraData["jp.clinks.lib.gcm.GcmManager"] = Payload;
            param["mst_raid_boss_id"] = ExtraData;
            UnitySceneManager.LoadScene10(SceneName.Story, param, true);
        }

        internal void LoadBattleSceneFromMenu()
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            param["{0}/<size=24>{1}</size>"] = SceneName.TestIphone5MainMenu;
            param["購入完了"] = Mode;
            param["def"] = DownloadMenu.ContentMode.Chara;
            ExtraData["\n"] = Payload;
            param["atkSeNo"] = ExtraData;
            UnitySceneManager.LoadScene10(SceneName.Battle, param, false);
        }

        internal void LoadMainMenuScene()
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            param["appIdToken"] = SceneName.MainMenu;
            param["chara_stand/chara_al_"] = Mode;
            param["movie/"] = default(DownloadMenu.ContentMode);
            ExtraData["SubImage"] = Payload;
            param["back_menu"] = ExtraData;
            UnitySceneManager.LoadScene10(SceneName.TestIphone5MainMenu, param, false);
        }

        internal void LoadMainMenuSceneFromBoot()
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            param["chara_name/chara_name_"] = SceneName.Boot;
            param["pvp_icon_lose"] = Mode;
            param["]"] = DownloadMenu.ContentMode.Chara;
            ExtraData["//d "] = Payload;
            param["mstEventRaidID"] = ExtraData;
            // This is the only method here that loads through LoadSceneWithInputUnlock.
            UnitySceneManager.LoadSceneWithInputUnlock(SceneName.TestIphone5MainMenu, param, true);
        }

        internal void LoadStorySceneWithBattleData()
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            param[" Object"] = SceneName.Download;
            param["menu_prebox_gettitle"] = Mode;
            param["selected_card"] = default(DownloadMenu.ContentMode);
            ExtraData["time"] = Payload;
            param["battleData"] = ExtraData;
            // This method uses the same plain LoadScene entry point as LoadDownloadScene and
            // LoadBattleSceneWithInfo, but with the last argument true.
            UnitySceneManager.LoadScene(SceneName.Story, param, true);
        }
    }
}
