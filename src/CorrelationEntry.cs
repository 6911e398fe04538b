/// <summary>
/// Holds one correlation record, made up of a master correlation id, an end time and a status,
/// filled from a settings context by several loaders. Each loader hands the context to a base
/// method first and then reads the three values by key. The id and the end time have private
/// setters, so only these loaders change them. Status can also be written from outside through the
/// public Status property, the SetStatus variants and SetRed, and all of these store into the same
/// field. The getter variants return the three fields unchanged.
/// </summary>
public class CorrelationEntry : SettingsReader {
    private uint mstCorrelationId;
    /// <summary>
    /// Holds whatever uint the active loader reads, and the loaders take it from different keys.
    /// </summary>
    private uint endTime;
    /// <summary>
    /// Signed, unlike the two uint fields, so a negative value read from the source is kept as is.
    /// </summary>
    private int status;

    public uint GetEndTime() {
        return this.endTime;
    }

    public uint GetEndTimeB() {
        return this.endTime;
    }

    public uint GetEndTimeC() {
        return this.endTime;
    }

    public uint GetEndTimeD() {
        return this.endTime;
    }

    public uint GetEndTimeE() {
        return this.endTime;
    }

    public uint GetEndTimeF() {
        return this.endTime;
    }

    public uint GetMstId() {
        return this.mstCorrelationId;
    }

    public uint GetMstIdB() {
        return this.mstCorrelationId;
    }

    public uint GetMstIdE() {
        return this.mstCorrelationId;
    }

    public int GetStatus() {
        return this.status;
    }

    public int GetStatusB() {
        return this.status;
    }

    public int GetStatusC() {
        return this.status;
    }

    public int GetStatusD() {
        return this.status;
    }

    public int GetStatusE() {
        return this.status;
    }

    public int GetStatusF() {
        return this.status;
    }

    public int GetStatusG() {
        return this.status;
    }

    public int GetStatusH() {
        return this.status;
    }

    /// <summary>
    /// SetStatus, its lettered variants and SetRed all overwrite the one status field without
    /// checks, so the last call wins: SetStatus(2) followed by SetRed(5) leaves Status at 5.
    /// </summary>
    public void SetStatus(int value) {
        this.status = value;
    }

    public void SetStatusB(int value) {
        this.status = value;
    }

    public void SetStatusD(int value) {
        this.status = value;
    }

    public void SetStatusE(int value) {
        this.status = value;
    }

    public void SetStatusF(int value) {
        this.status = value;
    }

    public void SetStatusG(int value) {
        this.status = value;
    }

    public void SetStatusH(int value) {
        this.status = value;
    }

    public void SetStatusI(int value) {
        this.status = value;
    }

    public void SetRed(int value) {
        this.status = value;
    }

    public virtual void LoadMainstoryTitle(object context) {
        base.HCDOAAOEFCI(context);
        this.MstCorrelationId = this.ReadValue<uint>("mainstory_menu_title");
        this.EndTime = this.ReadValue<uint>("back_data");
        // This loader sets status through the property, LoadUnitSkill uses SetStatus and
        // LoadTroopSelect uses SetRed, and all three have the same effect on the field.
        this.Status = this.ReadValue<int>("en_thum/en_btl_thum_");
    }

    public virtual void LoadUnitSkill(object context) {
        base.ReplaceSource(context);
        this.MstCorrelationId = this.ReadValue<uint>("unit_skill_name");
        this.EndTime = this.ReadValue<uint>("end_time");
        this.SetStatus(this.ReadValue<int>("back_menu"));
    }

    public virtual void LoadTargetStates(object context) {
        base.ApplySource(context);
        this.MstCorrelationId = this.ReadValue<uint>("target_states");
        this.EndTime = this.ReadValue<uint>("id_token%20token");
        this.SetStatus(this.ReadValue<int>("shop_minor_confirm_popup_title"));
    }

    /// <summary>
    /// Override of the base Bind. Here the end time is read from the "correlation_chara_id"
    /// key, not a time key, so EndTime holds whatever value that key carries.
    /// </summary>
    public override void Bind(object context) {
        base.Bind(context);
        this.MstCorrelationId = this.ReadValue<uint>("mst_correlation_id");
        this.EndTime = this.ReadValue<uint>("correlation_chara_id");
        this.Status = this.ReadValue<int>("status");
    }

    public virtual void LoadUserSlide(object context) {
        base.HCDOAAOEFCI(context);
        this.MstCorrelationId = this.ReadValue<uint>("userID");
        this.EndTime = this.ReadValue<uint>("option_gameoption_section_se");
        this.Status = this.ReadValue<int>("slideU");
    }

    public virtual void LoadTroopSelect(object context) {
        base.ApplySource(context);
        this.MstCorrelationId = this.ReadValue<uint>("battlemenu_troopselect_unitorganize_title");
        this.EndTime = this.ReadValue<uint>("user_level");
        // SetRed stores into status just as SetStatus does, so the value read under "red" becomes
        // this entry's status.
        this.SetRed(this.ReadValue<int>("red"));
    }

    /// <summary>
    /// Unlike EndTime and MstCorrelationId, the setter here is public, so code outside this class
    /// can change the status after loading.
    /// </summary>
    public int Status {
        get { return this.status; }
        set { this.status = value; }
    }

    public uint EndTime {
        get { return this.endTime; }
        private set { this.endTime = value; }
    }

    public uint MstCorrelationId {
        get { return this.mstCorrelationId; }
        private set { this.mstCorrelationId = value; }
    }

    /// <summary>
    /// The constructor bodies are empty, so the values come only from the base constructor or from
    /// a later loader call.
    /// </summary>
    public CorrelationEntry(object context) : base(context) {
    }

    public CorrelationEntry() : base() {
    }
}
