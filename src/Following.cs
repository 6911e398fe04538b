public class ShopListData : SettingsReader {
    /// <summary>
    /// Hands the source to SettingsReader.ResetSource first, then replaces overFlag, shopItems and
    /// banners through the private setters below.
    /// </summary>
    public virtual void ReadPopupFilter(object source) {
        base.ResetSource(source);
        SetOverFlagState(this.ReadValue<bool>("PopupStillFilter"));
        // ReadObjectList takes a key and a second argument passed here as null; the list it
        // returns is stored as is, with no copy or null check.
        SetShopItemsValue(this.ReadObjectList<ShopItem2>("dl_txt_type", null));
        SetBannersValue(this.ReadObjectList<ShopBanner>("00", null));
    }
    /// <summary>
    /// GetOverFlagCheck, GetOverFlagState, GetOverFlagValue, GetOverFlag, GetEndFlag and OverFlag
    /// all return this same overFlag field.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool GetOverFlagCheck() {
        return overFlag;
    }
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    bool overFlag;
    /// <summary>
    /// Setter is private, so only this class's read methods change the flag.
    /// </summary>
    public bool OverFlag {
        get { return overFlag; }
        private set { overFlag = value; }
    }
    [System.Runtime.CompilerServices.SpecialName]
    public bool GetOverFlagState() {
        return overFlag;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public bool GetOverFlagValue() {
        return overFlag;
    }
    /// <summary>
    /// Leaves overFlag false and both lists null until Bind or a Read* method runs.
    /// </summary>
    public ShopListData() {
    }
    /// <summary>
    /// Only forwards the source to the base constructor; none of this class's fields are assigned
    /// here.
    /// </summary>
    public ShopListData(object source) : base(source) {
    }
    [System.Runtime.CompilerServices.SpecialName]
    public bool GetOverFlag() {
        return overFlag;
    }
    /// <summary>
    /// Despite its name, returns overFlag, the same value as OverFlag.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool GetEndFlag() {
        return overFlag;
    }
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    System.Collections.Generic.List<ShopItem2> shopItems;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    System.Collections.Generic.List<ShopBanner> banners;
    public System.Collections.Generic.List<ShopItem2> ShopItems {
        get { return shopItems; }
        private set { shopItems = value; }
    }
    [System.Runtime.CompilerServices.SpecialName]
    public System.Collections.Generic.List<ShopItem2> GetShopItemsView() {
        return shopItems;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public System.Collections.Generic.List<ShopItem2> GetShopItems() {
        return shopItems;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public System.Collections.Generic.List<ShopItem2> GetShopItemsSource() {
        return shopItems;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public System.Collections.Generic.List<ShopBanner> GetBannerCache() {
        return banners;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public System.Collections.Generic.List<ShopBanner> GetBannersSource() {
        return banners;
    }
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    string label;
    public string Label {
        get { return label; }
        private set { label = value; }
    }
    [System.Runtime.CompilerServices.SpecialName]
    public string GetLabelSnapshot() {
        return label;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public string GetLabel3() {
        return label;
    }
    /// <summary>
    /// Calls base.Bind with the source before reading any key, then sets the flag from "overFlg"
    /// and the two lists from "shopDataList" and "shopBannerDataList".
    /// </summary>
    public override void Bind(object source) {
        base.Bind(source);
        OverFlag = this.ReadValue<bool>("overFlg");
        ShopItems = this.ReadObjectList<ShopItem2>("shopDataList", null);
        Banners = this.ReadObjectList<ShopBanner>("shopBannerDataList", null);
    }
    public System.Collections.Generic.List<ShopBanner> Banners {
        get { return banners; }
        private set { banners = value; }
    }
    [System.Runtime.CompilerServices.SpecialName]
    public System.Collections.Generic.List<ShopBanner> GetBannerList() {
        return banners;
    }
    /// <summary>
    /// Same three-field refresh as Bind, but it starts with SettingsReader.ResetSource and reads
    /// other keys; ShopItems is assigned through its property, while the flag and banners go
    /// through private setters.
    /// </summary>
    public virtual void ReadMenuFields(object source) {
        base.ResetSource(source);
        SetOverFlagValue(this.ReadValue<bool>("back"));
        ShopItems = this.ReadObjectList<ShopItem2>("stone", null);
        SetBannerList(this.ReadObjectList<ShopBanner>("MenuPrefabs/WebviewBuiltIn", null));
    }
    /// <summary>
    /// Starts with base.ApplySource instead of ResetSource; the three fields are then overwritten
    /// exactly as in ReadMenuFields, under different keys.
    /// </summary>
    public virtual void ReadBackState(object source) {
        base.ApplySource(source);
        SetOverFlagValue(this.ReadValue<bool>("SkinshipItemTransfer_Error_Title"));
        ShopItems = this.ReadObjectList<ShopItem2>("signature", null);
        SetBannerList(this.ReadObjectList<ShopBanner>("menu_prebox_btn_filter_stone", null));
    }
    /// <summary>
    /// Uses ApplySource, then stores the flag through SetOverFlagState, items through
    /// SetShopItemsCache and banners through the property.
    /// </summary>
    public virtual void ReadRewardFields(object source) {
        base.ApplySource(source);
        SetOverFlagState(this.ReadValue<bool>("rewardDataList"));
        SetShopItemsCache(this.ReadObjectList<ShopItem2>("#,0", null));
        Banners = this.ReadObjectList<ShopBanner>("presentBox/presentList", null);
    }
    /// <summary>
    /// Uses base.SetSource; SetEndFlag here writes overFlag, so the value read from "end" is what
    /// OverFlag later returns.
    /// </summary>
    public virtual void ReadEndState(object source) {
        base.SetSource(source);
        SetEndFlag(this.ReadValue<bool>("end"));
        SetShopItemsList(this.ReadObjectList<ShopItem2>("mst_item", null));
        Banners = this.ReadObjectList<ShopBanner>("PopupAreaDetail", null);
    }
    /// <summary>
    /// GetShopItemsList, GetShopItemsCache, GetShopItemsCopy, GetShopItemsSnapshot and
    /// GetShopItemsLatest all return the live shopItems reference; no copy is made.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public System.Collections.Generic.List<ShopItem2> GetShopItemsList() {
        return shopItems;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public System.Collections.Generic.List<ShopItem2> GetShopItemsCache() {
        return shopItems;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public System.Collections.Generic.List<ShopItem2> GetShopItemsCopy() {
        return shopItems;
    }
    /// <summary>
    /// Returns the live banners list despite the name, as do GetBannersSnapshot and GetBannerList.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public System.Collections.Generic.List<ShopBanner> GetBannerListCopy() {
        return banners;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public System.Collections.Generic.List<ShopItem2> GetShopItemsSnapshot() {
        return shopItems;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public System.Collections.Generic.List<ShopBanner> GetBannersSnapshot() {
        return banners;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public System.Collections.Generic.List<ShopItem2> GetShopItemsLatest() {
        return shopItems;
    }
    [System.Runtime.CompilerServices.SpecialName]
    void SetOverFlagValue(bool value) {
        overFlag = value;
    }
    [System.Runtime.CompilerServices.SpecialName]
    void SetEndFlag(bool value) {
        overFlag = value;
    }
    [System.Runtime.CompilerServices.SpecialName]
    void SetOverFlagState(bool value) {
        overFlag = value;
    }
    [System.Runtime.CompilerServices.SpecialName]
    void SetBannersValue(System.Collections.Generic.List<ShopBanner> value) {
        banners = value;
    }
    [System.Runtime.CompilerServices.SpecialName]
    void SetShopItemsList(System.Collections.Generic.List<ShopItem2> value) {
        shopItems = value;
    }
    [System.Runtime.CompilerServices.SpecialName]
    void SetBannerList(System.Collections.Generic.List<ShopBanner> value) {
        banners = value;
    }
    [System.Runtime.CompilerServices.SpecialName]
    void SetShopItemsValue(System.Collections.Generic.List<ShopItem2> value) {
        shopItems = value;
    }
    [System.Runtime.CompilerServices.SpecialName]
    void SetShopItemsCache(System.Collections.Generic.List<ShopItem2> value) {
        shopItems = value;
    }
}
/// <summary>
/// One shop banner: an id, an image file name and optional start and end times, each filled by Bind
/// or one of the Read* methods after a base source call. When a time's key check fails, that time
/// is reset to default(DateTime), which is DateTime.MinValue, so a value from an earlier read never
/// survives.
/// </summary>
public class ShopBanner : SettingsReader {
    [System.Runtime.CompilerServices.SpecialName]
    void SetImageFileNameOpen(string value) {
        imageFileName = value;
    }
    [System.Runtime.CompilerServices.SpecialName]
    void SetEndTimeValue(System.DateTime value) {
        endTime = value;
    }
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    System.DateTime endTime;
    public System.DateTime EndTime {
        get { return endTime; }
        private set { endTime = value; }
    }
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    string imageFileName;
    /// <summary>
    /// Starts with base.UpdateSource, sets id and file name unconditionally, then fills each time
    /// only when its key check passes.
    /// </summary>
    public virtual void ReadBannerRecord(object source) {
        base.UpdateSource(source);
        BannerId = this.ReadValue<uint>("stillstory_non_text");
        SetImageFileNameRecord(this.ReadValue<string>("friendUserID"));
        // HasKey is checked against one key while the value is read from another; StartTime is
        // assigned on both branches.
        if (HasKey("chapter_title")) {
            StartTime = this.ReadValue<System.DateTime>("rewardDataList");
        }
        else {
            // Explicit reset so a repeated read with the key absent clears the time instead of
            // keeping the old one.
            StartTime = default(System.DateTime);
        }
        if (IsKeyPresent("?")) {
            EndTime = this.ReadValue<System.DateTime>("mst_chara_message");
        }
        else {
            SetEndTimeValue(default(System.DateTime));
        }
    }
    /// <summary>
    /// Same shape as ReadBannerRecord, but it opens with base.ApplySource and writes through the
    /// Target/Value/Default setter aliases.
    /// </summary>
    public virtual void ReadTargetFields(object source) {
        base.ApplySource(source);
        SetBannerIdTarget(this.ReadValue<uint>("developerPayload"));
        SetImageFileNameTarget(this.ReadValue<string>("targetUserID"));
        if (HasKey("selected_card_id")) {
            StartTime = this.ReadValue<System.DateTime>("scenario");
        }
        else {
            StartTime = default(System.DateTime);
        }
        if (IsKeyPresent("mst_event_id")) {
            SetEndTimeValue(this.ReadValue<System.DateTime>("mainChara"));
        }
        else {
            // SetEndTimeDefault is an ordinary setter for endTime; here it receives
            // default(DateTime), i.e. DateTime.MinValue.
            SetEndTimeDefault(default(System.DateTime));
        }
    }
    [System.Runtime.CompilerServices.SpecialName]
    void SetImageFileNameProgress(string value) {
        imageFileName = value;
    }
    [System.Runtime.CompilerServices.SpecialName]
    void SetImageFileNameTarget(string value) {
        imageFileName = value;
    }
    /// <summary>
    /// Opens with base.SetSource and uses HasKeyNonNull and KeyAbsentOrPresent as its two checks.
    /// </summary>
    public virtual void ReadOpenFields(object source) {
        base.SetSource(source);
        SetBannerIdOpen(this.ReadValue<uint>("openid"));
        SetImageFileNameOpen(this.ReadValue<string>("tipsType"));
        if (HasKeyNonNull("afterExp")) {
            StartTime = this.ReadValue<System.DateTime>("menu_com_title_mainstory");
        }
        else {
            StartTime = default(System.DateTime);
        }
        // Both branches call SetEndTimeDefault; only the argument differs, a read value or
        // default(DateTime).
        if (KeyAbsentOrPresent("cardParam")) {
            SetEndTimeDefault(this.ReadValue<System.DateTime>("battle_retry_message"));
        }
        else {
            SetEndTimeDefault(default(System.DateTime));
        }
    }
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    uint bannerId;
    [System.Runtime.CompilerServices.SpecialName]
    void SetBannerIdOpen(uint value) {
        bannerId = value;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint GetBannerId() {
        return bannerId;
    }
    [System.Runtime.CompilerServices.SpecialName]
    void SetBannerIdProgress(uint value) {
        bannerId = value;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public string GetImageFileNameValue() {
        return imageFileName;
    }
    [System.Runtime.CompilerServices.SpecialName]
    void SetImageFileNameRecord(string value) {
        imageFileName = value;
    }
    /// <summary>
    /// Main binding path: base.Bind first, then "mst_shop_banner_id", "image_file_name" and the
    /// optional "start_time" and "end_time".
    /// </summary>
    public override void Bind(object source) {
        base.Bind(source);
        BannerId = this.ReadValue<uint>("mst_shop_banner_id");
        ImageFileName = this.ReadValue<string>("image_file_name");
        // For a source with "start_time" but no "end_time", StartTime gets the read value and
        // EndTime becomes DateTime.MinValue.
        if (IsKeyPresent("start_time")) {
            StartTime = this.ReadValue<System.DateTime>("start_time");
        }
        else {
            StartTime = default(System.DateTime);
        }
        // EndTime is set on both branches, so after Bind it never holds a value left from an
        // earlier read.
        if (IsKeyPresent("end_time")) {
            EndTime = this.ReadValue<System.DateTime>("end_time");
        }
        else {
            EndTime = default(System.DateTime);
        }
    }
    [System.Runtime.CompilerServices.SpecialName]
    public System.DateTime GetEndTimeValue() {
        return endTime;
    }
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    System.DateTime startTime;
    public System.DateTime StartTime {
        get { return startTime; }
        private set { startTime = value; }
    }
    [System.Runtime.CompilerServices.SpecialName]
    public string GetImageFileNameCopy() {
        return imageFileName;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public System.DateTime GetEndTimeSource() {
        return endTime;
    }
    /// <summary>
    /// Opens with base.SetSource and uses HasKeyOrNull and PresentOrUnset as the checks; the file
    /// name goes through SetImageFileNameSecondary.
    /// </summary>
    public virtual void ReadSecondaryFields(object source) {
        base.SetSource(source);
        BannerId = this.ReadValue<uint>("mst_personal_status");
        SetImageFileNameSecondary(this.ReadValue<string>("chapter_id"));
        if (HasKeyOrNull("coopBattleData")) {
            StartTime = this.ReadValue<System.DateTime>("enemyCardDataList");
        }
        else {
            StartTime = default(System.DateTime);
        }
        if (PresentOrUnset("device_code")) {
            SetEndTimeValue(this.ReadValue<System.DateTime>("UseID={0}"));
        }
        else {
            SetEndTimeDefault(default(System.DateTime));
        }
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint GetBannerIdCopy() {
        return bannerId;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public System.DateTime GetStartTime() {
        return startTime;
    }
    [System.Runtime.CompilerServices.SpecialName]
    void SetEndTimeCorrelation(System.DateTime value) {
        endTime = value;
    }
    [System.Runtime.CompilerServices.SpecialName]
    void SetImageFileNameSecondary(string value) {
        imageFileName = value;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public System.DateTime GetStartTimeValue() {
        return startTime;
    }
    [System.Runtime.CompilerServices.SpecialName]
    void SetEndTimeDefault(System.DateTime value) {
        endTime = value;
    }
    public string ImageFileName {
        get { return imageFileName; }
        private set { imageFileName = value; }
    }
    /// <summary>
    /// Opens with base.UpdateSource; the end time is stored through SetEndTimeCorrelation when the
    /// check passes, and through EndTime's setter otherwise.
    /// </summary>
    public virtual void ReadCorrelationFields(object source) {
        base.UpdateSource(source);
        BannerId = this.ReadValue<uint>(" MB");
        SetImageFileNameSecondary(this.ReadValue<string>("correlation_title"));
        if (HasKeyOrNull("missionInfo")) {
            StartTime = this.ReadValue<System.DateTime>("event_name");
        }
        else {
            StartTime = default(System.DateTime);
        }
        if (IsKeyPresent("cad_icon_type_{0}")) {
            SetEndTimeCorrelation(this.ReadValue<System.DateTime>("encryption_flag"));
        }
        else {
            EndTime = default(System.DateTime);
        }
    }
    /// <summary>
    /// Forwards the source to the base constructor only; bannerId stays 0 and both times stay
    /// DateTime.MinValue until a read runs.
    /// </summary>
    public ShopBanner(object source) : base(source) {
    }
    public ShopBanner() {
    }
    [System.Runtime.CompilerServices.SpecialName]
    void SetBannerIdTarget(uint value) {
        bannerId = value;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint GetBannerIdSource() {
        return bannerId;
    }
    /// <summary>
    /// Overrides SettingsReader.ResetSource; it calls base.SetSource, not base.ResetSource, and
    /// then refills every banner field, resetting any time whose check fails.
    /// </summary>
    public override void ResetSource(object source) {
        base.SetSource(source);
        SetBannerIdOpen(this.ReadValue<uint>("pvp/generator"));
        SetImageFileNameTarget(this.ReadValue<string>("MainStoryVoiceMenu"));
        if (HasKeyOrUnset("skp_icon_bottle_{0}")) {
            StartTime = this.ReadValue<System.DateTime>("gacha/");
        }
        else {
            StartTime = default(System.DateTime);
        }
        if (HasKeyOrNull("StoryVoice")) {
            EndTime = this.ReadValue<System.DateTime>("ストーリー解放");
        }
        else {
            EndTime = default(System.DateTime);
        }
    }
    /// <summary>
    /// Calls base.HCDOAAOEFCI with the source, then fills the fields through the Progress setter
    /// aliases, with the times guarded by HasKeyOrNull and IsKeyPresent.
    /// </summary>
    public virtual void ReadProgressFields(object source) {
        base.HCDOAAOEFCI(source);
        SetBannerIdProgress(this.ReadValue<uint>("open_story_count"));
        SetImageFileNameProgress(this.ReadValue<string>("max_hp"));
        if (HasKeyOrNull("last_login_str")) {
            StartTime = this.ReadValue<System.DateTime>("tutorial/progress");
        }
        else {
            StartTime = default(System.DateTime);
        }
        if (IsKeyPresent("shop_age_confirm_billing_over_popup2_content")) {
            EndTime = this.ReadValue<System.DateTime>("vsChara_form");
        }
        else {
            EndTime = default(System.DateTime);
        }
    }
    /// <summary>
    /// Private setter; outside this class the id changes only through Bind and the read methods.
    /// </summary>
    public uint BannerId {
        get { return bannerId; }
        private set { bannerId = value; }
    }
}
/// <summary>
/// One purchasable shop entry: id, names, price, store product id, ribbon text, sale flag and
/// purchase status. Each read path opens with a base source call and then assigns every field
/// unconditionally, with no optional-key checks as in ShopBanner.
/// </summary>
public class ShopItem2 : SettingsReader {
    /// <summary>
    /// Opens with SettingsReader.ResetSource; the sub-name goes through SetShopSubName, and every
    /// other field through its property.
    /// </summary>
    public virtual void ReadItemFields(object source) {
        base.ResetSource(source);
        ItemId = this.ReadValue<uint>("level");
        ShopName = this.ReadValue<string>("banner_image");
        SetShopSubName(this.ReadValue<string>("bonusDataList"));
        Price = this.ReadValue<int>("bgm");
        ProductId = this.ReadValue<string>("mstCardID");
        RibbonText = this.ReadValue<string>("\n");
        IsSale = this.ReadValue<bool>("mstUnionID");
        // The int read is cast straight to PurchaseStatus2; C# does not range-check enum casts, so
        // any int is stored.
        PurchaseStatus = (ShopItem2.PurchaseStatus2)this.ReadValue<int>("userName");
    }
    /// <summary>
    /// Leaves every field at its default: itemId 0, price 0, isSale false, purchaseStatus 0
    /// (CanPurchase), strings null.
    /// </summary>
    public ShopItem2() {
    }
    public bool IsSale {
        get { return isSale; }
        private set { isSale = value; }
    }
    [System.Runtime.CompilerServices.SpecialName]
    public bool GetIsSale() {
        return isSale;
    }
    public uint ItemId {
        get { return itemId; }
        private set { itemId = value; }
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint GetItemId() {
        return itemId;
    }
    /// <summary>
    /// Main binding path: base.Bind first, then one key per field, from "mst_shop_id" through
    /// "purchaseStatus".
    /// </summary>
    public override void Bind(object source) {
        base.Bind(source);
        ItemId = this.ReadValue<uint>("mst_shop_id");
        ShopName = this.ReadValue<string>("shop_name");
        ShopSubName = this.ReadValue<string>("shop_sub_name");
        // Read as a signed int, so a negative value in the source is stored unchanged.
        Price = this.ReadValue<int>("shop_price");
        ProductId = this.ReadValue<string>("store_product_id");
        RibbonText = this.ReadValue<string>("ribbonText");
        IsSale = this.ReadValue<bool>("isSale");
        // A source value of 1 gives OverBillingPurchase; 2 gives an unnamed PurchaseStatus2 value
        // of 2 that matches neither member.
        PurchaseStatus = (ShopItem2.PurchaseStatus2)this.ReadValue<int>("purchaseStatus");
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint GetItemIdCopy() {
        return itemId;
    }
    public ShopItem2(object source) : base(source) {
    }
    [System.Runtime.CompilerServices.SpecialName]
    public uint GetItemIdSource() {
        return itemId;
    }
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    string productId;
    public string ShopSubName {
        get { return shopSubName; }
        private set { shopSubName = value; }
    }
    public int Price {
        get { return price; }
        private set { price = value; }
    }
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    string shopName;
    /// <summary>
    /// Private setter; the value comes only from the casts in Bind and ReadItemFields.
    /// </summary>
    public ShopItem2.PurchaseStatus2 PurchaseStatus {
        get { return purchaseStatus; }
        private set { purchaseStatus = value; }
    }
    [System.Runtime.CompilerServices.SpecialName]
    public string GetShopName() {
        return shopName;
    }
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    uint itemId;
    public string ShopName {
        get { return shopName; }
        private set { shopName = value; }
    }
    /// <summary>
    /// Backed by int, matching the ReadValue&lt;int&gt; casts; CanPurchase is 0, so it is also the
    /// field's default.
    /// </summary>
    public enum PurchaseStatus2 : int {
        CanPurchase = 0,
        OverBillingPurchase = 1,
    }
    public string ProductId {
        get { return productId; }
        private set { productId = value; }
    }
    [System.Runtime.CompilerServices.SpecialName]
    public string GetRibbonText() {
        return ribbonText;
    }
    public string RibbonText {
        get { return ribbonText; }
        private set { ribbonText = value; }
    }
    [System.Runtime.CompilerServices.SpecialName]
    void SetShopSubName(string value) {
        shopSubName = value;
    }
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    string ribbonText;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    bool isSale;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    int price;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    string shopSubName;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    ShopItem2.PurchaseStatus2 purchaseStatus;
}
