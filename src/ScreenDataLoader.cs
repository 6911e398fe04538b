/*
 * Reads one string and one CardData3 out of a nested section of its source, using the
 * SettingsReader it extends. Each Load method and the Bind override follow the same order: hand
 * the new source to a base-class method, read an object under one key, wrap that object in a
 * second SettingsReader, then read a string and a CardData3 payload from that inner reader. Both
 * results land in two shared fields, textValue and objectValue. Every loader overwrites both
 * fields, so the last call that completes decides what all the getters return.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The base class supplies ReadValue&lt;T&gt; and the source-handling methods each loader calls
/// first. Nested sections are read by constructing a further SettingsReader around a value read
/// from this one.
/// </summary>
public class ScreenDataLoader : SettingsReader
{
    /// <summary>
    /// Hidden from debugger variable windows. The value can still be inspected through the
    /// TextValue property.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private string textValue;

    /// <summary>
    /// Holds the CardData3 built by the most recent loader. Every numbered setter and the private
    /// ObjectValue setter assign this one field.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private CardData3 objectValue;

    /// <summary>
    /// Every GetObjectValueNN method returns this same field, so any of them gives the same result
    /// as the ObjectValue getter.
    /// </summary>
    public CardData3 GetObjectValue01()
    {
        return objectValue;
    }

    /// <summary>
    /// Passes the source straight to the base constructor. Neither field is filled until a Load
    /// method or Bind runs.
    /// </summary>
    public ScreenDataLoader(object source) : base(source)
    {
    }

    /// <summary>
    /// Template for every loader below: the source must reach the base class before ReadValue is
    /// called, because ReadValue reads through the base reader and must see the new data.
    /// </summary>
    public virtual void LoadDeleteSettlement(object source)
    {
        base.UpdateSource(source);
        // The outer read returns a raw object for the nested section. The inner reader then
        // resolves the remaining keys relative to that section, not relative to the top-level
        // source.
        SettingsReader reader = new SettingsReader(ReadValue<object>("shop/deleteSettlement"));
        // The numbered setter has no logic of its own and simply assigns textValue. Any
        // SetTextValueNN would have the same effect.
        SetTextValue14(reader.ReadValue<string>("ID"));
        // A fresh CardData3 is built on each call from whatever object the inner reader returns
        // for this key. The previous objectValue is replaced, not merged.
        SetObjectValue02(new CardData3(reader.ReadValue<object>("userItemDataList")));
    }

    public virtual void LoadHelpCard(object source)
    {
        base.UpdateSource(source);
        SettingsReader reader = new SettingsReader(ReadValue<object>("chapterID"));
        SetTextValue17(reader.ReadValue<string>("helpCardID"));
        ObjectValue = new CardData3(reader.ReadValue<object>("battleTurn"));
    }

    public virtual void LoadBillingPopup(object source)
    {
        base.UpdateSource(source);
        SettingsReader reader = new SettingsReader(ReadValue<object>("multi"));
        SetTextValue03(reader.ReadValue<string>("shop_billing_success_popup_title"));
        SetObjectValue08(new CardData3(reader.ReadValue<object>("set_title")));
    }

    public CardData3 GetObjectValue02()
    {
        return objectValue;
    }

    /// <summary>
    /// Calling base.Bind is a non-virtual call, so it runs SettingsReader's Bind and not the
    /// override further down. This loader therefore does not also perform the evolutionDetail reads
    /// that the override does.
    /// </summary>
    public virtual void LoadRaidAppear(object source)
    {
        base.Bind(source);
        SettingsReader reader = new SettingsReader(ReadValue<object>("raid_appear_02"));
        TextValue = reader.ReadValue<string>("");
        SetObjectValue09(new CardData3(reader.ReadValue<object>("skinship_breakaway_list_popup_title")));
    }

    public virtual void LoadComeBack(object source)
    {
        base.Bind(source);
        SettingsReader reader = new SettingsReader(ReadValue<object>("battleComeBackID"));
        SetTextValue05(reader.ReadValue<string>("enable"));
        SetObjectValue13(new CardData3(reader.ReadValue<object>("friendType")));
    }

    public CardData3 GetObjectValue03()
    {
        return objectValue;
    }

    /// <summary>
    /// Private, so objectValue can change only through this class's own loaders.
    /// </summary>
    private void SetObjectValue01(CardData3 value)
    {
        objectValue = value;
    }

    public string GetTextValue01()
    {
        return textValue;
    }

    /// <summary>
    /// Read-only to callers. The private setter lets Bind and some loaders assign the field
    /// directly, which is equivalent to the numbered setters.
    /// </summary>
    public CardData3 ObjectValue
    {
        get
        {
            return objectValue;
        }
        private set
        {
            objectValue = value;
        }
    }

    /// <summary>
    /// Like LoadDeleteSettlement, this applies the source through UpdateSource. It differs only in
    /// the keys read.
    /// </summary>
    public virtual void LoadPlayerTeam(object source)
    {
        base.UpdateSource(source);
        SettingsReader reader = new SettingsReader(ReadValue<object>("playerTeam"));
        SetTextValue13(reader.ReadValue<string>("DLファイルを削除しました。\nタイトルで必ずデータ修復を行ってください。"));
        SetObjectValue06(new CardData3(reader.ReadValue<object>("{0}://connect")));
    }

    private void SetTextValue01(string value)
    {
        textValue = value;
    }

    private void SetObjectValue02(CardData3 value)
    {
        objectValue = value;
    }

    public virtual void LoadRewardType(object source)
    {
        base.Bind(source);
        SettingsReader reader = new SettingsReader(ReadValue<object>("bg_new"));
        SetTextValue03(reader.ReadValue<string>("rewardType"));
        SetObjectValue12(new CardData3(reader.ReadValue<object>("零")));
    }

    /// <summary>
    /// Starts with the same base call as LoadBackgroundChara. After that step it follows the shared
    /// read order: outer section, then string, then CardData3.
    /// </summary>
    public virtual void LoadTutorialQuest(object source)
    {
        base.HCDOAAOEFCI(source);
        SettingsReader reader = new SettingsReader(ReadValue<object>("userItemDataList"));
        SetTextValue08(reader.ReadValue<string>("tutorial/questList"));
        SetObjectValue05(new CardData3(reader.ReadValue<object>("mst_chara_message_id")));
    }

    public string GetTextValue02()
    {
        return textValue;
    }

    private void SetObjectValue03(CardData3 value)
    {
        objectValue = value;
    }

    private void SetObjectValue04(CardData3 value)
    {
        objectValue = value;
    }

    private void SetTextValue02(string value)
    {
        textValue = value;
    }

    public string GetTextValue03()
    {
        return textValue;
    }

    private void SetTextValue03(string value)
    {
        textValue = value;
    }

    public CardData3 GetObjectValue04()
    {
        return objectValue;
    }

    public CardData3 GetObjectValue05()
    {
        return objectValue;
    }

    public string GetTextValue04()
    {
        return textValue;
    }

    public CardData3 GetObjectValue06()
    {
        return objectValue;
    }

    public string GetTextValue05()
    {
        return textValue;
    }

    public CardData3 GetObjectValue07()
    {
        return objectValue;
    }

    public string GetTextValue06()
    {
        return textValue;
    }

    private void SetTextValue04(string value)
    {
        textValue = value;
    }

    public string GetTextValue07()
    {
        return textValue;
    }

    private void SetTextValue05(string value)
    {
        textValue = value;
    }

    public string GetTextValue08()
    {
        return textValue;
    }

    private void SetTextValue06(string value)
    {
        textValue = value;
    }

    private void SetTextValue07(string value)
    {
        textValue = value;
    }

    public string GetTextValue09()
    {
        return textValue;
    }

    public CardData3 GetObjectValue08()
    {
        return objectValue;
    }

    public string GetTextValue10()
    {
        return textValue;
    }

    private void SetObjectValue05(CardData3 value)
    {
        objectValue = value;
    }

    private void SetTextValue08(string value)
    {
        textValue = value;
    }

    public CardData3 GetObjectValue09()
    {
        return objectValue;
    }

    private void SetTextValue09(string value)
    {
        textValue = value;
    }

    public CardData3 GetObjectValue10()
    {
        return objectValue;
    }

    /// <summary>
    /// The parameterless constructor relies on an accessible parameterless SettingsReader
    /// constructor. Both fields remain null until a loader runs.
    /// </summary>
    public ScreenDataLoader()
    {
    }

    /// <summary>
    /// Goes through base.Bind, so the Bind override's reads are skipped here too. This loader
    /// assigns objectValue through the ObjectValue property instead of a numbered setter.
    /// </summary>
    public virtual void LoadFriendSearchResult(object source)
    {
        base.Bind(source);
        SettingsReader reader = new SettingsReader(ReadValue<object>("RenderRawImage"));
        SetTextValue16(reader.ReadValue<string>("friend_search_result_popup_title"));
        ObjectValue = new CardData3(reader.ReadValue<object>("status_lvl2"));
    }

    private void SetObjectValue06(CardData3 value)
    {
        objectValue = value;
    }

    public string GetTextValue11()
    {
        return textValue;
    }

    private void SetObjectValue07(CardData3 value)
    {
        objectValue = value;
    }

    /// <summary>
    /// Uses ResetSource before reading, as LoadKamonGold and LoadUnitSellPopup also do.
    /// </summary>
    public virtual void LoadUnionSelect(object source)
    {
        base.ResetSource(source);
        SettingsReader reader = new SettingsReader(ReadValue<object>("common_conf"));
        SetTextValue10(reader.ReadValue<string>("select_union_id"));
        SetObjectValue03(new CardData3(reader.ReadValue<object>("＞")));
    }

    public CardData3 GetObjectValue11()
    {
        return objectValue;
    }

    private void SetObjectValue08(CardData3 value)
    {
        objectValue = value;
    }

    private void SetTextValue10(string value)
    {
        textValue = value;
    }

    private void SetObjectValue09(CardData3 value)
    {
        objectValue = value;
    }

    /// <summary>
    /// Begins with ApplySource, the same base step used by LoadSectionSe and LoadSelectedCard.
    /// </summary>
    public virtual void LoadUserExp(object source)
    {
        base.ApplySource(source);
        SettingsReader reader = new SettingsReader(ReadValue<object>("scene_type"));
        SetTextValue06(reader.ReadValue<string>("user_exp"));
        SetObjectValue12(new CardData3(reader.ReadValue<object>(".acf")));
    }

    public CardData3 GetObjectValue12()
    {
        return objectValue;
    }

    public CardData3 GetObjectValue13()
    {
        return objectValue;
    }

    /// <summary>
    /// Exposes the same field that all GetTextValueNN methods return. Only code inside this class
    /// can assign it.
    /// </summary>
    public string TextValue
    {
        get
        {
            return textValue;
        }
        private set
        {
            textValue = value;
        }
    }

    private void SetObjectValue10(CardData3 value)
    {
        objectValue = value;
    }

    private void SetTextValue11(string value)
    {
        textValue = value;
    }

    private void SetObjectValue11(CardData3 value)
    {
        objectValue = value;
    }

    public virtual void LoadSectionSe(object source)
    {
        base.ApplySource(source);
        SettingsReader reader = new SettingsReader(ReadValue<object>("\\n"));
        SetTextValue17(reader.ReadValue<string>(" "));
        SetObjectValue13(new CardData3(reader.ReadValue<object>("option_gameoption_section_se")));
    }

    public CardData3 GetObjectValue14()
    {
        return objectValue;
    }

    public CardData3 GetObjectValue15()
    {
        return objectValue;
    }

    private void SetTextValue12(string value)
    {
        textValue = value;
    }

    /// <summary>
    /// The only loader that passes its source through ReplaceSource. The read order after that step
    /// is unchanged.
    /// </summary>
    public virtual void LoadSnsRewardType(object source)
    {
        base.ReplaceSource(source);
        SettingsReader reader = new SettingsReader(ReadValue<object>("sns_reward_type"));
        SetTextValue17(reader.ReadValue<string>("mst_chara_id"));
        SetObjectValue04(new CardData3(reader.ReadValue<object>("open_menu")));
    }

    /// <summary>
    /// As with every loader, the string read goes to textValue and the object read becomes a new
    /// CardData3 in objectValue.
    /// </summary>
    public virtual void LoadKamonGold(object source)
    {
        base.ResetSource(source);
        SettingsReader reader = new SettingsReader(ReadValue<object>("gold"));
        SetTextValue06(reader.ReadValue<string>("000000000"));
        SetObjectValue11(new CardData3(reader.ReadValue<object>("kamon_{0}")));
    }

    public string GetTextValue12()
    {
        return textValue;
    }

    private void SetObjectValue12(CardData3 value)
    {
        objectValue = value;
    }

    private void SetTextValue13(string value)
    {
        textValue = value;
    }

    /// <summary>
    /// SetObjectValue01 and ObjectValue's setter are interchangeable here, since both only assign
    /// objectValue.
    /// </summary>
    public virtual void LoadUnitSellPopup(object source)
    {
        base.ResetSource(source);
        SettingsReader reader = new SettingsReader(ReadValue<object>("mstCardId"));
        SetTextValue14(reader.ReadValue<string>("raid_spr"));
        SetObjectValue01(new CardData3(reader.ReadValue<object>("unitedit_sell_popup_title")));
    }

    private void SetObjectValue13(CardData3 value)
    {
        objectValue = value;
    }

    private void SetTextValue14(string value)
    {
        textValue = value;
    }

    public string GetTextValue13()
    {
        return textValue;
    }

    public string GetTextValue14()
    {
        return textValue;
    }

    public CardData3 GetObjectValue17()
    {
        return objectValue;
    }

    /// <summary>
    /// Shares the UpdateSource step with LoadDeleteSettlement, LoadHelpCard, LoadBillingPopup and
    /// LoadPlayerTeam.
    /// </summary>
    public virtual void LoadAtkTypeFilter(object source)
    {
        base.UpdateSource(source);
        SettingsReader reader = new SettingsReader(ReadValue<object>("atk_type"));
        SetTextValue10(reader.ReadValue<string>("_TintColor"));
        SetObjectValue01(new CardData3(reader.ReadValue<object>("common_filter")));
    }

    private void SetTextValue15(string value)
    {
        textValue = value;
    }

    public CardData3 GetObjectValue16()
    {
        return objectValue;
    }

    /// <summary>
    /// Overrides the base binding so that any caller binding through a SettingsReader reference
    /// also fills textValue and objectValue.
    /// </summary>
    public override void Bind(object source)
    {
        // The base binding must run first. The reads that follow depend on the source it has just
        // received.
        base.Bind(source);
        SettingsReader reader = new SettingsReader(ReadValue<object>("evolutionDetail"));
        // Assigned through the properties instead of the numbered setters. The effect on the
        // fields is the same.
        TextValue = reader.ReadValue<string>("evolution_script");
        ObjectValue = new CardData3(reader.ReadValue<object>("userCardData"));
    }

    /// <summary>
    /// Uses the same three steps as the other loaders: apply the source, open the section, then
    /// read a string and a CardData3.
    /// </summary>
    public virtual void LoadSelectedCard(object source)
    {
        base.ApplySource(source);
        SettingsReader reader = new SettingsReader(ReadValue<object>("\t["));
        SetTextValue08(reader.ReadValue<string>("simpleUserData"));
        SetObjectValue08(new CardData3(reader.ReadValue<object>("selected_card")));
    }

    private void SetTextValue16(string value)
    {
        textValue = value;
    }

    public CardData3 GetObjectValue18()
    {
        return objectValue;
    }

    private void SetTextValue17(string value)
    {
        textValue = value;
    }

    private void SetObjectValue14(CardData3 value)
    {
        objectValue = value;
    }

    public string GetTextValue16()
    {
        return textValue;
    }

    public string GetTextValue17()
    {
        return textValue;
    }

    public CardData3 GetObjectValue19()
    {
        return objectValue;
    }

    public string GetTextValue18()
    {
        return textValue;
    }

    public CardData3 GetObjectValue20()
    {
        return objectValue;
    }

    /// <summary>
    /// Fills both fields from a nested section, like every other loader. The base step it starts
    /// with is the same one LoadTutorialQuest uses.
    /// </summary>
    public virtual void LoadBackgroundChara(object source)
    {
        base.HCDOAAOEFCI(source);
        SettingsReader reader = new SettingsReader(ReadValue<object>("https://game.example"));
        SetTextValue12(reader.ReadValue<string>("bgName"));
        SetObjectValue06(new CardData3(reader.ReadValue<object>("chara_form")));
    }

    private void SetTextValue18(string value)
    {
        textValue = value;
    }

    public string GetTextValue15()
    {
        return textValue;
    }

    private void SetObjectValue15(CardData3 value)
    {
        objectValue = value;
    }

    /// <summary>
    /// Like every other object getter, this returns whichever CardData3 the most recent loader or
    /// Bind stored. It is null if none has run since the parameterless constructor.
    /// </summary>
    public CardData3 GetObjectValue21()
    {
        return objectValue;
    }
}
