public class UserCardRecord : SettingsReader
{
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint userCardId;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint mstCardId;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private int hp;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private int maxHp;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private CardMaster card;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private CharacterMaster chara;
    public CardMaster Card
    {
        get
        {
            return card;
        }
        set
        {
            card = value;
        }
    }

    /// <summary>
    /// Fills the record from the data object: the base class binds first, then the four values are
    /// read by key, and finally the card and character masters are looked up from those values.
    /// </summary>
    public override void Bind(object data)
    {
        base.Bind(data);
        // Only user_card_id is checked for presence. When the key is absent, UserCardId keeps its
        // current value, which is 0 on a fresh instance.
        if (IsKeyPresent("user_card_id"))
        {
            UserCardId = this.ReadValue<uint>("user_card_id");
        }
        MstCardId = this.ReadValue<uint>("mst_card_id");
        Hp = this.ReadValue<int>("hp");
        MaxHp = this.ReadValue<int>("max_hp");
        // This must follow the MstCardId read, because the lookup key is that id as a decimal
        // string; for example, 1001 becomes "1001".
        Card = MasterTable<CardMaster>.Find(MstCardId.ToString());
        // This depends on Card from the line above, since the character is found through the
        // card's CharaId rather than through any value read from the data.
        Chara = MasterTable<CharacterMaster>.Find(Card.CharaId.ToString());
    }

    public UserCardRecord(object data)
        : base(data)
    {
    }

    public int Hp
    {
        get
        {
            return hp;
        }
        set
        {
            hp = value;
        }
    }

    public int MaxHp
    {
        get
        {
            return maxHp;
        }
        set
        {
            maxHp = value;
        }
    }

    public CharacterMaster Chara
    {
        get
        {
            return chara;
        }
        set
        {
            chara = value;
        }
    }

    public uint UserCardId
    {
        get
        {
            return userCardId;
        }
        set
        {
            userCardId = value;
        }
    }

    public uint MstCardId
    {
        get
        {
            return mstCardId;
        }
        set
        {
            mstCardId = value;
        }
    }

    /// <summary>
    /// Leaves the ids and hit points at 0, and Card and Chara at null, until Bind is called.
    /// </summary>
    public UserCardRecord()
    {
    }
}
