/*
 * Fills a user profile (user id, card id, name, level, last login time, login text and friend
 * type) from a source object by handing the source to the SettingsReader base and then pulling
 * each value with ReadValue. Bind reads keys named after these fields. LoadState, LoadFilters,
 * LoadRetireSettings, LoadPurchaseState and LoadCheckList repeat the same seven writes with other
 * base calls, key strings and key-check methods. All of these write the same private fields, so
 * whichever load runs last decides what every getter returns. Setters are private, so outside code
 * can only read the record.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using UnityEngine;

public class UserProfileRecord : SettingsReader
{
  /// <summary>
  /// Unsigned, so every load reads it with ReadValue&lt;uint&gt;; the same holds for cardId.
  /// </summary>
  private uint userId;
  private uint cardId;
  private string userName;
  private int level;
  /// <summary>
  /// Stays at new DateTime(), which is DateTime.MinValue with Unspecified kind, whenever a load
  /// finds its login-time key absent or no load has run.
  /// </summary>
  private DateTime loginTime;
  private string loginText;
  /// <summary>
  /// Plain int with no range check here; the loaders store whatever ReadValue&lt;int&gt; returns.
  /// </summary>
  private int friendType;
  /// <summary>
  /// Each Get...UserId method in the class, this one included, returns userId unchanged, as does
  /// the UserId property, so any of them can be swapped for another.
  /// </summary>
  public uint GetUserIdAlt9 ()
  {
    return this.userId;
  }

  public uint GetUserIdNumber ()
  {
    return this.userId;
  }

  public uint GetUserId ()
  {
    return this.userId;
  }

  public uint GetUserIdBackup ()
  {
    return this.userId;
  }

  /// <summary>
  /// Like every Set... method in the class, this is private and only assigns the field, so the
  /// loaders in this class are the only code that calls these setters.
  /// </summary>
  private void SetCardIdValue (uint value)
  {
    this.cardId = value;
  }

  /// <summary>
  /// Every Get...CardId variant and the CardId property return the same cardId field.
  /// </summary>
  public uint GetCardIdValue ()
  {
    return this.cardId;
  }

  public uint GetCardId ()
  {
    return this.cardId;
  }

  public uint GetCardIdNumber ()
  {
    return this.cardId;
  }

  private void SetUserIdCopy (uint value)
  {
    this.userId = value;
  }

  /// <summary>
  /// Every Get...UserName variant and the UserName property return the same reference; nothing here
  /// copies the string or replaces null.
  /// </summary>
  public string GetUserName ()
  {
    return this.userName;
  }

  public string GetUserNameValue ()
  {
    return this.userName;
  }

  public string GetUserNameText ()
  {
    return this.userName;
  }

  public string GetUserNameBackup ()
  {
    return this.userName;
  }

  public string GetUserNameAlt2 ()
  {
    return this.userName;
  }

  /// <summary>
  /// Passes the source to base.SetSource before any ReadValue call in this method, then writes all
  /// seven fields. Values that Bind wrote earlier are overwritten.
  /// </summary>
  public virtual void LoadState (object source)
  {
    base.SetSource (source);
    SetUserId (this.ReadValue<uint> ("af_stage"));
    SetCardId (this.ReadValue<uint> ("chara_favorite_food"));
    SetUserName (this.ReadValue<string> ("coop_rank_dot_format"));
    SetLevel (this.ReadValue<int> ("userItemDataList"));
    // The presence test uses one key and the read on the next branch uses another. The long is
    // read only when the tested key exists; otherwise loginTime is reset to the default.
    bool hasLoginTime = IsKeyPresent ("freeStoneCount");
    if (hasLoginTime) {
      long rawTime = this.ReadValue<long> ("coop_title");
      // Assigns through the LoginTime property rather than a Set... method; both end in the same
      // field.
      LoginTime = UserSession.FromUnixTime (rawTime);
    } else {
      SetLoginTime (new DateTime ());
    }
    SetLoginText (this.ReadValue<string> ("user_max_bp"));
    SetFriendType (this.ReadValue<int> ("read count"));
  }

  /// <summary>
  /// Read-only from outside; the private setter is used by Bind and by the loaders that assign
  /// Level directly.
  /// </summary>
  public int Level {
    get {
      return this.level;
    }

    private set {
      this.level = value;
    }
  }

  /// <summary>
  /// All Get...Level variants, GetLevelCopy included, return the same field. For example, if Bind
  /// reads 5 from "user_level", Level, GetLevel and GetLevelDisplay all give 5.
  /// </summary>
  public int GetLevel ()
  {
    return this.level;
  }

  public int GetLevelNumber ()
  {
    return this.level;
  }

  public int GetLevelValue ()
  {
    return this.level;
  }

  public int GetLevelAlt ()
  {
    return this.level;
  }

  public int GetLevelAlt2 ()
  {
    return this.level;
  }

  public int GetLevelAlt4 ()
  {
    return this.level;
  }

  public int GetLevelDisplay ()
  {
    return this.level;
  }

  public int GetLevelBackup ()
  {
    return this.level;
  }

  /// <summary>
  /// Every Get...FriendType variant and the FriendType property return the same friendType value.
  /// </summary>
  public int GetFriendTypeRaw ()
  {
    return this.friendType;
  }

  public int GetFriendTypeNumber ()
  {
    return this.friendType;
  }

  public int GetFriendType ()
  {
    return this.friendType;
  }

  public int GetFriendTypeValue ()
  {
    return this.friendType;
  }

  public int GetFriendTypeAlt ()
  {
    return this.friendType;
  }

  public int GetLevelCopy ()
  {
    return this.level;
  }

  public int GetFriendTypeDisplay ()
  {
    return this.friendType;
  }

  /// <summary>
  /// All Get...LoginTime variants return the stored DateTime as is, including GetLoginTimeUtc and
  /// GetLoginTimeLocal. None of them converts time zones or changes Kind.
  /// </summary>
  public DateTime GetLoginTime ()
  {
    return this.loginTime;
  }

  public DateTime GetLoginTimeValue ()
  {
    return this.loginTime;
  }

  public DateTime GetLoginTimeLocal ()
  {
    return this.loginTime;
  }

  public DateTime GetLoginTimeRaw ()
  {
    return this.loginTime;
  }

  public DateTime GetLoginTimeAlt2 ()
  {
    return this.loginTime;
  }

  public DateTime GetLoginTimeUtc ()
  {
    return this.loginTime;
  }

  public DateTime GetLoginTimeStamp ()
  {
    return this.loginTime;
  }

  public DateTime GetLoginTimeAlt5 ()
  {
    return this.loginTime;
  }

  public DateTime GetLoginTimeAlt3 ()
  {
    return this.loginTime;
  }

  public DateTime GetLoginTimeAlt6 ()
  {
    return this.loginTime;
  }

  public DateTime LoginTime {
    get {
      return this.loginTime;
    }

    private set {
      this.loginTime = value;
    }
  }

  public DateTime GetLoginTimeCopy ()
  {
    return this.loginTime;
  }

  public DateTime GetLoginTimeAlt4 ()
  {
    return this.loginTime;
  }

  /// <summary>
  /// All Get...LoginText variants and the LoginText property return the same loginText reference.
  /// </summary>
  public string GetLoginTextRaw ()
  {
    return this.loginText;
  }

  public string GetLoginTextCopy ()
  {
    return this.loginText;
  }

  public string GetLoginTextDisplay ()
  {
    return this.loginText;
  }

  public string GetLoginTextLocal ()
  {
    return this.loginText;
  }

  public string GetLoginTextAlt ()
  {
    return this.loginText;
  }

  public string GetLoginTextBackup ()
  {
    return this.loginText;
  }

  public string GetUserNameCopy ()
  {
    return this.userName;
  }

  public string GetLoginTextValue ()
  {
    return this.loginText;
  }

  private void SetLoginTextRaw (string value)
  {
    this.loginText = value;
  }

  private void SetLoginTextValue (string value)
  {
    this.loginText = value;
  }

  public string GetLoginText ()
  {
    return this.loginText;
  }

  public string GetUserNameDisplay ()
  {
    return this.userName;
  }

  public string GetUserNameLabel ()
  {
    return this.userName;
  }

  public string GetUserNameLocal ()
  {
    return this.userName;
  }

  public string GetUserNameRaw ()
  {
    return this.userName;
  }

  public uint GetUserIdLocal ()
  {
    return this.userId;
  }

  public uint GetUserIdRaw ()
  {
    return this.userId;
  }

  public uint GetUserIdValue ()
  {
    return this.userId;
  }

  public uint GetUserIdAlt ()
  {
    return this.userId;
  }

  public uint GetCardIdRaw ()
  {
    return this.cardId;
  }

  public uint GetCardIdCopy ()
  {
    return this.cardId;
  }

  public uint GetUserIdCopy ()
  {
    return this.userId;
  }

  public uint GetCardIdDisplay ()
  {
    return this.cardId;
  }

  public uint GetCardIdLocal ()
  {
    return this.cardId;
  }

  public uint GetCardIdAlt ()
  {
    return this.cardId;
  }

  public int FriendType {
    get {
      return this.friendType;
    }

    private set {
      this.friendType = value;
    }
  }

  public string LoginText {
    get {
      return this.loginText;
    }

    private set {
      this.loginText = value;
    }
  }

  public uint UserId {
    get {
      return this.userId;
    }

    private set {
      this.userId = value;
    }
  }

  public uint CardId {
    get {
      return this.cardId;
    }

    private set {
      this.cardId = value;
    }
  }

  public string UserName {
    get {
      return this.userName;
    }

    private set {
      this.userName = value;
    }
  }

  /// <summary>
  /// Starts with base.HCDOAAOEFCI(source) and then reads its own key strings. The login time is
  /// gated by HasKeyStrict rather than IsKeyPresent.
  /// </summary>
  public virtual void LoadFilters (object source)
  {
    base.HCDOAAOEFCI (source);
    SetUserIdValue (this.ReadValue<uint> ("sort"));
    SetCardIdValue (this.ReadValue<uint> ("<主人公>"));
    SetUserNameValue (this.ReadValue<string> ("itemList"));
    SetLevelValue (this.ReadValue<int> ("filterList"));
    bool hasLoginTime = HasKeyStrict ("deviceVersion");
    if (hasLoginTime) {
      long rawTime = this.ReadValue<long> ("settlementID");
      SetLoginTimeValue (UserSession.FromUnixTime (rawTime));
    } else {
      SetLoginTimeRaw (new DateTime ());
    }
    SetLoginTextValue (this.ReadValue<string> ("PopupADVReward"));
    // Assigns through the FriendType property's private setter, which has the same effect as the
    // Set...FriendType methods.
    FriendType = this.ReadValue<int> ("nextScene");
  }

  /// <summary>
  /// Hands the source to base.ReplaceSource before reading. The login time is gated by
  /// HasKeyOrUnset, and an absent key leaves the default DateTime.
  /// </summary>
  public virtual void LoadRetireSettings (object source)
  {
    base.ReplaceSource (source);
    SetUserIdValue (this.ReadValue<uint> ("week_cds"));
    SetCardIdValue (this.ReadValue<uint> ("入力してください"));
    SetUserNameRaw (this.ReadValue<string> ("00"));
    SetLevelRaw (this.ReadValue<int> ("battle_retire_button"));
    bool hasLoginTime = HasKeyOrUnset ("userID");
    if (hasLoginTime) {
      long rawTime = this.ReadValue<long> ("common_army_name_4");
      SetLoginTime (UserSession.FromUnixTime (rawTime));
    } else {
      SetLoginTimeRaw (new DateTime ());
    }
    SetLoginTextRaw (this.ReadValue<string> ("user_id"));
    SetFriendTypeValue (this.ReadValue<int> ("name"));
  }

  /// <summary>
  /// Leaves every field at its default: zero ids and level, null strings and DateTime.MinValue. A
  /// load method must run before the record holds data.
  /// </summary>
  public UserProfileRecord ()
  {
  }

  /// <summary>
  /// Calls base.Bind first, so the base has the source before the first ReadValue call. It then
  /// assigns each field through its property, reading keys named after the profile fields.
  /// </summary>
  public override void Bind (object source)
  {
    base.Bind (source);
    UserId = this.ReadValue<uint> ("user_id");
    CardId = this.ReadValue<uint> ("mst_card_id");
    UserName = this.ReadValue<string> ("user_name");
    Level = this.ReadValue<int> ("user_level");
    // When the key is absent, the else branch still resets LoginTime. This keeps a rebind on a
    // source without the key from leaving an earlier login time in place.
    bool hasLoginTime = IsKeyPresent ("last_login_time");
    if (hasLoginTime) {
      // The server sends the login time as a long. UserSession.FromUnixTime turns it into the
      // DateTime stored here, so the long's units are whatever that method expects.
      long rawTime = this.ReadValue<long> ("last_login_time");
      LoginTime = UserSession.FromUnixTime (rawTime);
    } else {
      // Equals DateTime.MinValue. Code that shows or compares LoginTime sees year 1, not the
      // current time, for a profile with no recorded login.
      LoginTime = new DateTime ();
    }
    LoginText = this.ReadValue<string> ("last_login_str");
    FriendType = this.ReadValue<int> ("friend_type");
  }

  /// <summary>
  /// Uses base.SetSource, as LoadState does, but gates the login time with HasKeyOrNull. The key
  /// checked there differs from the key then read as a long.
  /// </summary>
  public virtual void LoadPurchaseState (object source)
  {
    base.SetSource (source);
    SetUserIdRaw (this.ReadValue<uint> ("{0}%"));
    SetCardIdRaw (this.ReadValue<uint> ("deviceVersion"));
    SetUserNameValue (this.ReadValue<string> ("{0}/{1}/{2}/"));
    SetLevelCopy (this.ReadValue<int> ("shop_age_confirm_popup_title"));
    bool hasLoginTime = HasKeyOrNull ("gacha_consume_confirm_popup_use_item");
    if (hasLoginTime) {
      long rawTime = this.ReadValue<long> ("purchaseToken");
      SetLoginTimeValue (UserSession.FromUnixTime (rawTime));
    } else {
      SetLoginTimeCopy (new DateTime ());
    }
    SetLoginText (this.ReadValue<string> ("PopupRecovery"));
    FriendType = this.ReadValue<int> ("bgm");
  }

  /// <summary>
  /// Hands the source to base.ResetSource. UserName is assigned through its property; the other
  /// fields go through the private setters.
  /// </summary>
  public virtual void LoadCheckList (object source)
  {
    base.ResetSource (source);
    SetUserIdCopy (this.ReadValue<uint> ("app_version"));
    SetCardIdValue (this.ReadValue<uint> ("not applicable"));
    UserName = this.ReadValue<string> ("735516963089");
    SetLevelAlt (this.ReadValue<int> ("PopupCheckList"));
    // PresentOrUnset is called with the same key string that LoadFilters uses for the card id;
    // when it returns false, loginTime becomes the default DateTime.
    bool hasLoginTime = PresentOrUnset ("<主人公>");
    if (hasLoginTime) {
      long rawTime = this.ReadValue<long> ("user_bp");
      SetLoginTimeAlt (UserSession.FromUnixTime (rawTime));
    } else {
      SetLoginTimeValue (new DateTime ());
    }
    SetLoginText (this.ReadValue<string> ("/data/data"));
    SetFriendTypeRaw (this.ReadValue<int> ("personal_bonus_value"));
  }

  /// <summary>
  /// Forwards the source to the SettingsReader constructor without reading any field. The fields
  /// stay at their defaults until Bind or a load method runs.
  /// </summary>
  public UserProfileRecord (object source) : base(source)
  {
  }

  private void SetLevelAlt (int value)
  {
    this.level = value;
  }

  private void SetLoginTimeValue (DateTime value)
  {
    this.loginTime = value;
  }

  private void SetLevel (int value)
  {
    this.level = value;
  }

  private void SetLevelRaw (int value)
  {
    this.level = value;
  }

  private void SetUserNameRaw (string value)
  {
    this.userName = value;
  }

  private void SetUserNameValue (string value)
  {
    this.userName = value;
  }

  private void SetLoginTimeCopy (DateTime value)
  {
    this.loginTime = value;
  }

  private void SetUserName (string value)
  {
    this.userName = value;
  }

  private void SetLevelValue (int value)
  {
    this.level = value;
  }

  private void SetFriendTypeValue (int value)
  {
    this.friendType = value;
  }

  private void SetFriendTypeRaw (int value)
  {
    this.friendType = value;
  }

  private void SetLoginText (string value)
  {
    this.loginText = value;
  }

  private void SetLevelCopy (int value)
  {
    this.level = value;
  }

  private void SetLoginTimeRaw (DateTime value)
  {
    this.loginTime = value;
  }

  private void SetFriendType (int value)
  {
    this.friendType = value;
  }

  private void SetUserId (uint value)
  {
    this.userId = value;
  }

  private void SetCardId (uint value)
  {
    this.cardId = value;
  }

  private void SetCardIdRaw (uint value)
  {
    this.cardId = value;
  }

  private void SetUserIdRaw (uint value)
  {
    this.userId = value;
  }

  private void SetLoginTime (DateTime value)
  {
    this.loginTime = value;
  }

  private void SetUserIdValue (uint value)
  {
    this.userId = value;
  }

  private void SetLoginTimeAlt (DateTime value)
  {
    this.loginTime = value;
  }
}
