/// <summary>
/// Builds a three-level tree from a source object: a catalog with a union id holds chapters, and
/// each chapter holds stages. Each Bind runs the base Bind first and then reads its own keys, with
/// the nested lists read from the "chapter" and "story" keys through ReadObjectList. A stage's lock
/// state comes from an integer cast to LockState, and it can later be changed in memory by
/// OpenStage or ResetLockD.
/// </summary>
public class ChapterCatalog : SettingsReader {
    public ChapterCatalog() {
    }
    public ChapterCatalog(object source) : base(source) {
    }
    public uint UnionId { get; private set; }
    public System.Collections.Generic.List<ChapterInfo> Chapters { get; private set; }
    public override void Bind(object source) {
        base.Bind(source);
        UnionId = this.ReadValue<uint>("mstUnionID");
        Chapters = this.ReadObjectList<ChapterInfo>("chapter", null);
    }
    public class ChapterInfo : SettingsReader {
        public ChapterInfo() {
        }
        public ChapterInfo(object source) : base(source) {
        }
        public uint ChapterId { get; private set; }
        public System.Collections.Generic.List<StageInfo> Stages { get; private set; }
        public override void Bind(object source) {
            base.Bind(source);
            ChapterId = this.ReadValue<uint>("chapterID");
            Stages = this.ReadObjectList<StageInfo>("story", null);
        }
    }
    public class StageInfo : SettingsReader {
        public StageInfo() {
        }
        public StageInfo(object source) : base(source) {
        }
        public uint MainStoryId { get; private set; }
        public uint StoryId { get; private set; }
        public LockState CurrentLock { get; private set; }
        public bool IsRead { get; private set; }
        /// <summary>
        /// This changes only this object in memory. Calling Bind again restores the lock
        /// from lockType.
        /// </summary>
        public void OpenStage() {
            CurrentLock = LockState.Open;
        }
        public void ResetLockD() {
            // None is 0, so this matches a stage whose lockType was 0.
            CurrentLock = LockState.None;
        }
        public override void Bind(object source) {
            base.Bind(source);
            MainStoryId = this.ReadValue<uint>("mstMainStoryID");
            StoryId = this.ReadValue<uint>("storyID");
            // The cast does no range check, so a lockType such as 7 yields an unnamed LockState
            // value.
            CurrentLock = (LockState) this.ReadValue<int>("lockType");
            // Only exactly 1 marks the stage as read, so 0, 2 and -1 all give false.
            IsRead = this.ReadValue<int>("readFlg") == 1;
        }
    }
    public enum LockState {
        None = 0,
        Open = 1,
        NextOpen = 2,
        NotOpen = 3,
    }
}
