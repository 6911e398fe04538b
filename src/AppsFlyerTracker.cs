/*
 * Forwards game analytics to the AppsFlyer SDK through static wrappers that hold no mutable state.
 * The ConfigureTracking methods pass the current session's string form as the customer user ID,
 * then a dev key, a currency code and an app ID, in that fixed order. The TrackEvent methods send
 * an event named after an AppsFlyerEventType member, together with a plain string value. The
 * TrackRichEvent methods instead wrap the value in a dictionary whose single key is picked from
 * four shared key constants according to the event type. Nothing in the class ties configuration
 * to tracking, so the caller decides whether a configure method runs first.
 */
using System.Collections.Generic;

/// <summary>
/// The numbered variants are not interchangeable. Every TrackEvent method has the same body, but
/// the TrackRichEvent methods fall into groups with different event-to-key tables. Swapping one
/// variant for another can therefore change the key a value is filed under, or drop the value
/// entirely.
/// </summary>
public class AppsFlyerTracker
{
	/// <summary>
	/// Every ConfigureTracking method runs the same four setters in the same order and differs only
	/// in the three string literals passed after the user ID, so choosing a variant amounts to
	/// choosing a literal set.
	/// </summary>
	public static void ConfigureTracking01()
	{
		// The user ID is evaluated first. If CurrentSession is null, ToString throws here and none
		// of the three setters below run, so this call sets no key, currency or app ID.
		AppsFlyer.setCustomerUserID(UserSession.CurrentSession.ToString());
		AppsFlyer.setAppsFlyerKey("common_stamina_recovery_ask");
		AppsFlyer.setCurrencyCode("cardstory_title");
		AppsFlyer.setAppID("*");
	}

	/// <summary>
	/// Same sequence as ConfigureTracking01 with a different literal set. The user ID is read from
	/// the current session at call time, so calling this again after the session changes passes the
	/// new string.
	/// </summary>
	public static void ConfigureTracking02()
	{
		AppsFlyer.setCustomerUserID(UserSession.CurrentSession.ToString());
		AppsFlyer.setAppsFlyerKey("first_rewards");
		AppsFlyer.setCurrencyCode("requestHash");
		AppsFlyer.setAppID("userID");
	}

	public static void ConfigureTracking03()
	{
		AppsFlyer.setCustomerUserID(UserSession.CurrentSession.ToString());
		AppsFlyer.setAppsFlyerKey("common_union_");
		AppsFlyer.setCurrencyCode("MenuPvPBattleSelect");
		AppsFlyer.setAppID("openType");
	}

	/// <summary>
	/// Maps af_level_achieved to af_content_id rather than af_level, af_accountmake to af_stage and
	/// af_charactormake to af_stone; TrackRichEvent07 uses the same table. Any other event, for
	/// example af_tutorial, is sent with an empty dictionary.
	/// </summary>
	public static void TrackRichEvent01(AppsFlyerEventType eventType, string value)
	{
		// A fresh dictionary is made on each call, and the switch adds at most one entry before
		// breaking. Add can therefore never hit a duplicate key, and nothing carries over between
		// calls.
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		switch (eventType)
		{
		case AppsFlyerEventType.af_level_achieved:
			// Add needs a non-null key, which the static key fields supply; the value may be any
			// string, including null or empty.
			dictionary.Add(ContentIdKey, value);
			break;
		case AppsFlyerEventType.af_accountmake:
			dictionary.Add(StageKey, value);
			break;
		case AppsFlyerEventType.af_charactormake:
			dictionary.Add(StoneKey, value);
			break;
		}
		// The event name is the enum member's name, so af_accountmake with value "3" is sent as
		// event "af_accountmake" with {"af_stage": "3"}.
		AppsFlyer.trackRichEvent(eventType.ToString(), dictionary);
	}

	/// <summary>
	/// Only two events carry a value here: af_level_achieved under af_level and af_test_richevent
	/// under af_content_id. TrackRichEvent05 and TrackRichEvent15 use the same table.
	/// </summary>
	public static void TrackRichEvent02(AppsFlyerEventType eventType, string value)
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		switch (eventType)
		{
		case AppsFlyerEventType.af_level_achieved:
			dictionary.Add(LevelKey, value);
			break;
		case AppsFlyerEventType.af_test_richevent:
			dictionary.Add(ContentIdKey, value);
			break;
		}
		AppsFlyer.trackRichEvent(eventType.ToString(), dictionary);
	}

	/// <summary>
	/// Four-entry table shared with TrackRichEvent06 and TrackRichEvent16: af_level_achieved to
	/// af_level, af_tutorial to af_content_id, af_stage_archieved to af_stage and af_stone_use to
	/// af_stone. Traced: af_tutorial_end matches no case and is sent with no parameters.
	/// </summary>
	public static void TrackRichEvent03(AppsFlyerEventType eventType, string value)
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		switch (eventType)
		{
		case AppsFlyerEventType.af_level_achieved:
			dictionary.Add(LevelKey, value);
			break;
		case AppsFlyerEventType.af_tutorial:
			dictionary.Add(ContentIdKey, value);
			break;
		case AppsFlyerEventType.af_stage_archieved:
			dictionary.Add(StageKey, value);
			break;
		case AppsFlyerEventType.af_stone_use:
			dictionary.Add(StoneKey, value);
			break;
		}
		AppsFlyer.trackRichEvent(eventType.ToString(), dictionary);
	}

	/// <summary>
	/// Shared with TrackRichEvent12. Here af_stone_use files its value under af_stage, not
	/// af_stone, and af_test_richevent uses af_stone, so a stone-use value of "50" arrives as
	/// {"af_stage": "50"}.
	/// </summary>
	public static void TrackRichEvent04(AppsFlyerEventType eventType, string value)
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		switch (eventType)
		{
		case AppsFlyerEventType.af_level_achieved:
			dictionary.Add(LevelKey, value);
			break;
		case AppsFlyerEventType.af_tutorial_end:
			dictionary.Add(ContentIdKey, value);
			break;
		case AppsFlyerEventType.af_stone_use:
			dictionary.Add(StageKey, value);
			break;
		case AppsFlyerEventType.af_test_richevent:
			dictionary.Add(StoneKey, value);
			break;
		}
		AppsFlyer.trackRichEvent(eventType.ToString(), dictionary);
	}

	public static void ConfigureTracking04()
	{
		AppsFlyer.setCustomerUserID(UserSession.CurrentSession.ToString());
		AppsFlyer.setAppsFlyerKey("chara_thum/chara_thum_");
		AppsFlyer.setCurrencyCode("skinship/process");
		AppsFlyer.setAppID("cardLevel");
	}

	/// <summary>
	/// Same two-entry table as TrackRichEvent02. Calls with af_tutorial, af_stone_use or any other
	/// unmatched member produce an empty dictionary rather than an error.
	/// </summary>
	public static void TrackRichEvent05(AppsFlyerEventType eventType, string value)
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		switch (eventType)
		{
		case AppsFlyerEventType.af_level_achieved:
			dictionary.Add(LevelKey, value);
			break;
		case AppsFlyerEventType.af_test_richevent:
			dictionary.Add(ContentIdKey, value);
			break;
		}
		AppsFlyer.trackRichEvent(eventType.ToString(), dictionary);
	}

	/// <summary>
	/// Same table as TrackRichEvent03; af_stone_use with "10" yields {"af_stone": "10"}.
	/// </summary>
	public static void TrackRichEvent06(AppsFlyerEventType eventType, string value)
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		switch (eventType)
		{
		case AppsFlyerEventType.af_level_achieved:
			dictionary.Add(LevelKey, value);
			break;
		case AppsFlyerEventType.af_tutorial:
			dictionary.Add(ContentIdKey, value);
			break;
		case AppsFlyerEventType.af_stage_archieved:
			dictionary.Add(StageKey, value);
			break;
		case AppsFlyerEventType.af_stone_use:
			dictionary.Add(StoneKey, value);
			break;
		}
		AppsFlyer.trackRichEvent(eventType.ToString(), dictionary);
	}

	public static void ConfigureTracking05()
	{
		AppsFlyer.setCustomerUserID(UserSession.CurrentSession.ToString());
		AppsFlyer.setAppsFlyerKey("stoneCount");
		AppsFlyer.setCurrencyCode("&");
		AppsFlyer.setAppID("注意");
	}

	/// <summary>
	/// Same table as TrackRichEvent01, so af_level_achieved lands under af_content_id here, unlike
	/// in the groups that use af_level.
	/// </summary>
	public static void TrackRichEvent07(AppsFlyerEventType eventType, string value)
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		switch (eventType)
		{
		case AppsFlyerEventType.af_level_achieved:
			dictionary.Add(ContentIdKey, value);
			break;
		case AppsFlyerEventType.af_accountmake:
			dictionary.Add(StageKey, value);
			break;
		case AppsFlyerEventType.af_charactormake:
			dictionary.Add(StoneKey, value);
			break;
		}
		AppsFlyer.trackRichEvent(eventType.ToString(), dictionary);
	}

	public static void ConfigureTracking06()
	{
		AppsFlyer.setCustomerUserID(UserSession.CurrentSession.ToString());
		AppsFlyer.setAppsFlyerKey("cardStatus");
		AppsFlyer.setCurrencyCode("skillEff");
		AppsFlyer.setAppID("story_name");
	}

	/// <summary>
	/// Sends the enum member's name directly, so af_tutorial_end becomes "af_tutorial_end". An
	/// out-of-range value cast to the enum, such as 42, would be sent as "42", because
	/// Enum.ToString falls back to the number. When the second argument is omitted, an empty string
	/// is passed as the value.
	/// </summary>
	public static void TrackEvent01(AppsFlyerEventType eventType, string eventValue = "")
	{
		AppsFlyer.trackEvent(eventType.ToString(), eventValue);
	}

	/// <summary>
	/// These static readonly keys are shared by every TrackRichEvent method. The type's static
	/// field initializers set them before first use, so placing them below the methods does not
	/// matter. Changing one renames that parameter for every group that uses it.
	/// </summary>
	private static readonly string LevelKey = "af_level";

	/// <summary>
	/// Holds af_level_achieved values only in TrackRichEvent01 and TrackRichEvent07. In every other
	/// group it receives whichever event that table lists second.
	/// </summary>
	private static readonly string ContentIdKey = "af_content_id";

	/// <summary>
	/// The event that fills af_stage depends on the group: af_accountmake, af_tutorial,
	/// af_stage_archieved, af_stone_use, af_tutorial_end or af_test_richevent.
	/// </summary>
	private static readonly string StageKey = "af_stage";

	/// <summary>
	/// The groups of TrackRichEvent02, 05 and 15 and of TrackRichEvent13 and 17 never use this key,
	/// so no event sent through them carries af_stone.
	/// </summary>
	private static readonly string StoneKey = "af_stone";

	public static void ConfigureTracking07()
	{
		AppsFlyer.setCustomerUserID(UserSession.CurrentSession.ToString());
		AppsFlyer.setAppsFlyerKey("se_");
		AppsFlyer.setCurrencyCode("id");
		AppsFlyer.setAppID("chara_form");
	}

	public static void ConfigureTracking08()
	{
		AppsFlyer.setCustomerUserID(UserSession.CurrentSession.ToString());
		AppsFlyer.setAppsFlyerKey("gachaListParam");
		AppsFlyer.setCurrencyCode("helpUserID");
		AppsFlyer.setAppID("PopupTransferPerfumeSlider");
	}

	/// <summary>
	/// Table shared with TrackRichEvent09 and TrackRichEvent11: af_accountmake to af_content_id,
	/// af_tutorial to af_stage and af_tutorial_end to af_stone, with af_level_achieved under
	/// af_level.
	/// </summary>
	public static void TrackRichEvent08(AppsFlyerEventType eventType, string value)
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		switch (eventType)
		{
		case AppsFlyerEventType.af_level_achieved:
			dictionary.Add(LevelKey, value);
			break;
		case AppsFlyerEventType.af_accountmake:
			dictionary.Add(ContentIdKey, value);
			break;
		case AppsFlyerEventType.af_tutorial:
			dictionary.Add(StageKey, value);
			break;
		case AppsFlyerEventType.af_tutorial_end:
			dictionary.Add(StoneKey, value);
			break;
		}
		AppsFlyer.trackRichEvent(eventType.ToString(), dictionary);
	}

	public static void ConfigureTracking09()
	{
		AppsFlyer.setCustomerUserID(UserSession.CurrentSession.ToString());
		AppsFlyer.setAppsFlyerKey("story_id");
		AppsFlyer.setCurrencyCode("user_card_id");
		AppsFlyer.setAppID(" MB");
	}

	/// <summary>
	/// Same body as TrackEvent01 and every other TrackEvent method, passing eventValue to the SDK
	/// unchanged.
	/// </summary>
	public static void TrackEvent02(AppsFlyerEventType eventType, string eventValue = "")
	{
		AppsFlyer.trackEvent(eventType.ToString(), eventValue);
	}

	public static void TrackEvent03(AppsFlyerEventType eventType, string eventValue = "")
	{
		AppsFlyer.trackEvent(eventType.ToString(), eventValue);
	}

	/// <summary>
	/// Same table as TrackRichEvent08.
	/// </summary>
	public static void TrackRichEvent09(AppsFlyerEventType eventType, string value)
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		switch (eventType)
		{
		case AppsFlyerEventType.af_level_achieved:
			dictionary.Add(LevelKey, value);
			break;
		case AppsFlyerEventType.af_accountmake:
			dictionary.Add(ContentIdKey, value);
			break;
		case AppsFlyerEventType.af_tutorial:
			dictionary.Add(StageKey, value);
			break;
		case AppsFlyerEventType.af_tutorial_end:
			dictionary.Add(StoneKey, value);
			break;
		}
		AppsFlyer.trackRichEvent(eventType.ToString(), dictionary);
	}

	public static void TrackEvent04(AppsFlyerEventType eventType, string eventValue = "")
	{
		AppsFlyer.trackEvent(eventType.ToString(), eventValue);
	}

	public static void ConfigureTracking10()
	{
		AppsFlyer.setCustomerUserID(UserSession.CurrentSession.ToString());
		AppsFlyer.setAppsFlyerKey("count");
		AppsFlyer.setCurrencyCode("Directory not Exists[");
		AppsFlyer.setAppID("000");
	}

	public static void TrackEvent05(AppsFlyerEventType eventType, string eventValue = "")
	{
		AppsFlyer.trackEvent(eventType.ToString(), eventValue);
	}

	public static void TrackEvent06(AppsFlyerEventType eventType, string eventValue = "")
	{
		AppsFlyer.trackEvent(eventType.ToString(), eventValue);
	}

	public static void TrackEvent07(AppsFlyerEventType eventType, string eventValue = "")
	{
		AppsFlyer.trackEvent(eventType.ToString(), eventValue);
	}

	/// <summary>
	/// Shared with TrackRichEvent14: af_charactormake to af_content_id, af_tutorial_end to af_stage
	/// and af_stage_archieved to af_stone, so a stage value goes under af_stone here.
	/// </summary>
	public static void TrackRichEvent10(AppsFlyerEventType eventType, string value)
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		switch (eventType)
		{
		case AppsFlyerEventType.af_level_achieved:
			dictionary.Add(LevelKey, value);
			break;
		case AppsFlyerEventType.af_charactormake:
			dictionary.Add(ContentIdKey, value);
			break;
		case AppsFlyerEventType.af_tutorial_end:
			dictionary.Add(StageKey, value);
			break;
		case AppsFlyerEventType.af_stage_archieved:
			dictionary.Add(StoneKey, value);
			break;
		}
		AppsFlyer.trackRichEvent(eventType.ToString(), dictionary);
	}

	public static void ConfigureTracking11()
	{
		AppsFlyer.setCustomerUserID(UserSession.CurrentSession.ToString());
		AppsFlyer.setAppsFlyerKey("userID");
		AppsFlyer.setCurrencyCode("common_army_name_3");
		AppsFlyer.setAppID(",");
	}

	public static void TrackEvent08(AppsFlyerEventType eventType, string eventValue = "")
	{
		AppsFlyer.trackEvent(eventType.ToString(), eventValue);
	}

	/// <summary>
	/// Same table as TrackRichEvent08 and TrackRichEvent09.
	/// </summary>
	public static void TrackRichEvent11(AppsFlyerEventType eventType, string value)
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		switch (eventType)
		{
		case AppsFlyerEventType.af_level_achieved:
			dictionary.Add(LevelKey, value);
			break;
		case AppsFlyerEventType.af_accountmake:
			dictionary.Add(ContentIdKey, value);
			break;
		case AppsFlyerEventType.af_tutorial:
			dictionary.Add(StageKey, value);
			break;
		case AppsFlyerEventType.af_tutorial_end:
			dictionary.Add(StoneKey, value);
			break;
		}
		AppsFlyer.trackRichEvent(eventType.ToString(), dictionary);
	}

	public static void ConfigureTracking12()
	{
		AppsFlyer.setCustomerUserID(UserSession.CurrentSession.ToString());
		AppsFlyer.setAppsFlyerKey("YOUR_APPSFLYER_DEV_KEY");
		AppsFlyer.setCurrencyCode("JPY");
		AppsFlyer.setAppID("YOUR_APP_ID");
	}

	public static void ConfigureTracking13()
	{
		AppsFlyer.setCustomerUserID(UserSession.CurrentSession.ToString());
		AppsFlyer.setAppsFlyerKey("cdf_icon_type_{0}");
		AppsFlyer.setCurrencyCode("status_before_evolution");
		AppsFlyer.setAppID("pvp_icon_lose");
	}

	public static void TrackEvent09(AppsFlyerEventType eventType, string eventValue = "")
	{
		AppsFlyer.trackEvent(eventType.ToString(), eventValue);
	}

	/// <summary>
	/// Same table as TrackRichEvent04, with af_tutorial_end under af_content_id and af_stone_use
	/// under af_stage.
	/// </summary>
	public static void TrackRichEvent12(AppsFlyerEventType eventType, string value)
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		switch (eventType)
		{
		case AppsFlyerEventType.af_level_achieved:
			dictionary.Add(LevelKey, value);
			break;
		case AppsFlyerEventType.af_tutorial_end:
			dictionary.Add(ContentIdKey, value);
			break;
		case AppsFlyerEventType.af_stone_use:
			dictionary.Add(StageKey, value);
			break;
		case AppsFlyerEventType.af_test_richevent:
			dictionary.Add(StoneKey, value);
			break;
		}
		AppsFlyer.trackRichEvent(eventType.ToString(), dictionary);
	}

	public static void ConfigureTracking14()
	{
		AppsFlyer.setCustomerUserID(UserSession.CurrentSession.ToString());
		AppsFlyer.setAppsFlyerKey("stone");
		AppsFlyer.setCurrencyCode("charaID");
		AppsFlyer.setAppID("https://staging.game.example");
	}

	/// <summary>
	/// Three-entry table shared with TrackRichEvent17: af_stage_archieved to af_content_id and
	/// af_test_richevent to af_stage. Because af_stone_use is unmatched, a stone-use call sends
	/// only the event name with an empty dictionary.
	/// </summary>
	public static void TrackRichEvent13(AppsFlyerEventType eventType, string value)
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		switch (eventType)
		{
		case AppsFlyerEventType.af_level_achieved:
			dictionary.Add(LevelKey, value);
			break;
		case AppsFlyerEventType.af_stage_archieved:
			dictionary.Add(ContentIdKey, value);
			break;
		case AppsFlyerEventType.af_test_richevent:
			dictionary.Add(StageKey, value);
			break;
		}
		AppsFlyer.trackRichEvent(eventType.ToString(), dictionary);
	}

	/// <summary>
	/// Same table as TrackRichEvent10; af_level_achieved with "12" yields {"af_level": "12"}.
	/// </summary>
	public static void TrackRichEvent14(AppsFlyerEventType eventType, string value)
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		switch (eventType)
		{
		case AppsFlyerEventType.af_level_achieved:
			dictionary.Add(LevelKey, value);
			break;
		case AppsFlyerEventType.af_charactormake:
			dictionary.Add(ContentIdKey, value);
			break;
		case AppsFlyerEventType.af_tutorial_end:
			dictionary.Add(StageKey, value);
			break;
		case AppsFlyerEventType.af_stage_archieved:
			dictionary.Add(StoneKey, value);
			break;
		}
		AppsFlyer.trackRichEvent(eventType.ToString(), dictionary);
	}

	/// <summary>
	/// Same two-entry table as TrackRichEvent02 and TrackRichEvent05.
	/// </summary>
	public static void TrackRichEvent15(AppsFlyerEventType eventType, string value)
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		switch (eventType)
		{
		case AppsFlyerEventType.af_level_achieved:
			dictionary.Add(LevelKey, value);
			break;
		case AppsFlyerEventType.af_test_richevent:
			dictionary.Add(ContentIdKey, value);
			break;
		}
		AppsFlyer.trackRichEvent(eventType.ToString(), dictionary);
	}

	public static void ConfigureTracking15()
	{
		AppsFlyer.setCustomerUserID(UserSession.CurrentSession.ToString());
		AppsFlyer.setAppsFlyerKey("MenuPrefabs/TroopItem2");
		AppsFlyer.setCurrencyCode("voiceDownloadData");
		AppsFlyer.setAppID("_Color");
	}

	public static void ConfigureTracking16()
	{
		AppsFlyer.setCustomerUserID(UserSession.CurrentSession.ToString());
		AppsFlyer.setAppsFlyerKey("tipsType");
		AppsFlyer.setCurrencyCode("option_gameoption_section_se");
		AppsFlyer.setAppID("0.0");
	}

	public static void ConfigureTracking17()
	{
		AppsFlyer.setCustomerUserID(UserSession.CurrentSession.ToString());
		AppsFlyer.setAppsFlyerKey("background");
		AppsFlyer.setCurrencyCode("useBp");
		AppsFlyer.setAppID("event/raid/background_01");
	}

	public static void TrackEvent10(AppsFlyerEventType eventType, string eventValue = "")
	{
		AppsFlyer.trackEvent(eventType.ToString(), eventValue);
	}

	public static void TrackEvent11(AppsFlyerEventType eventType, string eventValue = "")
	{
		AppsFlyer.trackEvent(eventType.ToString(), eventValue);
	}

	public static void ConfigureTracking18()
	{
		AppsFlyer.setCustomerUserID(UserSession.CurrentSession.ToString());
		AppsFlyer.setAppsFlyerKey("Allocation rate:");
		AppsFlyer.setCurrencyCode("ageType");
		AppsFlyer.setAppID("mst_item");
	}

	public static void ConfigureTracking19()
	{
		AppsFlyer.setCustomerUserID(UserSession.CurrentSession.ToString());
		AppsFlyer.setAppsFlyerKey("SR");
		AppsFlyer.setCurrencyCode("mstCardID");
		AppsFlyer.setAppID("Finish  Transaction");
	}

	/// <summary>
	/// Same table as TrackRichEvent03 and TrackRichEvent06.
	/// </summary>
	public static void TrackRichEvent16(AppsFlyerEventType eventType, string value)
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		switch (eventType)
		{
		case AppsFlyerEventType.af_level_achieved:
			dictionary.Add(LevelKey, value);
			break;
		case AppsFlyerEventType.af_tutorial:
			dictionary.Add(ContentIdKey, value);
			break;
		case AppsFlyerEventType.af_stage_archieved:
			dictionary.Add(StageKey, value);
			break;
		case AppsFlyerEventType.af_stone_use:
			dictionary.Add(StoneKey, value);
			break;
		}
		AppsFlyer.trackRichEvent(eventType.ToString(), dictionary);
	}

	public static void ConfigureTracking20()
	{
		AppsFlyer.setCustomerUserID(UserSession.CurrentSession.ToString());
		AppsFlyer.setAppsFlyerKey("evolutionDetail");
		AppsFlyer.setCurrencyCode("）");
		AppsFlyer.setAppID("000000000");
	}

	public static void ConfigureTracking21()
	{
		AppsFlyer.setCustomerUserID(UserSession.CurrentSession.ToString());
		AppsFlyer.setAppsFlyerKey("menu_prebox_title");
		AppsFlyer.setCurrencyCode("event_type");
		AppsFlyer.setAppID("annihilationType");
	}

	public static void TrackEvent12(AppsFlyerEventType eventType, string eventValue = "")
	{
		AppsFlyer.trackEvent(eventType.ToString(), eventValue);
	}

	public static void TrackEvent13(AppsFlyerEventType eventType, string eventValue = "")
	{
		AppsFlyer.trackEvent(eventType.ToString(), eventValue);
	}

	public static void TrackEvent14(AppsFlyerEventType eventType, string eventValue = "")
	{
		AppsFlyer.trackEvent(eventType.ToString(), eventValue);
	}

	public static void TrackEvent15(AppsFlyerEventType eventType, string eventValue = "")
	{
		AppsFlyer.trackEvent(eventType.ToString(), eventValue);
	}

	public static void ConfigureTracking22()
	{
		AppsFlyer.setCustomerUserID(UserSession.CurrentSession.ToString());
		AppsFlyer.setAppsFlyerKey("gacha_consume_item_ko");
		AppsFlyer.setCurrencyCode("reward_type_value");
		AppsFlyer.setAppID("masterVersion");
	}

	public static void TrackEvent16(AppsFlyerEventType eventType, string eventValue = "")
	{
		AppsFlyer.trackEvent(eventType.ToString(), eventValue);
	}

	public static void TrackEvent17(AppsFlyerEventType eventType, string eventValue = "")
	{
		AppsFlyer.trackEvent(eventType.ToString(), eventValue);
	}

	/// <summary>
	/// Same table as TrackRichEvent13.
	/// </summary>
	public static void TrackRichEvent17(AppsFlyerEventType eventType, string value)
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		switch (eventType)
		{
		case AppsFlyerEventType.af_level_achieved:
			dictionary.Add(LevelKey, value);
			break;
		case AppsFlyerEventType.af_stage_archieved:
			dictionary.Add(ContentIdKey, value);
			break;
		case AppsFlyerEventType.af_test_richevent:
			dictionary.Add(StageKey, value);
			break;
		}
		AppsFlyer.trackRichEvent(eventType.ToString(), dictionary);
	}

	public static void ConfigureTracking23()
	{
		AppsFlyer.setCustomerUserID(UserSession.CurrentSession.ToString());
		AppsFlyer.setAppsFlyerKey("battle_retry_message");
		AppsFlyer.setCurrencyCode("limitFlg");
		AppsFlyer.setAppID("TempBillingData_ProductCode");
	}

	/// <summary>
	/// Like every TrackEvent method, a direct pass-through, so choosing between them does not
	/// change what is sent.
	/// </summary>
	public static void TrackEvent18(AppsFlyerEventType eventType, string eventValue = "")
	{
		AppsFlyer.trackEvent(eventType.ToString(), eventValue);
	}

	/// <summary>
	/// Every Track method sends member names verbatim as event names, so renaming a member renames
	/// the reported event. Values run from 0 to 8 in declaration order, with af_level_achieved at 0
	/// and af_test_richevent at 8. af_patchdl appears in no TrackRichEvent table, so it can carry a
	/// value only through a TrackEvent method.
	/// </summary>
	public enum AppsFlyerEventType
	{
		af_level_achieved,
		af_patchdl,
		af_accountmake,
		af_charactormake,
		af_tutorial,
		af_tutorial_end,
		af_stage_archieved,
		af_stone_use,
		af_test_richevent
	}
}
