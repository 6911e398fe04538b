/*
 * Holds one character's id and a list of correlation entries, both filled from a settings context
 * by any one of many loaders. Each loader first hands the context to a base-class method, then
 * reads the id with ReadValue<uint> and the entries with ReadObjectList<CorrelationEntry>, each
 * under its own key. The loaders differ only in which base method they call and which two keys
 * they read, and the Bind override is the one reached when Bind is called on this type. All the
 * GetId and GetList methods return the same two fields, so each of them sees the values stored by
 * whichever loader ran last.
 */
using System.Collections.Generic;

/// <summary>
/// SettingsReader supplies the source methods and the ReadValue and ReadObjectList calls that every
/// loader below relies on.
/// </summary>
public class CharaCorrelationData : SettingsReader {
    /// <summary>
    /// Starts at 0, the uint default, and changes only through the private setter, which within
    /// this class only the loaders call.
    /// </summary>
    private uint mstCharaId;
    /// <summary>
    /// Starts as null, so a caller that reads it before any loader has assigned it gets null rather
    /// than an empty list.
    /// </summary>
    private List<CorrelationEntry> correlationList;

    public uint MstCharaId {
        get { return this.mstCharaId; }
        private set { this.mstCharaId = value; }
    }

    /// <summary>
    /// The getter returns the stored list itself, not a copy, so adding or removing entries through
    /// it changes this object's list.
    /// </summary>
    public List<CorrelationEntry> CorrelationList {
        get { return this.correlationList; }
        private set { this.correlationList = value; }
    }

    /// <summary>
    /// GetId and every lettered GetId variant return the same field with no checks, so they are
    /// interchangeable.
    /// </summary>
    public uint GetId() {
        return this.mstCharaId;
    }

    public uint GetIdAlternate() {
        return this.mstCharaId;
    }

    public uint GetIdB() {
        return this.mstCharaId;
    }

    public uint GetIdC() {
        return this.mstCharaId;
    }

    public uint GetIdD() {
        return this.mstCharaId;
    }

    public uint GetIdE() {
        return this.mstCharaId;
    }

    public uint GetIdF() {
        return this.mstCharaId;
    }

    public uint GetIdG() {
        return this.mstCharaId;
    }

    public uint GetIdH() {
        return this.mstCharaId;
    }

    public uint GetIdI() {
        return this.mstCharaId;
    }

    public uint GetIdJ() {
        return this.mstCharaId;
    }

    public uint GetIdK() {
        return this.mstCharaId;
    }

    public uint GetIdL() {
        return this.mstCharaId;
    }

    public uint GetIdM() {
        return this.mstCharaId;
    }

    public uint GetIdN() {
        return this.mstCharaId;
    }

    public uint GetIdO() {
        return this.mstCharaId;
    }

    public uint GetIdP() {
        return this.mstCharaId;
    }

    public uint GetIdQ() {
        return this.mstCharaId;
    }

    public uint GetIdR() {
        return this.mstCharaId;
    }

    public uint GetIdS() {
        return this.mstCharaId;
    }

    public uint GetIdT() {
        return this.mstCharaId;
    }

    /// <summary>
    /// Like the property, these list getters return the same list reference, which is null until a
    /// loader has set it.
    /// </summary>
    public List<CorrelationEntry> GetCorrelationListHp() {
        return this.correlationList;
    }

    public List<CorrelationEntry> GetListHp() {
        return this.correlationList;
    }

    public List<CorrelationEntry> GetListA() {
        return this.correlationList;
    }

    public List<CorrelationEntry> GetListB() {
        return this.correlationList;
    }

    public List<CorrelationEntry> GetListC() {
        return this.correlationList;
    }

    public List<CorrelationEntry> GetListD() {
        return this.correlationList;
    }

    public List<CorrelationEntry> GetListE() {
        return this.correlationList;
    }

    public List<CorrelationEntry> GetListF() {
        return this.correlationList;
    }

    public List<CorrelationEntry> GetListG() {
        return this.correlationList;
    }

    public List<CorrelationEntry> GetListH() {
        return this.correlationList;
    }

    public List<CorrelationEntry> GetListI() {
        return this.correlationList;
    }

    public List<CorrelationEntry> GetListJ() {
        return this.correlationList;
    }

    public List<CorrelationEntry> GetListK() {
        return this.correlationList;
    }

    public List<CorrelationEntry> GetListL() {
        return this.correlationList;
    }

    public virtual void LoadColorTags(object context) {
        // ReadValue and ReadObjectList take only a key, not the context, so they depend on this
        // base call having run first.
        base.SetSource(context);
        // The key strings are passed to ReadValue unchanged; how a key is matched against the
        // source is decided by SettingsReader.
        this.MstCharaId = this.ReadValue<uint>("(\\<color=.*\\>|</color>|\\<size=.n\\>|</size>|<b>|</b>|<i>|</i>)");
        // Every loader passes null as the second argument, so any behaviour tied to that argument
        // is the same in all of them.
        this.CorrelationList = this.ReadObjectList<CorrelationEntry>("max_hp", null);
    }

    public virtual void LoadMoveFile(object context) {
        // ResetSource is used here instead of SetSource; apart from that call and the two keys,
        // this loader works like the others.
        base.ResetSource(context);
        this.MstCharaId = this.ReadValue<uint>("MoveFile");
        this.CorrelationList = this.ReadObjectList<CorrelationEntry>("coop_alert_event_message", null);
    }

    public virtual void LoadSeSettings(object context) {
        base.UpdateSource(context);
        this.MstCharaId = this.ReadValue<uint>("#,0");
        this.CorrelationList = this.ReadObjectList<CorrelationEntry>("se_", null);
    }

    public virtual void LoadTokenAndTransfer(object context) {
        base.ApplySource(context);
        this.MstCharaId = this.ReadValue<uint>("IDToken");
        this.CorrelationList = this.ReadObjectList<CorrelationEntry>("データ引き継ぎ", null);
    }

    public virtual void LoadReplaceCard(object context) {
        base.SetSource(context);
        this.MstCharaId = this.ReadValue<uint>("replace_card_id");
        this.CorrelationList = this.ReadObjectList<CorrelationEntry>("on", null);
    }

    public virtual void LoadMstCardId(object context) {
        base.ReplaceSource(context);
        this.MstCharaId = this.ReadValue<uint>("mstCardID");
        this.CorrelationList = this.ReadObjectList<CorrelationEntry>("totalPower", null);
    }

    /// <summary>
    /// This loader calls the base Bind directly rather than the override below, so the
    /// override's keys are not read first and only this method's keys apply.
    /// </summary>
    public virtual void LoadSlashSection(object context) {
        base.Bind(context);
        this.MstCharaId = this.ReadValue<uint>("]");
        this.CorrelationList = this.ReadObjectList<CorrelationEntry>("/", null);
    }

    public virtual void LoadHpData(object context) {
        base.ApplySource(context);
        this.MstCharaId = this.ReadValue<uint>("000");
        this.CorrelationList = this.ReadObjectList<CorrelationEntry>("hp", null);
    }

    public virtual void LoadLinkUrl(object context) {
        base.ApplySource(context);
        this.MstCharaId = this.ReadValue<uint>("link_url");
        // LoadLinkUrl and LoadRaidPopup both read entries under "id", but they take the character
        // id from different keys and prepare the source through different base methods.
        this.CorrelationList = this.ReadObjectList<CorrelationEntry>("id", null);
    }

    /// <summary>
    /// Override of the base Bind: the base call runs first, then the id comes from
    /// "mst_chara_id" and the entries from "correlationList". Code that calls Bind on a
    /// CharaCorrelationData reference gets this version.
    /// </summary>
    public override void Bind(object context) {
        // The base Bind runs before the two reads, as in the loaders, so the reads come after
        // whatever the base version does with the context.
        base.Bind(context);
        this.MstCharaId = this.ReadValue<uint>("mst_chara_id");
        this.CorrelationList = this.ReadObjectList<CorrelationEntry>("correlationList", null);
    }

    public virtual void LoadPaymentStoneCount(object context) {
        base.SetSource(context);
        this.MstCharaId = this.ReadValue<uint>("paymentStoneCount");
        this.CorrelationList = this.ReadObjectList<CorrelationEntry>("mstEventRaidID", null);
    }

    public virtual void LoadUserFollower(object context) {
        base.UpdateSource(context);
        this.MstCharaId = this.ReadValue<uint>("user_max_follower");
        this.CorrelationList = this.ReadObjectList<CorrelationEntry>("skinshipPoint3", null);
    }

    public virtual void LoadCardDescription(object context) {
        base.UpdateSource(context);
        this.MstCharaId = this.ReadValue<uint>("card_description");
        this.CorrelationList = this.ReadObjectList<CorrelationEntry>("mst_card_level_id", null);
    }

    public virtual void LoadRaidPopup(object context) {
        // HCDOAAOEFCI takes the same context as the other base calls, and the reads follow it in
        // the usual order.
        base.HCDOAAOEFCI(context);
        this.MstCharaId = this.ReadValue<uint>("raid_popup_retreat_title");
        this.CorrelationList = this.ReadObjectList<CorrelationEntry>("id", null);
    }

    public virtual void LoadCorrelationText(object context) {
        base.HCDOAAOEFCI(context);
        this.MstCharaId = this.ReadValue<uint>("correlation_txt");
        this.CorrelationList = this.ReadObjectList<CorrelationEntry>("appAccessToken", null);
    }

    /// <summary>
    /// Both constructor bodies are empty, so any use of the context happens in the base constructor
    /// or in a later loader call.
    /// </summary>
    public CharaCorrelationData(object context) : base(context) {
    }

    public CharaCorrelationData() : base() {
    }
}
