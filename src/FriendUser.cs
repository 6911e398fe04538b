/// <summary>
/// Holds one friend or helper user's profile, featured card, deck and scores, copied from a source
/// object by Bind, which reads each value by key through the SettingsReader base's ReadValue and
/// IsHidden helpers; all properties have private setters, so Bind is the only way they change.
/// </summary>
public class FriendUser : SettingsReader
{
    /// <summary>
    /// ユーザID
    /// </summary>
    public uint UserId { get; private set; }

    /// <summary>
    /// カードID
    /// </summary>
    public uint CardMasterId { get; private set; }

    /// <summary>
    /// ユーザ名
    /// </summary>
    public string UserName { get; private set; }

    /// <summary>
    /// カードレベル
    /// </summary>
    public int CardLevel { get; private set; }

    /// <summary>
    /// ユーザレベル
    /// </summary>
    public int UserLevel { get; private set; }

    /// <summary>
    /// フレンドフラグ
    /// </summary>
    public bool IsFriend { get; private set; }

    /// <summary>
    /// デッキ情報
    /// </summary>
    public DeckInfo DeckData { get; private set; }

    /// <summary>
    /// 合計戦力
    /// </summary>
    public int TotalPower { get; private set; }

    /// <summary>
    /// ヘルプポイント
    /// </summary>
    public int HelpPoint { get; private set; }

    /// <summary>
    /// アイテムID
    /// </summary>
    public uint ItemId { get; private set; }

    /// <summary>
    /// フレンドタイプ
    /// </summary>
    public uint FriendType { get; private set; }

    public FriendUser()
    {
    }

    public FriendUser(object source) : base(source)
    {
    }

    public override void Bind(object source)
    {
        // The base binding runs before any key reads, so those reads work on whatever state it
        // prepares from source.
        base.Bind(source);
        UserId = ReadValue<uint>("userID");
        CardMasterId = ReadValue<uint>("mstCardID");
        UserName = ReadValue<string>("userName");
        CardLevel = ReadValue<int>("cardLevel");
        // The friend flag comes from IsHidden on "friendFlg", not from ReadValue like the other
        // fields.
        IsFriend = IsHidden("friendFlg");
        UserLevel = ReadValue<int>("userLevel");
        // The nested "deckData" value is read as a plain object and wrapped in a new DeckInfo, so
        // each Bind replaces the previous deck instance.
        DeckData = new DeckInfo(ReadValue<object>("deckData"));
        TotalPower = ReadValue<int>("totalPower");
        HelpPoint = ReadValue<int>("helpPoint");
        ItemId = ReadValue<uint>("mstItemID");
        FriendType = ReadValue<uint>("friendType");
    }
}
