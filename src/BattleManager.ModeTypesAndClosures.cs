/*
 * Declares the state enums that BattleManager uses and three small nested helper classes whose
 * instance methods serve as ready-made callbacks. CompletionRelay forwards a one-argument callback
 * to a stored parameterless action, and skips the call when no action is set. SceneLoadContext
 * holds a scene-argument dictionary, a SceneId payload and the owning manager. Each of its methods
 * calls the owner's AllReleaseResource, unloads unused assets, stores the payload under a fixed
 * key and starts a UnitySceneManager transition to a fixed scene. LoseRoutine holds a confirmation
 * action and the owner; each of its methods either runs that action or asks the owner to show the
 * continue popup. SceneLoadContext and LoseRoutine read their fields without checking them, so
 * those fields must be set before a method is invoked.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// バトルシーンでの全体メソッド
/// </summary>
public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
    /// <summary>
    /// バトルシーンでの動作状態
    /// </summary>
    enum BattleMode
    {
        /// <summary>
        /// Members take consecutive integer values from 0 in declaration order (Init is 0, Wait is
        /// 14). Inserting or reordering a member changes the value of every member after it, which
        /// matters wherever a mode is stored or compared as an integer.
        /// </summary>
        Init,               // イニシャル
        LoadResource,       // リソースの読み込み
        CreateResourceFirst, // アイテムの作成（最初だけ）
        CreateRessourceEveryTime, // アイテムの作成（ターンスタート時も）
        Start,              // バトルリザルトデータの取得
        MainLoop,           // バトルのメインループ
        TurnEndWait,        // ターン終了時の待ち
        Win,                // 勝利
        Lose,               // 敗北
        Continue,           // コンティニュー
        GoNextWave,         // 次のウェーブへ
        Result,             // リザルト
        ReleaseResource,    // バトルでのリソースの解放
        Coop,               // Coop専用のユーザー決め処理
        Wait,               // 処理待ち
        /// <summary>
        /// Max carries no Japanese comment. As the last member it evaluates to 15, one past Wait,
        /// and each state added before it raises that value by one.
        /// </summary>
        Max
    }

    /// <summary>
    /// 結果待ちの状態
    /// </summary>
    private enum ModeState
    {
        /// <summary>
        /// ModeState is private to BattleManager, so only code inside BattleManager's partial parts
        /// can use it; its values run Start 0, Wait 1, End 2.
        /// </summary>
        Start,		// 開始
        Wait,       // 結果、戻りの待ち
        End,		// 終了
    }

    /// <summary>
    /// バトルの種別
    /// </summary>
    public enum BattleType
    {
        /// <summary>
        /// Unlike the two enums above, BattleType is public, so code outside BattleManager can name
        /// it as BattleManager.BattleType; StageBattle is 0, PvPBattle 1 and CoopBattle 2.
        /// </summary>
        StageBattle, // ストーリー、イベント
        PvPBattle, // プレイヤー対戦バトル
        CoopBattle, // 協力バトル
    }

    private sealed partial class CompletionRelay
    {
        /// <summary>
        /// The action that every relay method forwards to. It is a plain field, not an event, so
        /// code in the assembly can replace or clear it at any time. Each relay method reads it
        /// when it runs, so the action set at that moment is the one invoked, and a null field
        /// makes the call do nothing.
        /// </summary>
        internal System.Action OnCompleted;

        /// <summary>
        /// The state argument is never read; the single object parameter only lets the method be
        /// bound to delegate types that pass one object. Each RelayCompletedNN method has this same
        /// body, so the suffix number makes no difference to what runs.
        /// </summary>
        internal void RelayCompleted01(object state)
        {
            // Casting to object makes this a plain reference test against null, so a relay whose
            // action was never set returns quietly instead of throwing.
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted02(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted03(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted04(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted05(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted06(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted07(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted08(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        /// <summary>
        /// The constructor sets nothing, so OnCompleted starts null and a relay fired before
        /// assignment is a no-op.
        /// </summary>
        public CompletionRelay()
        {
        }

        internal void RelayCompleted09(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted10(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted11(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted12(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted13(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted14(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted15(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted16(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted17(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted18(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted19(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        /// <summary>
        /// Same check-then-invoke as RelayCompleted01. When OnCompleted is set, firing this method
        /// or any other relay method on the same instance runs the same action.
        /// </summary>
        internal void RelayCompleted20(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted21(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted22(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted23(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted24(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted25(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted26(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted27(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted28(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted29(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        /// <summary>
        /// Nothing here catches exceptions, so one thrown by the forwarded action leaves this
        /// method unchanged, to whatever invoked the relay.
        /// </summary>
        internal void RelayCompleted30(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted31(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted32(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted33(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted34(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted35(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted36(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted37(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted38(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted39(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        internal void RelayCompleted40(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }

        /// <summary>
        /// Like the other relay methods, it passes no argument on to OnCompleted, so any data
        /// carried in state is dropped at this point.
        /// </summary>
        internal void RelayCompleted41(object state)
        {
            if ((object)OnCompleted != null)
            {
                OnCompleted.Invoke();
            }
        }
    }

    /// <summary>
    /// Every method here runs the same four steps in the same order. It calls
    /// Owner.AllReleaseResource, then Resources.UnloadUnusedAssets, then adds Payload to SceneArgs
    /// under a key fixed in that method. Last, it makes a UnitySceneManager call with a fixed
    /// target scene and bool flag. Methods differ only in key, target, call and flag, so choosing a
    /// method chooses all four at once.
    /// </summary>
    private sealed class SceneLoadContext
    {
        /// <summary>
        /// Handed to the scene call as the same instance, so entries placed here before the method
        /// runs travel along with the added key. Dictionary.Add throws ArgumentException when the
        /// key already exists, so each key can be added once per dictionary; a null dictionary
        /// throws at the Add step.
        /// </summary>
        internal Dictionary<string, object> SceneArgs;
        /// <summary>
        /// The single value that every method stores, cast to object, under its own key; the
        /// receiving scene has to read it back under that exact key.
        /// </summary>
        internal SceneId Payload;
        /// <summary>
        /// Every method calls Owner.AllReleaseResource first, so a null Owner throws before
        /// anything is unloaded, added or loaded.
        /// </summary>
        internal BattleManager Owner;

        /// <summary>
        /// Releasing before unloading matters. Resources.UnloadUnusedAssets only unloads assets
        /// that nothing references, so whatever AllReleaseResource stops referencing can be
        /// unloaded by the next line. In the reverse order this unload call would leave it loaded.
        /// </summary>
        internal void GoMainMenuBiteMarkFinish()
        {
            Owner.AllReleaseResource();
            // The AsyncOperation returned by UnloadUnusedAssets is not kept, so the method does
            // not wait for unloading to finish before the key is added and the scene call is made.
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("biteMarkFinish", (object)Payload);
            // With MainMenu, BeginMainMenuTransition gets false here and in GoMainMenuBlockSize
            // but true in GoMainMenuRetryTitle, so the flag is a per-method choice and not tied to
            // the target scene.
            UnitySceneManager.BeginMainMenuTransition(SceneName.MainMenu, SceneArgs, false);
        }

        internal void GoDownloadInstance()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add(" instance", (object)Payload);
            UnitySceneManager.LoadSceneAndClearBackKey(SceneName.Download, SceneArgs, true);
        }

        internal void GoTestIphone5MenuTabButton()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("gch_btn_tab_{0}", (object)Payload);
            // TestIphone5MainMenu is reached through LoadScene here and through
            // BeginTestIphone5Transition in GoTestIphone5BattleSelect, so the target does not fix
            // which UnitySceneManager call is used.
            UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, SceneArgs, true);
        }

        internal void GoLengthCharaForm()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("chara_form", (object)Payload);
            // GoLengthCharaFormReload adds the same "chara_form" key, so calling both methods on
            // one context makes the second Add throw. By then the second method has already called
            // AllReleaseResource and started the unload, yet no scene call follows.
            UnitySceneManager.LoadScene(SceneName.Length, SceneArgs, true);
        }

        internal void GoBattleProgressPercent()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            // The key is used literally and nothing formats it, so the dictionary holds the braces
            // and percent sign as written and readers must look them up verbatim. The same holds
            // for "gch_btn_tab_{0}", "gch_base_army_{0}" and "#,0".
            SceneArgs.Add("{0}%", (object)Payload);
            UnitySceneManager.LoadSceneWithInputUnlock(SceneName.Battle, SceneArgs, false);
        }

        internal void GoLengthCharaId()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("charaID", (object)Payload);
            UnitySceneManager.LoadSceneAndClearBackKey(SceneName.Length, SceneArgs, true);
        }

        internal void GoScene8HeroName()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("<主人公>", (object)Payload);
            // (SceneName)8 is an integer cast, so it follows the numeric value, not a member name.
            // If SceneName were renumbered, this method and the others using 8 would reach
            // whichever member then holds that value.
            UnitySceneManager.BeginTestIphone5Transition((SceneName)8, SceneArgs, false);
        }

        internal void GoTitleGachaDisplay()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("gachaDisplayId", (object)Payload);
            // GoTitleGachaDisplay and GoTitleCommonYes make the identical LoadScene10 call to
            // Title with true, so only the key tells the two apart on the receiving side.
            UnitySceneManager.LoadScene10(SceneName.Title, SceneArgs, true);
        }

        internal void GoLengthStillStoryClass()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("stillstory_class", (object)Payload);
            // The UnitySceneManager method and the target scene are chosen independently:
            // BeginBootSceneTransition is paired here with Length, in GoTitleBaseArmy with Title
            // and in GoBattleCardStatus with Battle.
            UnitySceneManager.BeginBootSceneTransition(SceneName.Length, SceneArgs, false);
        }

        internal void GoBootTutorialText()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("tutorial_text", (object)Payload);
            UnitySceneManager.BeginMainMenuTransition(SceneName.Boot, SceneArgs, true);
        }

        internal void GoTitleMenuPreboxTitle()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("menu_prebox_title", (object)Payload);
            UnitySceneManager.LoadScene(SceneName.Title, SceneArgs, true);
        }

        internal void GoScene8BattleContinueTitle()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("battle_continue_title", (object)Payload);
            UnitySceneManager.BeginTestIphone5Transition((SceneName)8, SceneArgs, true);
        }

        internal void GoBootBillingData()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("TempBillingData_ProductCode", (object)Payload);
            UnitySceneManager.LoadSceneAndClearBackKey(SceneName.Boot, SceneArgs, false);
        }

        internal void GoMainMenuProductId()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("productID", (object)Payload);
            UnitySceneManager.LoadScene10(SceneName.MainMenu, SceneArgs, false);
        }

        internal void GoBattleDeckDataList()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("deckDataList", (object)Payload);
            UnitySceneManager.BeginMainMenuTransition(SceneName.Battle, SceneArgs, true);
        }

        internal void GoScene8FreeStoneCount()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("freeStoneCount", (object)Payload);
            UnitySceneManager.BeginTestIphone5Transition((SceneName)8, SceneArgs, true);
        }

        /// <summary>
        /// The constructor assigns nothing, so SceneArgs and Owner are null until set. Any method
        /// called before then throws: at its first step when Owner is null, or at the Add when only
        /// SceneArgs is null.
        /// </summary>
        public SceneLoadContext()
        {
        }

        internal void GoScene8AchieveId()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("achieveID", (object)Payload);
            UnitySceneManager.LoadScene10((SceneName)8, SceneArgs, false);
        }

        internal void GoMainMenuUserId()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("userID", (object)Payload);
            UnitySceneManager.LoadScene(SceneName.MainMenu, SceneArgs, true);
        }

        internal void GoBootHashFormat()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("#,0", (object)Payload);
            UnitySceneManager.LoadScene10(SceneName.Boot, SceneArgs, false);
        }

        internal void GoTitleBaseArmy()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("gch_base_army_{0}", (object)Payload);
            UnitySceneManager.BeginBootSceneTransition(SceneName.Title, SceneArgs, true);
        }

        internal void GoScene8SkinshipTutorial()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("tutorial/skinshipProcess", (object)Payload);
            UnitySceneManager.BeginMainMenuTransition((SceneName)8, SceneArgs, false);
        }

        internal void GoScene8CharaName()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("chara_name", (object)Payload);
            // GoScene8CharaName and GoScene8AchieveId both target (SceneName)8 with false, but
            // through LoadScene and LoadScene10 respectively, so the call used is fixed per
            // method.
            UnitySceneManager.LoadScene((SceneName)8, SceneArgs, false);
        }

        internal void GoDownloadIsInfoFlag()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("isInfoFlg", (object)Payload);
            UnitySceneManager.LoadScene(SceneName.Download, SceneArgs, false);
        }

        internal void LoadBootDeviceCode()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("deviceCd", (object)Payload);
            // The Load prefix does not select a different path. This method follows the same four
            // steps and uses LoadScene, as several Go methods also do.
            UnitySceneManager.LoadScene(SceneName.Boot, SceneArgs, true);
        }

        internal void GoBattleZeroKey()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("000", (object)Payload);
            UnitySceneManager.LoadScene(SceneName.Battle, SceneArgs, true);
        }

        internal void GoBootPoint()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("point", (object)Payload);
            UnitySceneManager.BeginMainMenuTransition(SceneName.Boot, SceneArgs, false);
        }

        internal void GoMainMenuRetryTitle()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("battle_retry_title", (object)Payload);
            UnitySceneManager.BeginMainMenuTransition(SceneName.MainMenu, SceneArgs, true);
        }

        internal void GoBattleCardStatus()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("cardStatus", (object)Payload);
            UnitySceneManager.BeginBootSceneTransition(SceneName.Battle, SceneArgs, true);
        }

        internal void GoMainMenuBlockSize()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("getBlockSize", (object)Payload);
            UnitySceneManager.BeginMainMenuTransition(SceneName.MainMenu, SceneArgs, false);
        }

        internal void GoScene8Period()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("。", (object)Payload);
            // BeginStorySceneTransition is used only here, with (SceneName)8, and in
            // GoTitleBillingSuccessPopup, with Title; both pass false.
            UnitySceneManager.BeginStorySceneTransition((SceneName)8, SceneArgs, false);
        }

        internal void LoadDownloadStoryList()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("story/storyList", (object)Payload);
            UnitySceneManager.LoadScene(SceneName.Download, SceneArgs, false);
        }

        internal void GoLengthAlbumMenuTitle()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("album_menu_title", (object)Payload);
            UnitySceneManager.BeginTestIphone5Transition(SceneName.Length, SceneArgs, true);
        }

        internal void GoMenuDashTest()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("-", (object)Payload);
            UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, SceneArgs, false);
        }

        internal void GoBattleSelectTitle()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("battleselect_title", (object)Payload);
            // GoBattleSelectTitle and GoBattleProgressPercent both use LoadSceneWithInputUnlock
            // with Battle but opposite flags, true here and false there.
            UnitySceneManager.LoadSceneWithInputUnlock(SceneName.Battle, SceneArgs, true);
        }

        internal void GoBootRejectHealCallback()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("rejectHealCallback", (object)Payload);
            UnitySceneManager.LoadSceneWithInputUnlock(SceneName.Boot, SceneArgs, false);
        }

        internal void GoTitleCommonYes()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("common_yes", (object)Payload);
            UnitySceneManager.LoadScene10(SceneName.Title, SceneArgs, true);
        }

        internal void GoTitleBillingSuccessPopup()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("shop_billing_success_popup_title", (object)Payload);
            UnitySceneManager.BeginStorySceneTransition(SceneName.Title, SceneArgs, false);
        }

        internal void GoStoryUserCardList()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("userCardDataList", (object)Payload);
            // Story is reached by three methods, each through a different call:
            // LoadSceneAndClearBackKey here, LoadScene in GoStorySelectedCard and
            // LoadSceneWithInputUnlock in GoStoryUsedMemory.
            UnitySceneManager.LoadSceneAndClearBackKey(SceneName.Story, SceneArgs, false);
        }

        internal void GoLengthCharaFormReload()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("chara_form", (object)Payload);
            UnitySceneManager.LoadSceneWithInputUnlock(SceneName.Length, SceneArgs, true);
        }

        internal void GoStorySelectedCard()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("selected_card_id", (object)Payload);
            UnitySceneManager.LoadScene(SceneName.Story, SceneArgs, false);
        }

        internal void LoadMainMenuOpenMenu()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("open_menu", (object)Payload);
            UnitySceneManager.LoadScene(SceneName.MainMenu, SceneArgs, true);
        }

        internal void GoTestIphone5BattleSelect()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("バトル選択", (object)Payload);
            UnitySceneManager.BeginTestIphone5Transition(SceneName.TestIphone5MainMenu, SceneArgs, false);
        }

        internal void GoStoryUsedMemory()
        {
            Owner.AllReleaseResource();
            Resources.UnloadUnusedAssets();
            SceneArgs.Add("Used Mem:", (object)Payload);
            // Nothing in this method, or in any method of this class, removes the added key, so a
            // context reused for a second method call still holds the earlier entry.
            UnitySceneManager.LoadSceneWithInputUnlock(SceneName.Story, SceneArgs, false);
        }
    }

    /// <summary>
    /// Holds a confirmation action and the owning manager for two kinds of callback methods: each
    /// InvokeCallbackNN runs OnConfirmed, and each ContinuePopupNN calls Owner.PopupContinue. The
    /// name prefix, not the number, tells which kind a method is, since the two kinds are
    /// interleaved in the numbering. Every method takes no arguments and returns nothing, so any of
    /// them fits System.Action.
    /// </summary>
    private sealed class LoseRoutine
    {
        /// <summary>
        /// Invoked with no null check, unlike CompletionRelay.OnCompleted, so it must be set before
        /// any InvokeCallback method runs or that call throws NullReferenceException.
        /// </summary>
        internal System.Action OnConfirmed;
        /// <summary>
        /// Read only by the ContinuePopup methods. The InvokeCallback methods never touch it, so a
        /// routine whose Owner is null can still run those.
        /// </summary>
        internal BattleManager Owner;

        /// <summary>
        /// Runs the confirmation action directly; an exception from the action passes straight out
        /// to the caller.
        /// </summary>
        internal void InvokeCallback01()
        {
            OnConfirmed.Invoke();
        }

        /// <summary>
        /// Leaves OnConfirmed untouched and asks the owner for the continue popup instead; a null
        /// Owner throws here.
        /// </summary>
        internal void ContinuePopup02()
        {
            Owner.PopupContinue();
        }

        internal void InvokeCallback03()
        {
            OnConfirmed.Invoke();
        }

        internal void InvokeCallback04()
        {
            OnConfirmed.Invoke();
        }

        internal void ContinuePopup05()
        {
            Owner.PopupContinue();
        }

        internal void ContinuePopup06()
        {
            Owner.PopupContinue();
        }

        internal void ContinuePopup07()
        {
            Owner.PopupContinue();
        }

        internal void InvokeCallback08()
        {
            OnConfirmed.Invoke();
        }

        internal void InvokeCallback09()
        {
            OnConfirmed.Invoke();
        }

        internal void ContinuePopup10()
        {
            Owner.PopupContinue();
        }

        internal void ContinuePopup11()
        {
            Owner.PopupContinue();
        }

        internal void InvokeCallback12()
        {
            OnConfirmed.Invoke();
        }

        /// <summary>
        /// The constructor assigns nothing, so both OnConfirmed and Owner are null until set.
        /// </summary>
        public LoseRoutine()
        {
        }

        internal void InvokeCallback13()
        {
            OnConfirmed.Invoke();
        }

        internal void ContinuePopup14()
        {
            Owner.PopupContinue();
        }

        internal void ContinuePopup15()
        {
            Owner.PopupContinue();
        }

        internal void ContinuePopup16()
        {
            Owner.PopupContinue();
        }

        internal void ContinuePopup17()
        {
            Owner.PopupContinue();
        }

        internal void InvokeCallback18()
        {
            OnConfirmed.Invoke();
        }

        internal void InvokeCallback19()
        {
            OnConfirmed.Invoke();
        }

        internal void InvokeCallback20()
        {
            OnConfirmed.Invoke();
        }

        internal void InvokeCallback21()
        {
            OnConfirmed.Invoke();
        }

        internal void ContinuePopup22()
        {
            Owner.PopupContinue();
        }

        internal void InvokeCallback23()
        {
            OnConfirmed.Invoke();
        }

        internal void InvokeCallback24()
        {
            OnConfirmed.Invoke();
        }

        internal void ContinuePopup25()
        {
            Owner.PopupContinue();
        }

        internal void ContinuePopup26()
        {
            Owner.PopupContinue();
        }

        internal void InvokeCallback27()
        {
            OnConfirmed.Invoke();
        }

        internal void ContinuePopup28()
        {
            Owner.PopupContinue();
        }

        internal void InvokeCallback29()
        {
            OnConfirmed.Invoke();
        }

        /// <summary>
        /// Same body as ContinuePopup02: every ContinuePopup method makes the same call on the same
        /// Owner, so which one is bound does not change the result.
        /// </summary>
        internal void ContinuePopup30()
        {
            Owner.PopupContinue();
        }

        internal void InvokeCallback31()
        {
            OnConfirmed.Invoke();
        }

        internal void InvokeCallback32()
        {
            OnConfirmed.Invoke();
        }

        internal void InvokeCallback33()
        {
            OnConfirmed.Invoke();
        }

        internal void ContinuePopup34()
        {
            Owner.PopupContinue();
        }

        internal void InvokeCallback35()
        {
            OnConfirmed.Invoke();
        }

        internal void ContinuePopup36()
        {
            Owner.PopupContinue();
        }

        internal void ContinuePopup37()
        {
            Owner.PopupContinue();
        }

        internal void InvokeCallback38()
        {
            OnConfirmed.Invoke();
        }

        internal void InvokeCallback39()
        {
            OnConfirmed.Invoke();
        }

        internal void ContinuePopup40()
        {
            Owner.PopupContinue();
        }

        /// <summary>
        /// Each call asks the owner again; nothing here records that the popup was already
        /// requested, so firing this twice calls PopupContinue twice.
        /// </summary>
        internal void ContinuePopup41()
        {
            Owner.PopupContinue();
        }

        internal void ContinuePopup42()
        {
            Owner.PopupContinue();
        }

        internal void InvokeCallback43()
        {
            OnConfirmed.Invoke();
        }

        internal void ContinuePopup44()
        {
            Owner.PopupContinue();
        }

        internal void InvokeCallback45()
        {
            OnConfirmed.Invoke();
        }

        internal void ContinuePopup46()
        {
            Owner.PopupContinue();
        }

        internal void InvokeCallback47()
        {
            OnConfirmed.Invoke();
        }

        internal void ContinuePopup48()
        {
            Owner.PopupContinue();
        }

        internal void ContinuePopup49()
        {
            Owner.PopupContinue();
        }

        internal void ContinuePopup50()
        {
            Owner.PopupContinue();
        }

        internal void InvokeCallback51()
        {
            OnConfirmed.Invoke();
        }

        internal void ContinuePopup52()
        {
            Owner.PopupContinue();
        }

        internal void InvokeCallback53()
        {
            OnConfirmed.Invoke();
        }

        internal void InvokeCallback54()
        {
            OnConfirmed.Invoke();
        }

        internal void InvokeCallback55()
        {
            OnConfirmed.Invoke();
        }

        /// <summary>
        /// Like every InvokeCallback method, it runs the same OnConfirmed, so binding this one or
        /// any other InvokeCallback gives the same result.
        /// </summary>
        internal void InvokeCallback56()
        {
            OnConfirmed.Invoke();
        }
    }
}
