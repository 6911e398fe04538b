/*
 * Nested helper classes of TutorialManager that each hold a reference to the owning manager plus
 * either an array of target objects or a delegate, and expose small methods the manager can hand
 * out as callbacks. The card, item and skinship contexts record a tutorial step through
 * SetFirstProgress or AdvanceProgress and then highlight one element of their array with a
 * ButtonSize. ItemTransferContext2 runs a caller-supplied Action first, then highlights a target
 * and plays a sound effect. MenuDataLoader wraps a response, resolves a CardMaster row by card id
 * with a fixed fallback key, builds CardData3 from its stats, notifies OnDataLoaded and refreshes
 * the resource UI. DeckSelectContext either invokes its stored Callback or records a step and
 * starts a scene load with a one-entry parameter dictionary. Every method reads fields that must
 * already be assigned, because the parameterless constructors leave them null.
 */
using System;
using System.Collections.Generic;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
    private sealed partial class CardSelectContext
    {
        /// <summary>
        /// Manager whose progress and highlight methods every Run method calls; it must be assigned
        /// before any of them runs, or the first call throws NullReferenceException.
        /// </summary>
        internal TutorialManager Owner;
        /// <summary>
        /// Target objects to highlight, read by fixed index. Most methods read index 1, so the
        /// array needs at least two elements; a shorter array throws IndexOutOfRangeException after
        /// the progress call has already run.
        /// </summary>
        internal object[] Arguments;

        /// <summary>
        /// The step is recorded before the target is shown. If ShowTutorialTarget throws, for
        /// example on a short array, the progress change has already been made and is not rolled
        /// back.
        /// </summary>
        internal void RunProgressNeg130ThenShowMiddle1()
        {
            // SetFirstProgress here takes true as its third argument, while the next method passes
            // false for a different step. Each method fixes this flag and the manager interprets
            // it.
            this.Owner.SetFirstProgress(TutorialManager.TutorialStep.BattleTypeSelectEnd, null, true);
            this.Owner.ShowTutorialTarget(this.Arguments[1], null, TutorialManager.ButtonSize.Middle);
        }

        internal void RunProgress40ThenShowMiddle1()
        {
            this.Owner.SetFirstProgress(TutorialManager.TutorialStep.BattleTypeSelectStart, null, false);
            this.Owner.ShowTutorialTarget(this.Arguments[1], null, TutorialManager.ButtonSize.Middle);
        }

        /// <summary>
        /// Uses AdvanceProgress rather than SetFirstProgress, and highlights with the SpP size
        /// instead of Middle.
        /// </summary>
        internal void RunProgress142ThenShowLevel7()
        {
            this.Owner.AdvanceProgress(TutorialManager.TutorialStep.TrainingRankingReward, null, false);
            this.Owner.ShowTutorialTarget(this.Arguments[1], null, TutorialManager.ButtonSize.SpP);
        }

        internal void RunProgress198ThenShowLevel3()
        {
            this.Owner.AdvanceProgress(TutorialManager.TutorialStep.GvgGraphModeReward, null, true);
            this.Owner.ShowTutorialTarget(this.Arguments[1], null, TutorialManager.ButtonSize.Large);
        }

        internal void RunProgress132ThenShowMiddle1()
        {
            this.Owner.AdvanceProgress(TutorialManager.TutorialStep.UserBattleSkipReward, null, true);
            this.Owner.ShowTutorialTarget(this.Arguments[1], null, TutorialManager.ButtonSize.Middle);
        }

        internal void RunProgressNeg128ThenShowLevel3()
        {
            // Unlike most methods in this class, this one reads Arguments[0]. A one-element array
            // is therefore enough here, but not for the index-1 methods.
            this.Owner.SetFirstProgress(TutorialManager.TutorialStep.BattleTypeSelect, null, true);
            this.Owner.ShowTutorialTarget(this.Arguments[0], null, TutorialManager.ButtonSize.Large);
        }

        internal void RunProgressNeg108ThenShowLevel3()
        {
            this.Owner.SetFirstProgress(TutorialManager.TutorialStep.TrainingRanking, null, false);
            this.Owner.ShowTutorialTarget(this.Arguments[1], null, TutorialManager.ButtonSize.Large);
        }

        internal void RunProgressNeg187ThenShowLevel8()
        {
            // Records the step through AdvanceProgress with true, then highlights index 1 at the
            // SmallMini size.
            this.Owner.AdvanceProgress(TutorialManager.TutorialStep.TowerRankingReward, null, true);
            this.Owner.ShowTutorialTarget(this.Arguments[1], null, TutorialManager.ButtonSize.SmallMini);
        }

        internal void RunProgressNeg91ThenShowLevel6()
        {
            this.Owner.AdvanceProgress(TutorialManager.TutorialStep.RaidBossRankingReward, null, false);
            this.Owner.ShowTutorialTarget(this.Arguments[1], null, TutorialManager.ButtonSize.Small2);
        }

        internal void RunProgress73ThenShowLevel5()
        {
            // Reads index 0 and uses Normal size. Among the methods here, only those that read
            // index 0 can run with a one-element Arguments array.
            this.Owner.SetFirstProgress(TutorialManager.TutorialStep.BattleEndBoost, null, true);
            this.Owner.ShowTutorialTarget(this.Arguments[0], null, TutorialManager.ButtonSize.Normal);
        }

        internal void RunProgress43ThenShowMiddle1()
        {
            this.Owner.AdvanceProgress(TutorialManager.TutorialStep.PlayerInGoldCardPlusBoost, null, true);
            this.Owner.ShowTutorialTarget(this.Arguments[1], null, TutorialManager.ButtonSize.Middle);
        }

        internal void RunProgressNeg76ThenShowLevel3()
        {
            this.Owner.AdvanceProgress(TutorialManager.TutorialStep.SuggestParty, null, true);
            this.Owner.ShowTutorialTarget(this.Arguments[1], null, TutorialManager.ButtonSize.Large);
        }

        internal void RunProgressNeg4ThenShowLevel7()
        {
            // Records SkinshipCardSelect through SetFirstProgress with false. ItemTransferContext
            // reaches the same step through AdvanceProgress.
            this.Owner.SetFirstProgress(TutorialManager.TutorialStep.SkinshipCardSelect, null, false);
            this.Owner.ShowTutorialTarget(this.Arguments[0], null, TutorialManager.ButtonSize.SpP);
        }

        internal void RunProgressNeg100ThenShowLevel8()
        {
            this.Owner.SetFirstProgress(TutorialManager.TutorialStep.GachaEvent, null, true);
            this.Owner.ShowTutorialTarget(this.Arguments[1], null, TutorialManager.ButtonSize.SmallMini);
        }

        internal void RunProgressNeg50ThenShowLevel5()
        {
            this.Owner.SetFirstProgress(TutorialManager.TutorialStep.SkinshipMission, null, true);
            this.Owner.ShowTutorialTarget(this.Arguments[1], null, TutorialManager.ButtonSize.Normal);
        }

        /// <summary>
        /// Leaves Owner and Arguments null. The creator must fill both before handing out any Run
        /// method as a callback.
        /// </summary>
        public CardSelectContext()
        {
        }

        internal void RunProgress80ThenShowMiddle0()
        {
            // Sets ClearReward and highlights index 0 at Middle size, the same pair that
            // SkinshipTransferContext.RunProgress80ThenShowMiddleLabel0 applies to its own Labels
            // array.
            this.Owner.SetFirstProgress(TutorialManager.TutorialStep.ClearReward, null, true);
            this.Owner.ShowTutorialTarget(this.Arguments[0], null, TutorialManager.ButtonSize.Middle);
        }

        internal void RunSkinshipCardSelectOKThenShowBig()
        {
            // Pairs the SkinshipCardSelectOK step with the Big size on the first argument.
            this.Owner.SetFirstProgress(TutorialManager.TutorialStep.SkinshipCardSelectOK, null, true);
            this.Owner.ShowTutorialTarget(this.Arguments[0], null, TutorialManager.ButtonSize.Big);
        }
    }

    /// <summary>
    /// Same shape as CardSelectContext, with the target array named Labels. Each method records one
    /// step and highlights Labels[0] or Labels[1], so the array needs two elements for the index-1
    /// methods.
    /// </summary>
    private sealed class ItemTransferContext
    {
        /// <summary>
        /// Targets read by fixed index; nothing here checks the length before indexing.
        /// </summary>
        internal object[] Labels;

        /// <summary>
        /// Manager whose progress state each method changes; it must be set before use.
        /// </summary>
        internal TutorialManager Owner;

        internal void RunProgress49ThenShowSmall1()
        {
            // Records StoryDesc through SetFirstProgress with false, then highlights the second
            // label at Small size.
            this.Owner.SetFirstProgress(TutorialManager.TutorialStep.StoryDesc, null, false);
            this.Owner.ShowTutorialTarget(this.Labels[1], null, TutorialManager.ButtonSize.Small);
        }

        internal void RunFlag187ThenShowSmallLabel0()
        {
            // Despite its name, this method calls AdvanceProgress with StoryEnd and false, then
            // highlights Labels[0].
            this.Owner.AdvanceProgress(TutorialManager.TutorialStep.StoryEnd, null, false);
            this.Owner.ShowTutorialTarget(this.Labels[0], null, TutorialManager.ButtonSize.Small);
        }

        internal void ApplyNeg17ThenShowMiddleLabel0()
        {
            this.Owner.AdvanceProgress(TutorialManager.TutorialStep.StoryCompleteReward, null, true);
            this.Owner.ShowTutorialTarget(this.Labels[0], null, TutorialManager.ButtonSize.Middle);
        }

        internal void ApplyProgress19ThenShowSmall1()
        {
            this.Owner.AdvanceProgress(TutorialManager.TutorialStep.StoryLastEnd, null, true);
            this.Owner.ShowTutorialTarget(this.Labels[1], null, TutorialManager.ButtonSize.Small);
        }

        internal void ApplyNeg4ThenShowSmallLabel0()
        {
            // Advances to SkinshipCardSelect with false, the same step
            // CardSelectContext.RunProgressNeg4ThenShowLevel7 sets through SetFirstProgress.
            this.Owner.AdvanceProgress(TutorialManager.TutorialStep.SkinshipCardSelect, null, false);
            this.Owner.ShowTutorialTarget(this.Labels[0], null, TutorialManager.ButtonSize.Small);
        }

        internal void RunSkinshipItemTransferThenShowMiddle0()
        {
            // Starts the item-transfer step through SetFirstProgress with true, then highlights
            // the first label at Middle size.
            this.Owner.SetFirstProgress(TutorialManager.TutorialStep.SkinshipItemTransfer, null, true);
            this.Owner.ShowTutorialTarget(this.Labels[0], null, TutorialManager.ButtonSize.Middle);
        }

        internal void RunProgress112ThenShowMiddle1()
        {
            this.Owner.SetFirstProgress(TutorialManager.TutorialStep.SkinshipEndLab, null, true);
            this.Owner.ShowTutorialTarget(this.Labels[1], null, TutorialManager.ButtonSize.Middle);
        }

        internal void ApplyNeg157ThenShowMiddleLabel0()
        {
            this.Owner.AdvanceProgress(TutorialManager.TutorialStep.SkinshipRankUpUnlock, null, true);
            this.Owner.ShowTutorialTarget(this.Labels[0], null, TutorialManager.ButtonSize.Middle);
        }

        internal void RunProgress108ThenShowMiddleLabel0()
        {
            // Passes false, unlike the SkinshipEndLab call above, which passes true for a sibling
            // step.
            this.Owner.SetFirstProgress(TutorialManager.TutorialStep.SkinshipEndRankup, null, false);
            this.Owner.ShowTutorialTarget(this.Labels[0], null, TutorialManager.ButtonSize.Middle);
        }

        /// <summary>
        /// Fields stay null until the creator assigns them.
        /// </summary>
        public ItemTransferContext()
        {
        }

        internal void ApplyNeg121ThenShowMiddleLabel0()
        {
            this.Owner.AdvanceProgress(TutorialManager.TutorialStep.SkinshipMemorize, null, false);
            this.Owner.ShowTutorialTarget(this.Labels[0], null, TutorialManager.ButtonSize.Middle);
        }

        internal void ApplyNeg30ThenShowSmallLabel0()
        {
            this.Owner.AdvanceProgress(TutorialManager.TutorialStep.SkinshipUnitSelect, null, false);
            this.Owner.ShowTutorialTarget(this.Labels[0], null, TutorialManager.ButtonSize.Small);
        }

        internal void ApplyProgress3ThenShowMiddle1()
        {
            // Advances to SkinshipMissionDesc and highlights the second label, so Labels needs at
            // least two entries.
            this.Owner.AdvanceProgress(TutorialManager.TutorialStep.SkinshipMissionDesc, null, true);
            this.Owner.ShowTutorialTarget(this.Labels[1], null, TutorialManager.ButtonSize.Middle);
        }

        internal void ApplyNeg41ThenShowSmall1()
        {
            // Advances to AbilityPanel with true, then highlights Labels[1] at Small size.
            this.Owner.AdvanceProgress(TutorialManager.TutorialStep.AbilityPanel, null, true);
            this.Owner.ShowTutorialTarget(this.Labels[1], null, TutorialManager.ButtonSize.Small);
        }
    }

    /// <summary>
    /// Another owner-plus-labels holder. It mixes AdvanceProgress and SetFirstProgress calls, and
    /// each is followed by one highlight of Labels[0] or Labels[1].
    /// </summary>
    private sealed class SkinshipTransferContext
    {
        internal object[] Labels;

        internal TutorialManager Owner;

        internal void ApplyNeg9ThenShowLevel3Label0()
        {
            // Advances to GachaEnd with false, then highlights the first label at Large size.
            this.Owner.AdvanceProgress(TutorialManager.TutorialStep.GachaEnd, null, false);
            this.Owner.ShowTutorialTarget(this.Labels[0], null, TutorialManager.ButtonSize.Large);
        }

        internal void ApplyProgress170ThenShowMiddleLabel0()
        {
            this.Owner.AdvanceProgress(TutorialManager.TutorialStep.UserBattleComplete, null, true);
            this.Owner.ShowTutorialTarget(this.Labels[0], null, TutorialManager.ButtonSize.Middle);
        }

        internal void RunProgress110ThenShowBig1()
        {
            // The two item-transfer-before steps use different labels: Bef_2 uses Labels[1] here
            // and Bef_1 uses Labels[0] below, both at Big size.
            this.Owner.SetFirstProgress(TutorialManager.TutorialStep.SkinshipItemTransferBef_2, null, true);
            this.Owner.ShowTutorialTarget(this.Labels[1], null, TutorialManager.ButtonSize.Big);
        }

        internal void ApplyProgress163ThenShowLevel7()
        {
            this.Owner.AdvanceProgress(TutorialManager.TutorialStep.SkinshipIntimateUp, null, true);
            this.Owner.ShowTutorialTarget(this.Labels[1], null, TutorialManager.ButtonSize.SpP);
        }

        internal void RunItemTransferBeforeThenShowBig0()
        {
            this.Owner.SetFirstProgress(TutorialManager.TutorialStep.SkinshipItemTransferBef_1, null, true);
            this.Owner.ShowTutorialTarget(this.Labels[0], null, TutorialManager.ButtonSize.Big);
        }

        internal void RunProgress115ThenShowLevel4()
        {
            this.Owner.SetFirstProgress(TutorialManager.TutorialStep.SkinshipRank, null, true);
            // Uses the Mid size, which is a separate ButtonSize member from Middle used elsewhere.
            this.Owner.ShowTutorialTarget(this.Labels[1], null, TutorialManager.ButtonSize.Mid);
        }

        internal void RunProgress75ThenShowSmallLabel0()
        {
            this.Owner.SetFirstProgress(TutorialManager.TutorialStep.GachaDesc, null, true);
            this.Owner.ShowTutorialTarget(this.Labels[0], null, TutorialManager.ButtonSize.Small);
        }

        internal void RunProgressNeg167ThenShowLevel5()
        {
            // SetFirstProgress to SkinshipEnd with true, then highlights the second label at
            // Normal size.
            this.Owner.SetFirstProgress(TutorialManager.TutorialStep.SkinshipEnd, null, true);
            this.Owner.ShowTutorialTarget(this.Labels[1], null, TutorialManager.ButtonSize.Normal);
        }

        internal void RunProgress80ThenShowMiddleLabel0()
        {
            this.Owner.SetFirstProgress(TutorialManager.TutorialStep.ClearReward, null, true);
            this.Owner.ShowTutorialTarget(this.Labels[0], null, TutorialManager.ButtonSize.Middle);
        }

        /// <summary>
        /// Owner and Labels must be assigned before any method is called.
        /// </summary>
        public SkinshipTransferContext()
        {
        }
    }

    /// <summary>
    /// Unlike the other contexts, its methods record no tutorial step themselves. Each takes an
    /// Action, runs it first, highlights one label and plays a sound effect, in that fixed order.
    /// </summary>
    private sealed class ItemTransferContext2
    {
        internal object[] Labels;

        internal TutorialManager Owner;

        /// <summary>
        /// callback runs before the highlight, so any state it changes is in place when the target
        /// is shown. A null callback throws NullReferenceException before anything is shown or
        /// played.
        /// </summary>
        internal void InvokeThenShowSmallAndPlay8(Action callback)
        {
            callback.Invoke();
            this.Owner.ShowTutorialTarget(this.Labels[0], null, TutorialManager.ButtonSize.Small);
            // PlaySE's second argument is false here. Methods whose names end in Loop pass true
            // instead.
            SoundManager.PlaySE(8U, false);
        }

        internal void InvokeThenShowBigAndPlay8(Action callback)
        {
            callback.Invoke();
            this.Owner.ShowTutorialTarget(this.Labels[1], null, TutorialManager.ButtonSize.Big);
            SoundManager.PlaySE(8U, false);
        }

        internal void InvokeThenShowLevel7AndPlaySound8(Action callback)
        {
            callback.Invoke();
            this.Owner.ShowTutorialTarget(this.Labels[0], null, TutorialManager.ButtonSize.SpP);
            SoundManager.PlaySE(8U, false);
        }

        internal void InvokeThenShowLevel5AndPlaySound0Loop(Action callback)
        {
            callback.Invoke();
            this.Owner.ShowTutorialTarget(this.Labels[0], null, TutorialManager.ButtonSize.Normal);
            // Passes true to PlaySE, so the sound call differs from
            // InvokeThenShowLevel5AndPlaySound0 below only in this flag and in which label it
            // reads.
            SoundManager.PlaySE(0U, true);
        }

        internal void InvokeThenShowLevel3AndPlaySe8Loop(Action callback)
        {
            callback.Invoke();
            this.Owner.ShowTutorialTarget(this.Labels[0], null, TutorialManager.ButtonSize.Large);
            SoundManager.PlaySE(8U, true);
        }

        internal void InvokeThenShowMiddleAndPlaySound8Loop(Action callback)
        {
            callback.Invoke();
            this.Owner.ShowTutorialTarget(this.Labels[1], null, TutorialManager.ButtonSize.Middle);
            SoundManager.PlaySE(8U, true);
        }

        internal void InvokeThenShowLevel5AndPlaySe3Loop(Action callback)
        {
            callback.Invoke();
            this.Owner.ShowTutorialTarget(this.Labels[0], null, TutorialManager.ButtonSize.Normal);
            SoundManager.PlaySE(3U, true);
        }

        internal void InvokeThenShowMiddleAndPlaySound4(Action callback)
        {
            callback.Invoke();
            // Sound id 4 with false; this pattern appears again in
            // InvokeThenShowSmallAndPlaySound4 at a different label and size.
            this.Owner.ShowTutorialTarget(this.Labels[1], null, TutorialManager.ButtonSize.Middle);
            SoundManager.PlaySE(4U, false);
        }

        internal void InvokeThenShowLevel3AndPlaySound6Loop(Action callback)
        {
            callback.Invoke();
            this.Owner.ShowTutorialTarget(this.Labels[0], null, TutorialManager.ButtonSize.Large);
            SoundManager.PlaySE(6U, true);
        }

        internal void InvokeThenShowBigAndPlaySe2(Action callback)
        {
            callback.Invoke();
            this.Owner.ShowTutorialTarget(this.Labels[1], null, TutorialManager.ButtonSize.Big);
            SoundManager.PlaySE(2U, false);
        }

        internal void InvokeThenShowLevel7AndPlaySe2(Action callback)
        {
            callback.Invoke();
            this.Owner.ShowTutorialTarget(this.Labels[0], null, TutorialManager.ButtonSize.SpP);
            SoundManager.PlaySE(2U, false);
        }

        /// <summary>
        /// Labels and Owner start null and must be set before a callback-taking method is used.
        /// </summary>
        public ItemTransferContext2()
        {
        }

        /// <summary>
        /// Runs the same sequence as InvokeThenShowBigAndPlaySe2: Labels[1], Big size, then sound 2
        /// with false.
        /// </summary>
        internal void InvokeThenShowBigAndPlaySe2B(Action callback)
        {
            callback.Invoke();
            this.Owner.ShowTutorialTarget(this.Labels[1], null, TutorialManager.ButtonSize.Big);
            SoundManager.PlaySE(2U, false);
        }

        internal void InvokeThenShowBigAndPlaySe7(Action callback)
        {
            callback.Invoke();
            this.Owner.ShowTutorialTarget(this.Labels[1], null, TutorialManager.ButtonSize.Big);
            SoundManager.PlaySE(7U, false);
        }

        internal void InvokeThenShowLevel5AndPlaySound0(Action callback)
        {
            callback.Invoke();
            this.Owner.ShowTutorialTarget(this.Labels[1], null, TutorialManager.ButtonSize.Normal);
            SoundManager.PlaySE(0U, false);
        }

        internal void InvokeThenShowLevel4AndPlaySe7(Action callback)
        {
            callback.Invoke();
            // Mid size with Labels[0], followed by sound 7 with false.
            this.Owner.ShowTutorialTarget(this.Labels[0], null, TutorialManager.ButtonSize.Mid);
            SoundManager.PlaySE(7U, false);
        }

        internal void InvokeThenShowSmallAndPlaySe2(Action callback)
        {
            callback.Invoke();
            this.Owner.ShowTutorialTarget(this.Labels[1], null, TutorialManager.ButtonSize.Small);
            SoundManager.PlaySE(2U, false);
        }

        internal void InvokeThenShowLevel3AndPlaySe2Loop(Action callback)
        {
            callback.Invoke();
            this.Owner.ShowTutorialTarget(this.Labels[1], null, TutorialManager.ButtonSize.Large);
            SoundManager.PlaySE(2U, true);
        }

        internal void InvokeThenShowLevel6AndPlaySe3Loop(Action callback)
        {
            callback.Invoke();
            this.Owner.ShowTutorialTarget(this.Labels[0], null, TutorialManager.ButtonSize.Small2);
            // Small2 size on the first label, then sound 3 with true.
            SoundManager.PlaySE(3U, true);
        }

        internal void InvokeThenShowSmallAndPlaySe8Loop(Action callback)
        {
            callback.Invoke();
            this.Owner.ShowTutorialTarget(this.Labels[0], null, TutorialManager.ButtonSize.Small);
            SoundManager.PlaySE(8U, true);
        }

        internal void InvokeThenShowLevel4AndPlaySound3Loop(Action callback)
        {
            callback.Invoke();
            this.Owner.ShowTutorialTarget(this.Labels[1], null, TutorialManager.ButtonSize.Mid);
            SoundManager.PlaySE(3U, true);
        }

        internal void InvokeThenShowLevel7AndPlaySe8Loop(Action callback)
        {
            callback.Invoke();
            this.Owner.ShowTutorialTarget(this.Labels[1], null, TutorialManager.ButtonSize.SpP);
            SoundManager.PlaySE(8U, true);
        }

        internal void InvokeThenShowLevel8AndPlaySe7Loop(Action callback)
        {
            callback.Invoke();
            // SmallMini size on the second label, then sound 7 with true.
            this.Owner.ShowTutorialTarget(this.Labels[1], null, TutorialManager.ButtonSize.SmallMini);
            SoundManager.PlaySE(7U, true);
        }

        internal void InvokeThenShowSmallAndPlaySound4(Action callback)
        {
            callback.Invoke();
            this.Owner.ShowTutorialTarget(this.Labels[0], null, TutorialManager.ButtonSize.Small);
            SoundManager.PlaySE(4U, false);
        }
    }

    /// <summary>
    /// Turns a raw response object into a SkinshipResponse plus a CardData3 built from a CardMaster
    /// row. The loaders differ only in the accessors used for the id and the stats, the fallback
    /// key, and the first CardData3 argument (1 or 0).
    /// </summary>
    private sealed class MenuDataLoader
    {
        /// <summary>
        /// Receives the wrapped response and the stat bundle. It is invoked before
        /// RefreshResourceUI, so the handler's work is done before the UI refresh; a null delegate
        /// throws and the refresh is then skipped.
        /// </summary>
        internal Action<SkinshipResponse, CardData3> OnDataLoaded;

        /// <summary>
        /// Manager whose RefreshResourceUI is called after each notification.
        /// </summary>
        internal TutorialManager Owner;

        /// <summary>
        /// The card id is converted to a string and used as the master-table key. For example, a
        /// CardId of 42 looks up "42", and if no row exists the lookup falls back to the fixed key
        /// below.
        /// </summary>
        internal void LoadBattleMenuDataThenNotify(object data)
        {
            SkinshipResponse skinshipResponse = new SkinshipResponse(data);
            CardMaster cardMaster = MasterTable<CardMaster>.Get(skinshipResponse.GetUserCardDataValue().CardId.ToString());
            // A missing master row is replaced by a fixed fallback row, so the stats always come
            // from some table entry rather than from defaults.
            if (cardMaster == null)
            {
                cardMaster = MasterTable<CardMaster>.Get("bigup");
            }
            // Stats are read in the order HP, attack, defense, speed, after the leading 1.
            this.OnDataLoaded(skinshipResponse, new CardData3(1, cardMaster.Hp, cardMaster.GetAttack(), cardMaster.Defense, cardMaster.Speed));
            this.Owner.RefreshResourceUI();
        }

        internal void LoadMenuDataByIdThenNotify(object data)
        {
            SkinshipResponse skinshipResponse = new SkinshipResponse(data);
            // Reads the card id through the UserCardData property, whereas the previous loader
            // uses GetUserCardDataValue().
            CardMaster cardMaster = MasterTable<CardMaster>.Get(skinshipResponse.UserCardData.CardId.ToString());
            if (cardMaster == null)
            {
                cardMaster = MasterTable<CardMaster>.Get("1011001");
            }
            this.OnDataLoaded(skinshipResponse, new CardData3(1, cardMaster.Hp, cardMaster.Attack, cardMaster.Defense, cardMaster.Speed));
            this.Owner.RefreshResourceUI();
        }

        internal void LoadEventMovieDataThenNotify(object data)
        {
            SkinshipResponse skinshipResponse = new SkinshipResponse(data);
            // The id comes from GetUserCardDataValue().CardId; only the fallback key and the stat
            // accessors differ from the first loader.
            CardMaster cardMaster = MasterTable<CardMaster>.Get(skinshipResponse.GetUserCardDataValue().CardId.ToString());
            if (cardMaster == null)
            {
                cardMaster = MasterTable<CardMaster>.Get("eventMovieData");
            }
            // Uses 0 as the first CardData3 argument and reads HP through ReadHp().
            this.OnDataLoaded(skinshipResponse, new CardData3(0, cardMaster.ReadHp(), cardMaster.Attack, cardMaster.Defense, cardMaster.Speed));
            this.Owner.RefreshResourceUI();
        }

        internal void LoadBackMenuDataThenNotify(object data)
        {
            SkinshipResponse skinshipResponse = new SkinshipResponse(data);
            // Reads the id through GetUserCardData() and defense through GetDefense().
            CardMaster cardMaster = MasterTable<CardMaster>.Get(skinshipResponse.GetUserCardData().CardId.ToString());
            if (cardMaster == null)
            {
                cardMaster = MasterTable<CardMaster>.Get("back_menu");
            }
            this.OnDataLoaded(skinshipResponse, new CardData3(1, cardMaster.ReadHp(), cardMaster.Attack, cardMaster.GetDefense(), cardMaster.Speed));
            this.Owner.RefreshResourceUI();
        }

        internal void LoadZeroKeyDataThenNotify(object data)
        {
            SkinshipResponse skinshipResponse = new SkinshipResponse(data);
            // The key comes from GetMasterCardIdRaw() rather than from CardId.
            CardMaster cardMaster = MasterTable<CardMaster>.Get(skinshipResponse.GetUserCardData().GetMasterCardIdRaw().ToString());
            if (cardMaster == null)
            {
                cardMaster = MasterTable<CardMaster>.Get("0");
            }
            this.OnDataLoaded(skinshipResponse, new CardData3(1, cardMaster.GetHp(), cardMaster.GetAttack(), cardMaster.Defense, cardMaster.GetSpeed()));
            this.Owner.RefreshResourceUI();
        }

        internal void LoadStoryMenuTitleDataThenNotify(object data)
        {
            SkinshipResponse skinshipResponse = new SkinshipResponse(data);
            // Uses GetMasterCardId() for the key, and getter methods for HP and defense.
            CardMaster cardMaster = MasterTable<CardMaster>.Get(skinshipResponse.GetUserCardDataValue().GetMasterCardId().ToString());
            if (cardMaster == null)
            {
                cardMaster = MasterTable<CardMaster>.Get("mainstory_menu_title");
            }
            this.OnDataLoaded(skinshipResponse, new CardData3(0, cardMaster.GetHp(), cardMaster.ReadAttack(), cardMaster.GetDefense(), cardMaster.Speed));
            this.Owner.RefreshResourceUI();
        }

        internal void LoadParam2DataThenNotify(object data)
        {
            SkinshipResponse skinshipResponse = new SkinshipResponse(data);
            // Combines GetUserCardDataValue() with GetMasterCardIdRaw() and passes 0 as the first
            // CardData3 argument.
            CardMaster cardMaster = MasterTable<CardMaster>.Get(skinshipResponse.GetUserCardDataValue().GetMasterCardIdRaw().ToString());
            if (cardMaster == null)
            {
                cardMaster = MasterTable<CardMaster>.Get("「param2」");
            }
            this.OnDataLoaded(skinshipResponse, new CardData3(0, cardMaster.Hp, cardMaster.ReadAttack(), cardMaster.GetDefense(), cardMaster.ReadSpeed()));
            this.Owner.RefreshResourceUI();
        }

        internal void LoadTabButtonDataThenNotify(object data)
        {
            SkinshipResponse skinshipResponse = new SkinshipResponse(data);
            // The key comes from the UserCardData property with GetMasterCardIdRaw(), and attack
            // is read through GetAttackRaw().
            CardMaster cardMaster = MasterTable<CardMaster>.Get(skinshipResponse.UserCardData.GetMasterCardIdRaw().ToString());
            if (cardMaster == null)
            {
                cardMaster = MasterTable<CardMaster>.Get("com_btn_tab_{0}");
            }
            this.OnDataLoaded(skinshipResponse, new CardData3(0, cardMaster.Hp, cardMaster.GetAttackRaw(), cardMaster.GetDefense(), cardMaster.ReadSpeed()));
            this.Owner.RefreshResourceUI();
        }

        /// <summary>
        /// OnDataLoaded and Owner must be assigned before any loader runs.
        /// </summary>
        public MenuDataLoader()
        {
        }

        internal void LoadVoiceOptionDataThenNotify(object data)
        {
            SkinshipResponse skinshipResponse = new SkinshipResponse(data);
            // The id comes from GetUserCardData().CardId, and the first CardData3 argument is 0.
            CardMaster cardMaster = MasterTable<CardMaster>.Get(skinshipResponse.GetUserCardData().CardId.ToString());
            if (cardMaster == null)
            {
                cardMaster = MasterTable<CardMaster>.Get("option_gameoption_section_voice");
            }
            this.OnDataLoaded(skinshipResponse, new CardData3(0, cardMaster.Hp, cardMaster.ReadAttack(), cardMaster.Defense, cardMaster.ReadSpeed()));
            this.Owner.RefreshResourceUI();
        }
    }

    /// <summary>
    /// Holds one shared Callback and an owner. Its methods either invoke that callback or record a
    /// tutorial step and then start a scene transition with a single-entry parameter dictionary.
    /// </summary>
    private sealed class DeckSelectContext
    {
        /// <summary>
        /// All seven InvokeStoredCallback methods call this same delegate, so replacing it changes
        /// what every one of them does.
        /// </summary>
        internal Action Callback;

        internal TutorialManager Owner;

        internal void InvokeStoredCallbackA()
        {
            // Invokes Callback directly; a null Callback throws NullReferenceException.
            this.Callback();
        }

        internal void TransitionToMainMenuWithQuestStart()
        {
            // The step is stored before the transition begins, so the scene being loaded sees the
            // updated progress.
            this.Owner.SetFirstProgress(TutorialManager.TutorialStep.GachaBattleSkip, null, true);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            // A fresh dictionary is built on each call, so no scene parameters are shared between
            // transitions.
            dictionary["quest_start"] = global::SceneId.Gacha;
            // Among these transitions, only this call passes true as its last argument and goes
            // through BeginTestIphone5Transition.
            UnitySceneManager.BeginTestIphone5Transition(SceneName.MainMenu, dictionary, true);
        }

        internal void InvokeStoredCallbackB()
        {
            this.Callback();
        }

        internal void TransitionToBattleSelectMenu()
        {
            this.Owner.SetFirstProgress(TutorialManager.TutorialStep.BattleTypeSelectDesc, null, true);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            // The open_menu entry names the menu scene id that MainMenu receives through this
            // dictionary.
            dictionary["open_menu"] = global::SceneId.MenuBattleSelect;
            // Loads MainMenu through LoadScene with false, after BattleTypeSelectDesc has been
            // recorded.
            UnitySceneManager.LoadScene(SceneName.MainMenu, dictionary, false);
        }

        internal void TransitionToStoryCoopRaid()
        {
            // Records ClearReward with false before leaving for the Story scene.
            this.Owner.SetFirstProgress(TutorialManager.TutorialStep.ClearReward, null, false);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["status_exp"] = global::SceneId.MenuCoopRaid;
            // Starts the transition through BeginMainMenuTransition with Story as the target scene
            // and the status_exp entry.
            UnitySceneManager.BeginMainMenuTransition(SceneName.Story, dictionary, false);
        }

        internal void InvokeStoredCallbackC()
        {
            this.Callback();
        }

        /// <summary>
        /// Callback and Owner stay null until assigned.
        /// </summary>
        public DeckSelectContext()
        {
        }

        internal void InvokeStoredCallbackD()
        {
            this.Callback();
        }

        internal void InvokeStoredCallbackE()
        {
            this.Callback();
        }

        internal void TransitionToStoryDownloadList()
        {
            // Records StoryStart with false before loading the Story scene.
            this.Owner.SetFirstProgress(TutorialManager.TutorialStep.StoryStart, null, false);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            // The downloadList key carries the event-before-story scene id to the loaded scene.
            dictionary["downloadList"] = global::SceneId.EventBeforeStory;
            UnitySceneManager.LoadScene(SceneName.Story, dictionary, false);
        }

        internal void InvokeStoredCallbackF()
        {
            this.Callback();
        }

        internal void InvokeStoredCallbackG()
        {
            // Invokes the shared Callback, the same one as the other InvokeStoredCallback methods.
            this.Callback();
        }
    }
}
