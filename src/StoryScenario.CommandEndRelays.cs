public partial class StoryScenario : UnityEngine.MonoBehaviour {
    private sealed partial class VoiceCommandRoutine : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
        [System.Diagnostics.DebuggerHiddenAttribute]
        public VoiceCommandRoutine() {
        }
        /// <summary>
        /// Advances the voice command one step per call, with State choosing the step: 0 starts the
        /// command, 1 runs after the short wait, and 2 or any other value ends the routine by
        /// returning false. In the speed-up path the sequence is 0 then 2, giving one extra null
        /// yield before finishing. In the normal path it is 0, 1 and then 2, for three true returns
        /// in all.
        /// </summary>
        public bool MoveNext() {
            int step = State;
            // State is parked at -1 while a step runs, so a call that arrives before a later state
            // is assigned falls to the default branch and returns false.
            State = -1;
            switch (step) {
            case 0:
                // Any voice still playing is cut off before the new one is named and started, so
                // two story voices do not overlap.
                SoundManager.StopAllVoice();
                // The payload is read only as a string-keyed dictionary; any other payload type
                // leaves Data null.
                Data = Payload as System.Collections.Generic.Dictionary<string, object>;
                // The "storage" entry names the voice clip, and an empty string is passed in when
                // the key is absent.
                VoiceName = ParamReader.GetValue<string>(Data, "storage", string.Empty);
                // The command counter is captured now because the end of this command is reported
                // after a wait. By then m_nowCommand_cnt may have moved on, and ending it instead
                // of the captured value would close the wrong command.
                CommandIndex = Owner.m_nowCommand_cnt;
                // The text component is told which voice comes next before playback begins, in
                // both the normal and the speed-up path.
                Owner.m_ComText.SetNextVoice(VoiceName);
                // In speed-up mode the routine skips both the wait and the playback and only ends
                // the command. For example, with IsSpeedUp true the calls return true and then
                // false, and no voice is played.
                if (!StoryScenario.IsSpeedUp) {
                    ScreenManager.FadeEnabled = true;
                    // Yielding a 0.2 second WaitForSeconds lets the coroutine runner resume this
                    // routine at case 1 after that delay, with fading switched on meanwhile.
                    Current = new UnityEngine.WaitForSeconds(0.2f);
                    // If the routine was disposed during this step, State stays at -1, so the next
                    // MoveNext returns false instead of playing the voice.
                    if (!IsDisposed) {
                        State = 1;
                    }
                    return true;
                }
                // Speed-up ends the command right away, then breaks out to the shared tail, which
                // yields null once more before finishing.
                Owner.CommandEnd(CommandIndex);
                break;
            case 1:
                // The voice state is set to Play before playback starts, so it already reads Play
                // if SetVoiceEnded is invoked by the sound manager.
                Owner.m_VoiceState = StoryScenario.VoiceState.Play;
                // SetVoiceEnded is handed to the sound manager as the callback for when this story
                // voice finishes.
                SoundManager.PlayStoryVoice(VoiceName, new SoundManager.VoiceCallback(SetVoiceEnded));
                // The command is ended as soon as playback starts, not when the voice finishes, so
                // the scenario can move on while the voice is still heard.
                Owner.CommandEnd(CommandIndex);
                // Fading is switched back off only after playback has started and the command has
                // ended, closing the window opened in case 0.
                ScreenManager.FadeEnabled = false;
                break;
            default:
                return false;
            }
            // The shared tail yields null once, so the coroutine runner resumes one frame later
            // and the routine then ends through the default branch.
            Current = null;
            if (!IsDisposed) {
                State = 2;
            }
            return true;
        }
    }
    /// <summary>
    /// Holds a command number and its scenario so that each of its parameterless methods can serve
    /// as a callback that ends that command later. All the methods do the same thing and differ
    /// only in name.
    /// </summary>
    private sealed class CommandEndClosure {
        /// <summary>
        /// Both fields must be assigned before any callback fires, since each method reads them at
        /// call time rather than at creation.
        /// </summary>
        internal int CommandNumber;
        internal StoryScenario Owner;
        public CommandEndClosure() {
        }
        /// <summary>
        /// The number stored in CommandNumber when the callback fires is passed to CommandEnd, not
        /// any count the scenario holds at that moment.
        /// </summary>
        internal void EndCommand1() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand2() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand3() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand4() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand5() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand6() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand7() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand8() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand9() {
            Owner.CommandEnd(CommandNumber);
        }
    }
    /// <summary>
    /// A second relay of the same shape, with 32 identically behaving methods, each forwarding the
    /// stored command number to CommandEnd on the owning scenario.
    /// </summary>
    private sealed class CommandEndRelay {
        internal int CommandNumber;
        /// <summary>
        /// Every method dereferences Owner without a check, so an instance left without an owner
        /// throws when any callback is invoked.
        /// </summary>
        internal StoryScenario Owner;
        internal void EndCommand1() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand2() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand3() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand4() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand5() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand6() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand7() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand8() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand9() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand10() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand11() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand12() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand13() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand14() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand15() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand16() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand17() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand18() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand19() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand20() {
            Owner.CommandEnd(CommandNumber);
        }
        public CommandEndRelay() {
        }
        internal void EndCommand21() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand22() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand23() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand24() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand25() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand26() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand27() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand28() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand29() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand30() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand31() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand32() {
            Owner.CommandEnd(CommandNumber);
        }
    }
    /// <summary>
    /// A third relay of the same kind, whose 29 methods each end the command stored in
    /// CommandNumber on Owner.
    /// </summary>
    private sealed class CommandEndRelayTwo {
        internal int CommandNumber;
        internal StoryScenario Owner;
        internal void EndCommand1() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand2() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand3() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand4() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand5() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand6() {
            Owner.CommandEnd(CommandNumber);
        }
        public CommandEndRelayTwo() {
        }
        internal void EndCommand7() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand8() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand9() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand10() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand11() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand12() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand13() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand14() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand15() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand16() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand17() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand18() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand19() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand20() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand21() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand22() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand23() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand24() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand25() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand26() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand27() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand28() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand29() {
            Owner.CommandEnd(CommandNumber);
        }
    }
    /// <summary>
    /// This relay mixes two kinds of callback: the SetTapAreaActive methods pass their flag
    /// straight to the scenario's tap area, and the EndCommand methods end the stored command.
    /// </summary>
    private sealed class TapAreaRelay {
        /// <summary>
        /// CommandNumber is read only by the EndCommand methods; the tap area methods ignore it.
        /// </summary>
        internal int CommandNumber;
        internal StoryScenario Owner;
        /// <summary>
        /// The flag is forwarded unchanged, so a true argument makes the scenario's tap area active
        /// and false makes it inactive.
        /// </summary>
        internal void SetTapAreaActive1(bool active) {
            Owner.SetTapAreaActive(active);
        }
        internal void SetTapAreaActive2(bool active) {
            Owner.SetTapAreaActive(active);
        }
        internal void SetTapAreaActive3(bool active) {
            Owner.SetTapAreaActive(active);
        }
        internal void SetTapAreaActive4(bool active) {
            Owner.SetTapAreaActive(active);
        }
        /// <summary>
        /// The stored command number is ended in the same way as in the other relays, with no check
        /// whether that command is still running.
        /// </summary>
        internal void EndCommand1() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void SetTapAreaActive5(bool active) {
            Owner.SetTapAreaActive(active);
        }
        internal void EndCommand2() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void SetTapAreaActive6(bool active) {
            Owner.SetTapAreaActive(active);
        }
        public TapAreaRelay() {
        }
        internal void EndCommand3() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand4() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void SetTapAreaActive7(bool active) {
            Owner.SetTapAreaActive(active);
        }
        internal void SetTapAreaActive8(bool active) {
            Owner.SetTapAreaActive(active);
        }
        internal void SetTapAreaActive9(bool active) {
            Owner.SetTapAreaActive(active);
        }
        internal void EndCommand5() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void SetTapAreaActive10(bool active) {
            Owner.SetTapAreaActive(active);
        }
        internal void EndCommand6() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void EndCommand7() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void SetTapAreaActive11(bool active) {
            Owner.SetTapAreaActive(active);
        }
        internal void EndCommand8() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void SetTapAreaActive12(bool active) {
            Owner.SetTapAreaActive(active);
        }
        internal void SetTapAreaActive13(bool active) {
            Owner.SetTapAreaActive(active);
        }
        internal void EndCommand9() {
            Owner.CommandEnd(CommandNumber);
        }
        internal void SetTapAreaActive14(bool active) {
            Owner.SetTapAreaActive(active);
        }
        internal void EndCommand10() {
            Owner.CommandEnd(CommandNumber);
        }
    }
}
