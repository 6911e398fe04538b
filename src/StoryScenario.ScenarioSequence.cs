/*
 * Loads the parts of a story scenario one after another, as a hand-written Unity coroutine
 * enumerator nested in StoryScenario. On its first step it sorts the entries of the owner's
 * m_scenario_list into six lists by their Endpoint string. Later steps may each pass one list to
 * one of the owner's components (m_ComChara, m_ComBack, m_ComEffect, m_ComItem), or install story
 * voice through SoundManager. Each such step hands over a FlagState method as the completion
 * callback and yields a WaitUntil on another FlagState method. State carries the number of the
 * next step between calls, Current3 carries the yielded object, and Disposed stops further steps.
 * The IEnumerator members drive MoveNext52, and the other MoveNext methods repeat its layout with
 * other Endpoint literals and callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class StoryScenario : MonoBehaviour
{
    private sealed partial class ScenarioSequence : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Supplies everything the steps read: m_scenario_list, the four components, m_StoryType,
        /// m_ScenarioPathID, m_StoryID and m_scenario_Name. It must be assigned before the first
        /// MoveNext call, because state 0 dereferences it straight away.
        /// </summary>
        internal StoryScenario Owner;
        /// <summary>
        /// Number of the step the next MoveNext call runs, starting from 0. A step stores -1 while
        /// it runs, and -1 is also the value after the end or after disposal. As a uint, -1 becomes
        /// 4294967295, which matches no case, so the switch is skipped.
        /// </summary>
        internal int State;
        /// <summary>
        /// Object handed to the coroutine runner through Current. Every step replaces it with a new
        /// WaitUntil, so the runner resumes this enumerator only once that predicate returns true.
        /// </summary>
        internal object Current3;
        /// <summary>
        /// Once true, a step no longer stores its successor state, so State stays -1 and the next
        /// MoveNext52 call returns false.
        /// </summary>
        internal bool Disposed;
        /// <summary>
        /// Created afresh in state 0 with Flag set to true and a back reference to this enumerator.
        /// Its methods serve both as the callbacks given to the components and as the predicates
        /// polled by WaitUntil, so the two sides communicate through this one object.
        /// </summary>
        private FlagState context;
        /// <summary>
        /// The six lists below are rebuilt in state 0 and only read by later steps. Each holds the
        /// scenario entries whose Endpoint matched one literal, in list order.
        /// </summary>
        private List<RequestParams> CharaEntries;
        private List<RequestParams> CharaBackEntries;
        private List<RequestParams> BackEntries;
        private List<RequestParams> ItemEntries;
        private List<RequestParams> CgEntries;
        private List<RequestParams> EffectEntries;
        /// <summary>
        /// The interface members forward to the named methods. MoveNext52 is the only MoveNext
        /// variant reached this way, so it is the sequence a foreach or coroutine runner executes.
        /// </summary>
        bool IEnumerator.MoveNext() { return MoveNext52(); }
        void IEnumerator.Reset() { Reset2(); }
        void IDisposable.Dispose() { Dispose4(); }
        /// <summary>
        /// Both Current properties return Current3, so the typed and untyped views always report
        /// the same object.
        /// </summary>
        object IEnumerator.Current { get { return ObjectCurrent(); } }
        object IEnumerator<object>.Current { get { return ObjectCurrent(); } }

        /// <summary>
        /// Advances the loading sequence by one step and reports whether there is anything to wait
        /// for. The steps run in order: 0 sorts the entries and starts the characters, 1 the
        /// background, 2 the illustrations, 3 the voice, 4 the effects, 5 the items, and 6
        /// finishes. Each step from 0 to 5 returns true after yielding a WaitUntil, so the runner
        /// calls again only when that predicate holds.
        /// </summary>
        public bool MoveNext52()
        {
            // The current state is read before State is overwritten with -1. A step that throws,
            // or runs after disposal, therefore leaves the enumerator finished rather than
            // repeating the same step.
            uint cState = (uint)State;
            State = -1;
            switch (cState)
            {
                case 0u:
                    // A new FlagState per run means callbacks from an earlier run write to the old
                    // object, not to this one.
                    context = new FlagState();
                    context.Sequence = this;
                    context.Flag = true;
                    CharaEntries = new List<RequestParams>();
                    CharaBackEntries = new List<RequestParams>();
                    BackEntries = new List<RequestParams>();
                    ItemEntries = new List<RequestParams>();
                    CgEntries = new List<RequestParams>();
                    EffectEntries = new List<RequestParams>();
                    // Index 0 is never sorted into a list. With three scenario entries, for
                    // example, only indices 1 and 2 are examined.
                    for (int i = 1; i < Owner.m_scenario_list.Count; i++)
                    {
                        // Entries whose Endpoint matches none of the literals are dropped. An
                        // entry matching a literal twice in the list is added once per occurrence.
                        switch (Owner.m_scenario_list[i].Endpoint)
                        {
                            case "_TintColor":
                                CharaEntries.Add(Owner.m_scenario_list[i]);
                                break;
                            case "common_help_select":
                                CharaBackEntries.Add(Owner.m_scenario_list[i]);
                                break;
                            case "chara":
                                BackEntries.Add(Owner.m_scenario_list[i]);
                                break;
                            case "Tutorial_Skip_Skinship":
                                ItemEntries.Add(Owner.m_scenario_list[i]);
                                break;
                            case "subButtleTurn":
                                CgEntries.Add(Owner.m_scenario_list[i]);
                                break;
                            case "login_hash":
                                EffectEntries.Add(Owner.m_scenario_list[i]);
                                break;
                        }
                    }
                    // The character component is only started when there is at least one
                    // character entry. Otherwise the wait below depends only on the flag value
                    // already set.
                    if (CharaEntries.Count > 0)
                    {
                        context.Flag = true;
                        // The character component receives both the character list and the
                        // character-back list, with MarkDone52 as its completion callback.
                        Owner.m_ComChara.Init(CharaEntries, CharaBackEntries, context.MarkDone52);
                    }
                    // WaitUntil calls IsDone48 every frame until it returns true. That predicate
                    // and the callback above are the only link between the running component and
                    // this step.
                    Current3 = new WaitUntil(context.IsDone48);
                    // This check is why Dispose4 stops the sequence: a disposed enumerator keeps
                    // State at -1 and ends on the next call.
                    if (!Disposed)
                    {
                        State = 1;
                    }

                    return true;
                case 1u:
                    // The threshold here is more than one entry. With exactly one background
                    // entry, InitBG is not called and the wait depends only on the Flag already
                    // set.
                    if (BackEntries.Count > 1)
                    {
                        context.Flag = true;
                        // InitBG receives only the background list; its callback is SetFlag2.
                        Owner.m_ComBack.InitBG(BackEntries, context.SetFlag2);
                    }
                    Current3 = new WaitUntil(context.ReadFlag7);
                    if (!Disposed)
                    {
                        // After the background step comes state 2, the illustration step.
                        State = 2;
                    }

                    return true;
                case 2u:
                    // Unlike the background step, a single illustration entry is enough to start
                    // InitCG.
                    if (CgEntries.Count > 0)
                    {
                        // Flag is cleared before InitCG starts, so IsDone34 sees the cleared value
                        // until MarkDone41 runs.
                        context.Flag = false;
                        Owner.m_ComBack.InitCG(CgEntries, context.MarkDone41);
                    }
                    Current3 = new WaitUntil(context.IsDone34);
                    if (!Disposed)
                    {
                        State = 3;
                    }

                    return true;
                case 3u:
                    // Flag is set before any voice install starts. Existing story voice is
                    // uninstalled first, so only the set chosen below is installed afterwards.
                    context.Flag = true;
                    SoundManager.UninstallStoryVoice();
                    // The story type picks both the install call and its arguments. MAIN and EVENT
                    // pass the path ID, story ID and scenario name, while CARD omits the path ID.
                    switch (Owner.m_StoryType)
                    {
                        case StoryScene.StoryType.MAIN:
                            SoundManager.InstallMainStoryVoice(Owner.m_ScenarioPathID, Owner.m_StoryID, Owner.m_scenario_Name, context.MarkUndone14);
                            break;
                        case StoryScene.StoryType.EVENT:
                            SoundManager.InstallEventStoryVoice(Owner.m_ScenarioPathID, Owner.m_StoryID, Owner.m_scenario_Name, context.SetFlag19);
                            break;
                        case StoryScene.StoryType.CARD:
                            SoundManager.InstallCardStoryVoice(Owner.m_StoryID, Owner.m_scenario_Name, context.ClearFlag5);
                            break;
                        // These three story types share one install call that takes only the
                        // scenario name.
                        case StoryScene.StoryType.DEBUG:
                        case StoryScene.StoryType.AWAKENING:
                        case StoryScene.StoryType.TUTORIAL:
                            SoundManager.InstallStoryVoice(Owner.m_scenario_Name, context.MarkDone25);
                            break;
                        // Any other story type installs under a fixed literal name instead of the
                        // scenario name.
                        default:
                            SoundManager.InstallStoryVoice("battle/result", context.SetFlag16);
                            break;
                    }
                    Current3 = new WaitUntil(context.IsDone42);
                    if (!Disposed)
                    {
                        State = 4;
                    }

                    return true;
                case 4u:
                    // The effect step always calls InitializeEffect, even when EffectEntries is
                    // empty, after clearing Flag.
                    context.Flag = false;
                    Owner.m_ComEffect.InitializeEffect(EffectEntries, context.MarkDone13);
                    Current3 = new WaitUntil(context.IsDone45);
                    if (!Disposed)
                    {
                        // The items step, state 5, follows the effect step.
                        State = 5;
                    }

                    return true;
                case 5u:
                    // As with the background step, the item component starts only with two or more
                    // item entries.
                    if (ItemEntries.Count > 1)
                    {
                        context.Flag = true;
                        Owner.m_ComItem.Init(ItemEntries, context.SetFlag11);
                    }
                    Current3 = new WaitUntil(context.ReadFlag11);
                    if (!Disposed)
                    {
                        // The item step hands over to state 6, which ends the sequence.
                        State = 6;
                    }

                    return true;
                // The final step returns false through the shared return below. State stays -1, so
                // later calls also return false.
                case 6u:
                    State = -1;
                    break;
            }
            // Reached from state 6 and from any state number without a case, including -1 after
            // disposal or a finished run.
            return false;
        }

        /// <summary>
        /// Source of both Current properties.
        /// </summary>
        private object ObjectCurrent()
        {
            return Current3;
        }

        /// <summary>
        /// Runs the same step layout as MoveNext52, but sorts entries by a different set of
        /// Endpoint literals and passes different FlagState callbacks. It is not reached through
        /// the IEnumerator members.
        /// </summary>
        public bool MoveNextEnemy()
        {
            uint cState = (uint)State;
            State = -1;
            switch (cState)
            {
                case 0u:
                    context = new FlagState();
                    context.Sequence = this;
                    context.Flag = true;
                    CharaEntries = new List<RequestParams>();
                    CharaBackEntries = new List<RequestParams>();
                    BackEntries = new List<RequestParams>();
                    ItemEntries = new List<RequestParams>();
                    CgEntries = new List<RequestParams>();
                    EffectEntries = new List<RequestParams>();
                    // As in MoveNext52, sorting starts at index 1, and entries with unmatched
                    // Endpoints are dropped.
                    for (int i = 1; i < Owner.m_scenario_list.Count; i++)
                    {
                        switch (Owner.m_scenario_list[i].Endpoint)
                        {
                            case "enemy_image":
                                CharaEntries.Add(Owner.m_scenario_list[i]);
                                break;
                            case " MB":
                                CharaBackEntries.Add(Owner.m_scenario_list[i]);
                                break;
                            case "cad_icon_type_{0}":
                                BackEntries.Add(Owner.m_scenario_list[i]);
                                break;
                            case "menu_prebox_gettitle":
                                ItemEntries.Add(Owner.m_scenario_list[i]);
                                break;
                            case "enemyUserID":
                                CgEntries.Add(Owner.m_scenario_list[i]);
                                break;
                            case "return_title":
                                EffectEntries.Add(Owner.m_scenario_list[i]);
                                break;
                        }
                    }
                    if (CharaEntries.Count > 0)
                    {
                        // Here Flag is cleared, not set, before the character component starts,
                        // and ClearFlag7 is the completion callback.
                        context.Flag = false;
                        Owner.m_ComChara.Init(CharaEntries, CharaBackEntries, context.ClearFlag7);
                    }
                    // Storing state 1 after this step moves the next call on to the background
                    // step.
                    Current3 = new WaitUntil(context.ReadFlag21);
                    if (!Disposed)
                    {
                        State = 1;
                    }

                    return true;
                case 1u:
                    // The background step starts InitBG with one or more background entries and
                    // clears Flag first.
                    if (BackEntries.Count > 0)
                    {
                        context.Flag = false;
                        Owner.m_ComBack.InitBG(BackEntries, context.ClearFlag11);
                    }
                    Current3 = new WaitUntil(context.IsDone58);
                    if (!Disposed)
                    {
                        State = 0;
                    }

                    return true;
                case 2u:
                    // The illustration step needs two or more entries before InitCG is called.
                    if (CgEntries.Count > 1)
                    {
                        context.Flag = true;
                        Owner.m_ComBack.InitCG(CgEntries, context.MarkDone65);
                    }
                    Current3 = new WaitUntil(context.IsDone60);
                    if (!Disposed)
                    {
                        State = 0;
                    }

                    return true;
                case 3u:
                    // The voice step follows the same story-type choice as in MoveNext52, with its
                    // own callbacks and its own fixed literal for the default case.
                    context.Flag = true;
                    SoundManager.UninstallStoryVoice();
                    switch (Owner.m_StoryType)
                    {
                        case StoryScene.StoryType.MAIN:
                            SoundManager.InstallMainStoryVoice(Owner.m_ScenarioPathID, Owner.m_StoryID, Owner.m_scenario_Name, context.MarkDone40);
                            break;
                        case StoryScene.StoryType.EVENT:
                            SoundManager.InstallEventStoryVoice(Owner.m_ScenarioPathID, Owner.m_StoryID, Owner.m_scenario_Name, context.SetFlag19);
                            break;
                        case StoryScene.StoryType.CARD:
                            SoundManager.InstallCardStoryVoice(Owner.m_StoryID, Owner.m_scenario_Name, context.ClearFlag5);
                            break;
                        case StoryScene.StoryType.DEBUG:
                        case StoryScene.StoryType.AWAKENING:
                        case StoryScene.StoryType.TUTORIAL:
                            SoundManager.InstallStoryVoice(Owner.m_scenario_Name, context.MarkUndone61);
                            break;
                        default:
                            SoundManager.InstallStoryVoice("point_receive_time", context.MarkUndone51);
                            break;
                    }
                    Current3 = new WaitUntil(context.IsDone56);
                    if (!Disposed)
                    {
                        State = 2;
                    }

                    return true;
                case 4u:
                    // The effect step clears Flag and always calls InitializeEffect, whatever the
                    // size of EffectEntries.
                    context.Flag = false;
                    Owner.m_ComEffect.InitializeEffect(EffectEntries, context.MarkUndone11);
                    Current3 = new WaitUntil(context.ReadFlag15);
                    if (!Disposed)
                    {
                        State = 2;
                    }

                    return true;
                case 5u:
                    // The item step needs two or more item entries before m_ComItem.Init is
                    // called.
                    if (ItemEntries.Count > 1)
                    {
                        context.Flag = false;
                        Owner.m_ComItem.Init(ItemEntries, context.MarkDone22);
                    }
                    Current3 = new WaitUntil(context.ReadFlag11);
                    if (!Disposed)
                    {
                        State = 3;
                    }

                    return true;
                case 6u:
                    State = -1;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Same step layout again, with its own Endpoint literals and FlagState callbacks. Like
        /// MoveNextEnemy, it is not reached through the IEnumerator members.
        /// </summary>
        public bool MoveNextMission()
        {
            uint cState = (uint)State;
            State = -1;
            switch (cState)
            {
                case 0u:
                    context = new FlagState();
                    context.Sequence = this;
                    context.Flag = true;
                    CharaEntries = new List<RequestParams>();
                    CharaBackEntries = new List<RequestParams>();
                    BackEntries = new List<RequestParams>();
                    ItemEntries = new List<RequestParams>();
                    CgEntries = new List<RequestParams>();
                    EffectEntries = new List<RequestParams>();
                    // Entries are sorted from index 1 onward into the six lists by the literals
                    // below.
                    for (int i = 1; i < Owner.m_scenario_list.Count; i++)
                    {
                        switch (Owner.m_scenario_list[i].Endpoint)
                        {
                            case "mission_name":
                                CharaEntries.Add(Owner.m_scenario_list[i]);
                                break;
                            case "mst_quest_id":
                                CharaBackEntries.Add(Owner.m_scenario_list[i]);
                                break;
                            case "beginner_mission_receive_type":
                                BackEntries.Add(Owner.m_scenario_list[i]);
                                break;
                            case "dlType":
                                ItemEntries.Add(Owner.m_scenario_list[i]);
                                break;
                            case "result_mission_title_achive":
                                CgEntries.Add(Owner.m_scenario_list[i]);
                                break;
                            case "_MainTex":
                                EffectEntries.Add(Owner.m_scenario_list[i]);
                                break;
                        }
                    }
                    if (CharaEntries.Count > 0)
                    {
                        // The character step clears Flag and passes MarkUndone67 as the callback
                        // to the character component.
                        context.Flag = false;
                        Owner.m_ComChara.Init(CharaEntries, CharaBackEntries, context.MarkUndone67);
                    }
                    Current3 = new WaitUntil(context.ReadFlag2);
                    if (!Disposed)
                    {
                        State = 0;
                    }

                    return false;
                case 1u:
                    // The background step starts InitBG only with two or more background entries.
                    if (BackEntries.Count > 1)
                    {
                        context.Flag = true;
                        Owner.m_ComBack.InitBG(BackEntries, context.MarkDone47);
                    }
                    Current3 = new WaitUntil(context.ReadFlag4);
                    if (!Disposed)
                    {
                        State = 2;
                    }

                    return false;
                case 2u:
                    // The illustration step starts InitCG with at least one entry and sets Flag
                    // first.
                    if (CgEntries.Count > 0)
                    {
                        context.Flag = true;
                        Owner.m_ComBack.InitCG(CgEntries, context.MarkDone65);
                    }
                    Current3 = new WaitUntil(context.IsDone37);
                    if (!Disposed)
                    {
                        State = 1;
                    }

                    return false;
                case 3u:
                    // The voice step picks its install call by story type as in MoveNext52, but
                    // with different callbacks for each branch.
                    context.Flag = true;
                    SoundManager.UninstallStoryVoice();
                    switch (Owner.m_StoryType)
                    {
                        case StoryScene.StoryType.MAIN:
                            SoundManager.InstallMainStoryVoice(Owner.m_ScenarioPathID, Owner.m_StoryID, Owner.m_scenario_Name, context.MarkDone40);
                            break;
                        case StoryScene.StoryType.EVENT:
                            SoundManager.InstallEventStoryVoice(Owner.m_ScenarioPathID, Owner.m_StoryID, Owner.m_scenario_Name, context.MarkDone46);
                            break;
                        case StoryScene.StoryType.CARD:
                            SoundManager.InstallCardStoryVoice(Owner.m_StoryID, Owner.m_scenario_Name, context.MarkDone32);
                            break;
                        case StoryScene.StoryType.DEBUG:
                        case StoryScene.StoryType.AWAKENING:
                        case StoryScene.StoryType.TUTORIAL:
                            SoundManager.InstallStoryVoice(Owner.m_scenario_Name, context.MarkDone6);
                            break;
                        default:
                            SoundManager.InstallStoryVoice("option_gameoption_section_bgm", context.SetFlag16);
                            break;
                    }
                    Current3 = new WaitUntil(context.IsDone20);
                    if (!Disposed)
                    {
                        State = 8;
                    }

                    return false;
                case 4u:
                    // Flag is set before InitializeEffect, which is called regardless of how many
                    // effect entries were found.
                    context.Flag = true;
                    Owner.m_ComEffect.InitializeEffect(EffectEntries, context.MarkDone13);
                    Current3 = new WaitUntil(context.IsDone45);
                    if (!Disposed)
                    {
                        State = 8;
                    }

                    return false;
                case 5u:
                    // The item step starts with at least one item entry.
                    if (ItemEntries.Count > 0)
                    {
                        context.Flag = true;
                        Owner.m_ComItem.Init(ItemEntries, context.SetFlag11);
                    }
                    Current3 = new WaitUntil(context.ReadFlag16);
                    if (!Disposed)
                    {
                        State = 1;
                    }

                    break;
                case 6u:
                    State = -1;
                    break;
            }
            return false;
        }

        /// <summary>
        /// Ends the sequence from outside. Setting Disposed keeps any later step from storing a
        /// successor state. Setting State to -1 makes the next MoveNext52 call skip every case and
        /// return false.
        /// </summary>
        public void Dispose4()
        {
            Disposed = true;
            State = -1;
        }

        /// <summary>
        /// Another variant of the step layout with its own Endpoint literals and callbacks. It is
        /// not reached through the IEnumerator members.
        /// </summary>
        public bool MoveNextAccess()
        {
            uint cState = (uint)State;
            State = -1;
            switch (cState)
            {
                case 0u:
                    context = new FlagState();
                    context.Sequence = this;
                    context.Flag = true;
                    CharaEntries = new List<RequestParams>();
                    CharaBackEntries = new List<RequestParams>();
                    BackEntries = new List<RequestParams>();
                    ItemEntries = new List<RequestParams>();
                    CgEntries = new List<RequestParams>();
                    EffectEntries = new List<RequestParams>();
                    // Sorting again starts at index 1, and each matching entry is appended in list
                    // order.
                    for (int i = 1; i < Owner.m_scenario_list.Count; i++)
                    {
                        switch (Owner.m_scenario_list[i].Endpoint)
                        {
                            case "appAccessToken":
                                CharaEntries.Add(Owner.m_scenario_list[i]);
                                break;
                            case "MenuBattleSelect":
                                CharaBackEntries.Add(Owner.m_scenario_list[i]);
                                break;
                            case "userID":
                                BackEntries.Add(Owner.m_scenario_list[i]);
                                break;
                            case "dailyMission":
                                ItemEntries.Add(Owner.m_scenario_list[i]);
                                break;
                            case "item_description":
                                CgEntries.Add(Owner.m_scenario_list[i]);
                                break;
                            case "零":
                                EffectEntries.Add(Owner.m_scenario_list[i]);
                                break;
                        }
                    }
                    if (CharaEntries.Count > 0)
                    {
                        // The character step clears Flag before calling m_ComChara.Init with
                        // ClearFlag7.
                        context.Flag = false;
                        Owner.m_ComChara.Init(CharaEntries, CharaBackEntries, context.ClearFlag7);
                    }
                    Current3 = new WaitUntil(context.ReadFlag2);
                    if (!Disposed)
                    {
                        State = 1;
                    }

                    return true;
                case 1u:
                    // This variant starts InitBG with a single background entry, clearing Flag
                    // first.
                    if (BackEntries.Count > 0)
                    {
                        context.Flag = false;
                        Owner.m_ComBack.InitBG(BackEntries, context.SetFlag2);
                    }
                    Current3 = new WaitUntil(context.ReadFlag4);
                    if (!Disposed)
                    {
                        State = 3;
                    }

                    return true;
                case 2u:
                    // The illustration step needs two or more entries before InitCG is called.
                    if (CgEntries.Count > 1)
                    {
                        context.Flag = false;
                        Owner.m_ComBack.InitCG(CgEntries, context.SetFlag5);
                    }
                    Current3 = new WaitUntil(context.ReadFlag20);
                    if (!Disposed)
                    {
                        State = 2;
                    }

                    return true;
                case 3u:
                    // The voice step sets Flag, uninstalls the current story voice, and installs
                    // by story type.
                    context.Flag = true;
                    SoundManager.UninstallStoryVoice();
                    switch (Owner.m_StoryType)
                    {
                        // In this variant, MAIN stories use InstallEventStoryVoice with the path
                        // ID, story ID and scenario name.
                        case StoryScene.StoryType.MAIN:
                            SoundManager.InstallEventStoryVoice(Owner.m_ScenarioPathID, Owner.m_StoryID, Owner.m_scenario_Name, context.MarkUndone43);
                            break;
                        case StoryScene.StoryType.EVENT:
                            SoundManager.InstallEventStoryVoice(Owner.m_ScenarioPathID, Owner.m_StoryID, Owner.m_scenario_Name, context.SetFlag17);
                            break;
                        case StoryScene.StoryType.CARD:
                            SoundManager.InstallCardStoryVoice(Owner.m_StoryID, Owner.m_scenario_Name, context.ClearFlag4);
                            break;
                        case StoryScene.StoryType.DEBUG:
                        case StoryScene.StoryType.AWAKENING:
                        case StoryScene.StoryType.TUTORIAL:
                            SoundManager.InstallStoryVoice(Owner.m_scenario_Name, context.MarkDone6);
                            break;
                        default:
                            SoundManager.InstallStoryVoice(" instance", context.SetFlag1);
                            break;
                    }
                    Current3 = new WaitUntil(context.IsDone57);
                    if (!Disposed)
                    {
                        State = 8;
                    }

                    return true;
                case 4u:
                    // The effect step sets Flag and always calls InitializeEffect.
                    context.Flag = true;
                    Owner.m_ComEffect.InitializeEffect(EffectEntries, context.MarkDone55);
                    Current3 = new WaitUntil(context.ReadFlag6);
                    if (!Disposed)
                    {
                        State = 5;
                    }

                    return true;
                case 5u:
                    // The item step needs two or more item entries before m_ComItem.Init is
                    // called.
                    if (ItemEntries.Count > 1)
                    {
                        context.Flag = false;
                        Owner.m_ComItem.Init(ItemEntries, context.MarkDone50);
                    }
                    Current3 = new WaitUntil(context.IsDone69);
                    if (!Disposed)
                    {
                        State = 6;
                    }

                    return true;
                case 6u:
                    State = -1;
                    break;
            }
            return false;
        }

        /// <summary>
        /// Reached through IEnumerator.Reset. It always throws NotSupportedException, so the
        /// enumerator cannot be rewound this way once it has advanced.
        /// </summary>
        public void Reset2()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Like Reset2, this always throws NotSupportedException.
        /// </summary>
        public void ResetCharacters()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Always throws NotSupportedException.
        /// </summary>
        public void ResetBackground()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Always throws NotSupportedException.
        /// </summary>
        public void ResetCg()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns Current3, the same value as ObjectCurrent.
        /// </summary>
        private object ObjectCurrentB()
        {
            return Current3;
        }

        /// <summary>
        /// Always throws NotSupportedException.
        /// </summary>
        public void ResetEffects()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Has the same effect as Dispose4: it marks the enumerator disposed and sets State to -1,
        /// so the next MoveNext52 call returns false.
        /// </summary>
        public void StopSequence()
        {
            Disposed = true;
            State = -1;
        }

        /// <summary>
        /// Always throws NotSupportedException.
        /// </summary>
        public void ResetItems()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Identical in effect to Dispose4 and StopSequence.
        /// </summary>
        public void CancelSequence()
        {
            Disposed = true;
            State = -1;
        }

        /// <summary>
        /// Returns Current3, like ObjectCurrent.
        /// </summary>
        private object ObjectCurrentC()
        {
            return Current3;
        }

        /// <summary>
        /// Returns Current3, like ObjectCurrent.
        /// </summary>
        private object ObjectCurrentD()
        {
            return Current3;
        }

        /// <summary>
        /// Returns Current3, like ObjectCurrent.
        /// </summary>
        private object ObjectCurrentE()
        {
            return Current3;
        }

        /// <summary>
        /// Returns Current3, like ObjectCurrent.
        /// </summary>
        private object ObjectCurrentF()
        {
            return Current3;
        }
    }
}
