/*
 * Turns one record from a sequential reader into a Prime31.GooglePurchase stored in Purchase,
 * after first storing a leading unsigned 64-bit value in PurchaseFlow.pendingSettlementId. Each of
 * the twenty-two BuildPurchase methods reads the same layout in the same order: the UInt64, five
 * strings, an Int64, an Int32, then three strings. The caller must position the reader at the
 * start of a record and call one method per record. The methods differ only in the dictionary keys
 * the ten values go under, and both integers pass through ToString, so every dictionary value is a
 * string. Each call overwrites PurchaseFlow.pendingSettlementId and Purchase, so after several
 * calls only the last record's values remain.
 */
using System.Collections.Generic;
using UnityEngine;

public static partial class PurchaseFlow
{
    private sealed partial class PurchaseCapture
    {
    /// <summary>
    /// userID is assigned three times, and the indexer replaces an existing entry, so the
    /// dictionary ends with eight entries. userID keeps the ninth of the ten values, the
    /// next-to-last string read.
    /// </summary>
    internal void BuildPurchase01(FileHelper.IDataReader reader){PurchaseFlow.pendingSettlementId=reader.ReadUInt64();  var fields=new Dictionary<string,object>();fields["wait"]=reader.ReadString();fields["0"]=reader.ReadString();fields["coop_title"]=reader.ReadString();fields["settlementID"]=reader.ReadString();fields["userID"]=reader.ReadString();fields["shop : "]=reader.ReadInt64().ToString();fields["00"]=reader.ReadInt32().ToString();fields["userID"]=reader.ReadString();fields["userID"]=reader.ReadString();fields["selected_card_param"]=reader.ReadString();Purchase=new Prime31.GooglePurchase(fields);}
    /// <summary>
    /// All ten keys are distinct, so ten entries result. option_gameoption_section_se gets the
    /// Int64 and rewardDataList the Int32, each as decimal text; for example, an Int32 of 7 is
    /// stored as "7".
    /// </summary>
    internal void BuildPurchase02(FileHelper.IDataReader reader){PurchaseFlow.pendingSettlementId=reader.ReadUInt64();  var fields=new Dictionary<string,object>();fields["。"]=reader.ReadString();fields["menu_prebox_name"]=reader.ReadString();fields["eventstory_title"]=reader.ReadString();fields["unit/unitList"]=reader.ReadString();fields["userID"]=reader.ReadString();fields["option_gameoption_section_se"]=reader.ReadInt64().ToString();fields["rewardDataList"]=reader.ReadInt32().ToString();fields["deviceVersion"]=reader.ReadString();fields["deckID"]=reader.ReadString();fields["Cache/"]=reader.ReadString();Purchase=new Prime31.GooglePurchase(fields);}
    /// <summary>
    /// The order of the reads decides which value lands under which key, so reordering them changes
    /// the mapping even if the keys stay the same. Here raid_spr gets the Int64 and Read gets the
    /// Int32.
    /// </summary>
    internal void BuildPurchase03(FileHelper.IDataReader reader){PurchaseFlow.pendingSettlementId=reader.ReadUInt64();  var fields=new Dictionary<string,object>();fields["dlType"]=reader.ReadString();fields["no parent object"]=reader.ReadString();fields["deckName"]=reader.ReadString();fields["common_week_thursday"]=reader.ReadString();fields["Reset Log"]=reader.ReadString();fields["raid_spr"]=reader.ReadInt64().ToString();fields["Read"]=reader.ReadInt32().ToString();fields["wevbiew_close"]=reader.ReadString();fields["type"]=reader.ReadString();fields["storage"]=reader.ReadString();Purchase=new Prime31.GooglePurchase(fields);}
    /// <summary>
    /// cdf_icon_star_{0} receives the Int64 and billing_error_message the Int32. The braces are
    /// literal key characters, since the key is never used as a format string.
    /// </summary>
    internal void BuildPurchase04(FileHelper.IDataReader reader){PurchaseFlow.pendingSettlementId=reader.ReadUInt64();  var fields=new Dictionary<string,object>();fields["mission_no"]=reader.ReadString();fields["OnClose"]=reader.ReadString();fields["rewardDataList"]=reader.ReadString();fields["download_list.save"]=reader.ReadString();fields["beforeLevel"]=reader.ReadString();fields["cdf_icon_star_{0}"]=reader.ReadInt64().ToString();fields["billing_error_message"]=reader.ReadInt32().ToString();fields["MainMenu_iPhone5"]=reader.ReadString();fields["packageName"]=reader.ReadString();fields["lotsID"]=reader.ReadString();Purchase=new Prime31.GooglePurchase(fields);}
    /// <summary>
    /// Ten distinct keys. userID appears once and holds the eighth value read. bg_new and
    /// union_leader_chara carry the two converted integers.
    /// </summary>
    internal void BuildPurchase05(FileHelper.IDataReader reader){PurchaseFlow.pendingSettlementId=reader.ReadUInt64();  var fields=new Dictionary<string,object>();fields["＞"]=reader.ReadString();fields["mst_area_mission"]=reader.ReadString();fields["status_before_evolution"]=reader.ReadString();fields["end_datetime"]=reader.ReadString();fields["Server"]=reader.ReadString();fields["bg_new"]=reader.ReadInt64().ToString();fields["union_leader_chara"]=reader.ReadInt32().ToString();fields["userID"]=reader.ReadString();fields["targetUserId"]=reader.ReadString();fields["pvpBattleData"]=reader.ReadString();Purchase=new Prime31.GooglePurchase(fields);}
    /// <summary>
    /// ElnotecBV_{0} takes the Int64 and common_ask_use_really the Int32. The key "]" is an
    /// ordinary one-character key, and all ten entries survive.
    /// </summary>
    internal void BuildPurchase06(FileHelper.IDataReader reader){PurchaseFlow.pendingSettlementId=reader.ReadUInt64();  var fields=new Dictionary<string,object>();fields["eventstory_error_title"]=reader.ReadString();fields["open_menu"]=reader.ReadString();fields["mstCardID5"]=reader.ReadString();fields["sale_item_count"]=reader.ReadString();fields["GachaMenu"]=reader.ReadString();fields["ElnotecBV_{0}"]=reader.ReadInt64().ToString();fields["common_ask_use_really"]=reader.ReadInt32().ToString();fields["questListType"]=reader.ReadString();fields["quest/"]=reader.ReadString();fields["]"]=reader.ReadString();Purchase=new Prime31.GooglePurchase(fields);}
    /// <summary>
    /// skinship_status_change_btn holds the Int64 text and storage the Int32 text. The UInt64 read
    /// first goes only to PurchaseFlow.pendingSettlementId and never into the dictionary.
    /// </summary>
    internal void BuildPurchase07(FileHelper.IDataReader reader){PurchaseFlow.pendingSettlementId=reader.ReadUInt64();  var fields=new Dictionary<string,object>();fields["item_type"]=reader.ReadString();fields["pvp_icon_victory"]=reader.ReadString();fields["Default"]=reader.ReadString();fields["refuseCounts"]=reader.ReadString();fields["start"]=reader.ReadString();fields["skinship_status_change_btn"]=reader.ReadInt64().ToString();fields["storage"]=reader.ReadInt32().ToString();fields["open_key_count"]=reader.ReadString();fields["mstInfoID"]=reader.ReadString();fields["com_btn_tab_off_{0}"]=reader.ReadString();Purchase=new Prime31.GooglePurchase(fields);}
    /// <summary>
    /// mst_card_id receives the Int64 and getTime the Int32. The eight string values are stored as
    /// read with no checks, so an empty string read becomes an empty entry.
    /// </summary>
    internal void BuildPurchase08(FileHelper.IDataReader reader){PurchaseFlow.pendingSettlementId=reader.ReadUInt64();  var fields=new Dictionary<string,object>();fields["common_filter"]=reader.ReadString();fields["load_scene"]=reader.ReadString();fields["com.unity3d.player.UnityPlayer"]=reader.ReadString();fields["getCanonicalPath"]=reader.ReadString();fields["achieveType"]=reader.ReadString();fields["mst_card_id"]=reader.ReadInt64().ToString();fields["getTime"]=reader.ReadInt32().ToString();fields["common_army_name_3"]=reader.ReadString();fields["img_font_{0:D2}"]=reader.ReadString();fields["battle_raidlose_message"]=reader.ReadString();Purchase=new Prime31.GooglePurchase(fields);}
    /// <summary>
    /// open_menu and ({0}/{1}) get the integers. "#,0" appears only once here, so all ten entries
    /// survive.
    /// </summary>
    internal void BuildPurchase09(FileHelper.IDataReader reader){PurchaseFlow.pendingSettlementId=reader.ReadUInt64();  var fields=new Dictionary<string,object>();fields["back_cardStatusFlg"]=reader.ReadString();fields["gray"]=reader.ReadString();fields["userItemDataList"]=reader.ReadString();fields["common_item_count_pt"]=reader.ReadString();fields["#,0"]=reader.ReadString();fields["open_menu"]=reader.ReadInt64().ToString();fields["({0}/{1})"]=reader.ReadInt32().ToString();fields["subheadName"]=reader.ReadString();fields["common_symbol_slash"]=reader.ReadString();fields["albumFlag"]=reader.ReadString();Purchase=new Prime31.GooglePurchase(fields);}
    /// <summary>
    /// Total Unused Res-Mem: and adv_option_skip take the Int64 and Int32. Keys match exactly, so
    /// "00" here and "0" in other methods are different keys.
    /// </summary>
    internal void BuildPurchase10(FileHelper.IDataReader reader){PurchaseFlow.pendingSettlementId=reader.ReadUInt64();  var fields=new Dictionary<string,object>();fields["00"]=reader.ReadString();fields["end_time"]=reader.ReadString();fields["gold"]=reader.ReadString();fields["st_a_00001"]=reader.ReadString();fields["V{0}_VA_{1}"]=reader.ReadString();fields["Total Unused Res-Mem:"]=reader.ReadInt64().ToString();fields["adv_option_skip"]=reader.ReadInt32().ToString();fields["N"]=reader.ReadString();fields["_MainTex"]=reader.ReadString();fields["skill_info"]=reader.ReadString();Purchase=new Prime31.GooglePurchase(fields);}
    /// <summary>
    /// common_filter and userID each appear once, giving ten entries. The Int64 goes under
    /// unionSelectIndex and the Int32 under jp.clinks.lib.notification.NotificationData; the dots
    /// are ordinary key characters.
    /// </summary>
    internal void BuildPurchase11(FileHelper.IDataReader reader){PurchaseFlow.pendingSettlementId=reader.ReadUInt64();  var fields=new Dictionary<string,object>();fields["correlationTitle"]=reader.ReadString();fields["profile_window_title"]=reader.ReadString();fields["WhiteoutStCb"]=reader.ReadString();fields["common_filter"]=reader.ReadString();fields["userID"]=reader.ReadString();fields["unionSelectIndex"]=reader.ReadInt64().ToString();fields["jp.clinks.lib.notification.NotificationData"]=reader.ReadInt32().ToString();fields["shop_age_confirm_billing_over_popup1_content"]=reader.ReadString();fields["menu_prebox_list_title"]=reader.ReadString();fields["common_help_select"]=reader.ReadString();Purchase=new Prime31.GooglePurchase(fields);}
    /// <summary>
    /// name is set from the eighth value and then from the tenth, so the dictionary has nine
    /// entries and name keeps the last string read. Story and menu_prebox_name hold the integers.
    /// </summary>
    internal void BuildPurchase12(FileHelper.IDataReader reader){PurchaseFlow.pendingSettlementId=reader.ReadUInt64();  var fields=new Dictionary<string,object>();fields["mstEventRaidID"]=reader.ReadString();fields["battle_effect/ef_battle_cardskill_"]=reader.ReadString();fields["0%"]=reader.ReadString();fields["slideD"]=reader.ReadString();fields["com_frame_icon_{0}"]=reader.ReadString();fields["Story"]=reader.ReadInt64().ToString();fields["menu_prebox_name"]=reader.ReadInt32().ToString();fields["name"]=reader.ReadString();fields["download/"]=reader.ReadString();fields["name"]=reader.ReadString();Purchase=new Prime31.GooglePurchase(fields);}
    /// <summary>
    /// menu_prebox_list_subtitle carries the Int64 text and "[" the Int32 text. All ten keys are
    /// distinct.
    /// </summary>
    internal void BuildPurchase13(FileHelper.IDataReader reader){PurchaseFlow.pendingSettlementId=reader.ReadUInt64();  var fields=new Dictionary<string,object>();fields["type"]=reader.ReadString();fields["getPersonalBonusIDs"]=reader.ReadString();fields["event_type"]=reader.ReadString();fields["tips_desc"]=reader.ReadString();fields["maxLevel"]=reader.ReadString();fields["menu_prebox_list_subtitle"]=reader.ReadInt64().ToString();fields["["]=reader.ReadInt32().ToString();fields["PresentBox"]=reader.ReadString();fields["coop_item_receive_notachieve"]=reader.ReadString();fields["sumPoint"]=reader.ReadString();Purchase=new Prime31.GooglePurchase(fields);}
    /// <summary>
    /// The keys are Google Play purchase field names. purchaseTime gets the Int64 and purchaseState
    /// the Int32; for example, a state of 0 is stored as "0". The last three strings become
    /// purchaseToken, signature and originalJson, in that order.
    /// </summary>
    internal void BuildPurchase14(FileHelper.IDataReader reader){PurchaseFlow.pendingSettlementId=reader.ReadUInt64();  var fields=new Dictionary<string,object>();fields["packageName"]=reader.ReadString();fields["orderId"]=reader.ReadString();fields["productId"]=reader.ReadString();fields["developerPayload"]=reader.ReadString();fields["type"]=reader.ReadString();fields["purchaseTime"]=reader.ReadInt64().ToString();fields["purchaseState"]=reader.ReadInt32().ToString();fields["purchaseToken"]=reader.ReadString();fields["signature"]=reader.ReadString();fields["originalJson"]=reader.ReadString();Purchase=new Prime31.GooglePurchase(fields);}
    /// <summary>
    /// The long multi-line first key behaves like any other key. slideU and correlationList get the
    /// integers, and ten distinct entries result.
    /// </summary>
    internal void BuildPurchase15(FileHelper.IDataReader reader){PurchaseFlow.pendingSettlementId=reader.ReadUInt64();  var fields=new Dictionary<string,object>();fields["ダウンロードを開始します。\n\n通信環境によっては完了まで時間がかかります。\nWi-Fi環境での実行を推奨します。"]=reader.ReadString();fields["#ae78ffff"]=reader.ReadString();fields["id"]=reader.ReadString();fields["banner_type"]=reader.ReadString();fields["PopupCorrelationRead"]=reader.ReadString();fields["slideU"]=reader.ReadInt64().ToString();fields["correlationList"]=reader.ReadInt32().ToString();fields["Failed to ID"]=reader.ReadString();fields["story_name"]=reader.ReadString();fields["nws_icon_event"]=reader.ReadString();Purchase=new Prime31.GooglePurchase(fields);}
    /// <summary>
    /// "\n", "0" and "4" are distinct short keys. option_sns_getting holds the Int64, and "0" holds
    /// the Int32 text rather than a read string.
    /// </summary>
    internal void BuildPurchase16(FileHelper.IDataReader reader){PurchaseFlow.pendingSettlementId=reader.ReadUInt64();  var fields=new Dictionary<string,object>();fields["hp"]=reader.ReadString();fields["」"]=reader.ReadString();fields["yellow"]=reader.ReadString();fields["\n"]=reader.ReadString();fields["stand/st_"]=reader.ReadString();fields["option_sns_getting"]=reader.ReadInt64().ToString();fields["0"]=reader.ReadInt32().ToString();fields["4"]=reader.ReadString();fields["friend_follower_release_success"]=reader.ReadString();fields["wait"]=reader.ReadString();Purchase=new Prime31.GooglePurchase(fields);}
    /// <summary>
    /// "null" is a four-letter string key, not a null reference, so the indexer accepts it.
    /// main_color and menu_prebox_list_empty take the integers.
    /// </summary>
    internal void BuildPurchase17(FileHelper.IDataReader reader){PurchaseFlow.pendingSettlementId=reader.ReadUInt64();  var fields=new Dictionary<string,object>();fields["_"]=reader.ReadString();fields["null"]=reader.ReadString();fields["cardNo"]=reader.ReadString();fields["common_stamina_recovery_title"]=reader.ReadString();fields["cardstand"]=reader.ReadString();fields["main_color"]=reader.ReadInt64().ToString();fields["menu_prebox_list_empty"]=reader.ReadInt32().ToString();fields["m m"]=reader.ReadString();fields[".png"]=reader.ReadString();fields["MenuPvPBattleConfirm"]=reader.ReadString();Purchase=new Prime31.GooglePurchase(fields);}
    /// <summary>
    /// "#,0" is written from the eighth and then the ninth value, so the ninth wins and nine
    /// entries remain. The sixth key takes the Int64 and enemyUserID the Int32.
    /// </summary>
    internal void BuildPurchase18(FileHelper.IDataReader reader){PurchaseFlow.pendingSettlementId=reader.ReadUInt64();  var fields=new Dictionary<string,object>();fields["null"]=reader.ReadString();fields["YOUR_SECRET_KEY"]=reader.ReadString();fields["mstInfoID"]=reader.ReadString();fields["totalPower"]=reader.ReadString();fields[" Object"]=reader.ReadString();fields["処理できないレシート情報です。"]=reader.ReadInt64().ToString();fields["enemyUserID"]=reader.ReadInt32().ToString();fields["#,0"]=reader.ReadString();fields["#,0"]=reader.ReadString();fields["/"]=reader.ReadString();Purchase=new Prime31.GooglePurchase(fields);}
    /// <summary>
    /// personal_value_list receives the Int64 and appIdToken the Int32. "000000" is just a string
    /// key holding the eighth value, with no numeric parsing.
    /// </summary>
    internal void BuildPurchase19(FileHelper.IDataReader reader){PurchaseFlow.pendingSettlementId=reader.ReadUInt64();  var fields=new Dictionary<string,object>();fields["menu_com_title_pvpselect"]=reader.ReadString();fields["#,0"]=reader.ReadString();fields["coopBattleData"]=reader.ReadString();fields["PopupBattleRetireConf"]=reader.ReadString();fields["deckName"]=reader.ReadString();fields["personal_value_list"]=reader.ReadInt64().ToString();fields["appIdToken"]=reader.ReadInt32().ToString();fields["000000"]=reader.ReadString();fields["cardParam"]=reader.ReadString();fields["Custom/ToonCharacter"]=reader.ReadString();Purchase=new Prime31.GooglePurchase(fields);}
    /// <summary>
    /// card_rare and getWindow hold the integer text. Like every method here, this one replaces
    /// PurchaseFlow.pendingSettlementId, so the value from an earlier call is lost.
    /// </summary>
    internal void BuildPurchase20(FileHelper.IDataReader reader){PurchaseFlow.pendingSettlementId=reader.ReadUInt64();  var fields=new Dictionary<string,object>();fields["enemy_skill_position"]=reader.ReadString();fields["quest/"]=reader.ReadString();fields["option_menu_button_profile"]=reader.ReadString();fields["presentType"]=reader.ReadString();fields["battleState"]=reader.ReadString();fields["card_rare"]=reader.ReadInt64().ToString();fields["getWindow"]=reader.ReadInt32().ToString();fields["battle_effect/"]=reader.ReadString();fields["一"]=reader.ReadString();fields["com_btn_tab_{0}"]=reader.ReadString();Purchase=new Prime31.GooglePurchase(fields);}
    /// <summary>
    /// script holds the Int64 and dllist the Int32, while the first key "0" receives a read string.
    /// Each call builds a new dictionary, so keys used in other methods do not carry over.
    /// </summary>
    internal void BuildPurchase21(FileHelper.IDataReader reader){PurchaseFlow.pendingSettlementId=reader.ReadUInt64();  var fields=new Dictionary<string,object>();fields["0"]=reader.ReadString();fields["album/detail"]=reader.ReadString();fields["masterVersion"]=reader.ReadString();fields["enemyUserName"]=reader.ReadString();fields["beforeLevel"]=reader.ReadString();fields["script"]=reader.ReadInt64().ToString();fields["dllist"]=reader.ReadInt32().ToString();fields["chara_name/chara_name_0101"]=reader.ReadString();fields["skinship_personal_map_change_btn"]=reader.ReadString();fields["mst_union_id"]=reader.ReadString();Purchase=new Prime31.GooglePurchase(fields);}
    /// <summary>
    /// chara_birthday is set from the third value and again from the ninth, so it keeps the ninth
    /// and nine entries result. "missing " (with its trailing space) and chara_form carry the
    /// integers.
    /// </summary>
    internal void BuildPurchase22(FileHelper.IDataReader reader){PurchaseFlow.pendingSettlementId=reader.ReadUInt64();  var fields=new Dictionary<string,object>();fields["deckID"]=reader.ReadString();fields["charaList"]=reader.ReadString();fields["chara_birthday"]=reader.ReadString();fields["ElnotecToitu.awb"]=reader.ReadString();fields["mainstory_unlock_title"]=reader.ReadString();fields["missing "]=reader.ReadInt64().ToString();fields["chara_form"]=reader.ReadInt32().ToString();fields["masterVersion"]=reader.ReadString();fields["chara_birthday"]=reader.ReadString();fields["user_level"]=reader.ReadString();Purchase=new Prime31.GooglePurchase(fields);}
    }
}
