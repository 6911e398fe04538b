/*
 * Each handler runs the base scene initialization with the incoming parameter dictionary, reads a
 * SceneId from that dictionary under its own key with a fallback value, opens that menu through
 * UnitySceneManager, and then starts background music through SoundManager. The overridden Init at
 * the end follows the same steps with the "open_menu" key. The handlers differ only in the key,
 * the fallback, which loader they call (LoadMenu, LoadMenuWithScreen or ShowMenuWithLoading), the
 * boolean passed to it, and the BGM id. The class declares no fields of its own, so nothing is
 * carried between calls here. Within each method the order is fixed: base initialization, lookup,
 * menu load, music.
 */
using System.Collections.Generic;

public class MainMenuScene_iphone5 : BaseScene
{
	public void HandleDeckId(Dictionary<string, object> data)
	{
		// This calls BaseScene.Init directly, not the override at the bottom of this class, so the
		// "open_menu" lookup, its menu load and its MainMenu music do not run as part of this
		// handler; every handler does the same.
		base.Init(data);
		// ParamReader.GetValue is given the key and a fallback SceneId as its third argument; the
		// fallback here is a negative value cast to SceneId rather than a named member.
		SceneId ret = ParamReader.GetValue<SceneId>(data, "deckID", (SceneId)(-10));
		// The menu load is requested before the music call, and this order holds in every handler
		// of the class.
		UnitySceneManager.LoadMenu(ret, null, true);
		// The BGM id is the enum value 0 cast directly; HandleMaintenance, HandleFirstRewards,
		// HandleTitle, HandleOutlineColor, HandleDownloadFlag, HandleSymbolLabel and
		// HandleLineText pass the same cast.
		SoundManager.PlayBGM((GameConfig.SceneId)0);
	}

	public void HandleFriendSearchPopup(Dictionary<string, object> data)
	{
		base.Init(data);
		SceneId result = ParamReader.GetValue<SceneId>(data, "friend_search_result_popup_myId", (SceneId)(-47));
		// LoadMenu gets false here, as in HandleBackCardStatus, HandleFirstRewards,
		// HandlePreboxFilterStone, HandleUserId, HandleVsCharaFace and HandleLineText; all other
		// LoadMenu calls pass true.
		UnitySceneManager.LoadMenu(result, null, false);
		SoundManager.PlayBGM(GameConfig.SceneId.ADVOda);
	}

	public void HandleShopBanner(Dictionary<string, object> data)
	{
		base.Init(data);
		SceneId result = ParamReader.GetValue<SceneId>(data, "mst_shop_banner_id", (SceneId)121);
		UnitySceneManager.LoadMenu(result, null, true);
		SoundManager.PlayBGM(GameConfig.SceneId.ADVOda);
	}

	public void HandleMenuRanking(Dictionary<string, object> data)
	{
		base.Init(data);
		// The lookup key is the one-character literal "/", and the fallback is the named member
		// SceneId.MenuRanking.
		SceneId result = ParamReader.GetValue<SceneId>(data, "/", SceneId.MenuRanking);
		UnitySceneManager.LoadMenu(result, null, true);
		SoundManager.PlayBGM(GameConfig.SceneId.ADVOda);
	}

	public void HandleOpenStoryCount(Dictionary<string, object> data)
	{
		base.Init(data);
		SceneId result = ParamReader.GetValue<SceneId>(data, "open_story_count", (SceneId)78);
		UnitySceneManager.LoadMenu(result, null, true);
		SoundManager.PlayBGM(GameConfig.SceneId.ADVOda);
	}

	public void HandlePurchaseNotice(Dictionary<string, object> data)
	{
		base.Init(data);
		// The key is a literal Japanese sentence, matched as-is against the dictionary keys.
		SceneId result = ParamReader.GetValue<SceneId>(data, "未処理の戦刻石を購入しました", (SceneId)(-128));
		UnitySceneManager.LoadMenu(result, null, true);
		SoundManager.PlayBGM(GameConfig.SceneId.ADVOda);
	}

	public void HandleAreaSelect(Dictionary<string, object> data)
	{
		base.Init(data);
		// HandleAreaDisplay reads the same "areaID" key, so for one dictionary holding that key
		// both handlers resolve the same SceneId; they differ in fallback, loader, flag and music.
		SceneId result = ParamReader.GetValue<SceneId>(data, "areaID", (SceneId)(-74));
		UnitySceneManager.LoadMenu(result, null, true);
		SoundManager.PlayBGM(GameConfig.SceneId.ADVToyotomi);
	}

	public void HandleFreeStoneCount(Dictionary<string, object> data)
	{
		base.Init(data);
		SceneId result = ParamReader.GetValue<SceneId>(data, "freeStoneCount", (SceneId)(-114));
		UnitySceneManager.LoadMenu(result, null, true);
		SoundManager.PlayBGM(GameConfig.SceneId.ADVOda);
	}

	public void HandleBackCardStatus(Dictionary<string, object> data)
	{
		base.Init(data);
		SceneId result = ParamReader.GetValue<SceneId>(data, "back_cardStatusFlg", (SceneId)(-12));
		UnitySceneManager.LoadMenu(result, null, false);
		SoundManager.PlayBGM(GameConfig.SceneId.ADVOda);
	}

	public void HandleMaintenance(Dictionary<string, object> data)
	{
		base.Init(data);
		SceneId result = ParamReader.GetValue<SceneId>(data, "maintenance", (SceneId)(-19));
		UnitySceneManager.LoadMenu(result, null, true);
		SoundManager.PlayBGM((GameConfig.SceneId)0);
	}

	public void HandleRarityLabel(Dictionary<string, object> data)
	{
		base.Init(data);
		SceneId result = ParamReader.GetValue<SceneId>(data, "SR", (SceneId)(-109));
		// LoadMenuWithScreen is used here with true, and with true in HandleDownloadFlag;
		// HandleItemIdMenu, HandleSymbolLabel and HandleAreaDisplay pass false to it.
		UnitySceneManager.LoadMenuWithScreen(result, null, true);
		SoundManager.PlayBGM(GameConfig.SceneId.Eventnotice);
	}

	public void HandleFirstRewards(Dictionary<string, object> data)
	{
		base.Init(data);
		SceneId result = ParamReader.GetValue<SceneId>(data, "first_rewards", (SceneId)107);
		UnitySceneManager.LoadMenu(result, null, false);
		SoundManager.PlayBGM((GameConfig.SceneId)0);
	}

	public void HandlePreboxFilterStone(Dictionary<string, object> data)
	{
		base.Init(data);
		SceneId result = ParamReader.GetValue<SceneId>(data, "menu_prebox_btn_filter_stone", (SceneId)(-44));
		UnitySceneManager.LoadMenu(result, null, false);
		SoundManager.PlayBGM(GameConfig.SceneId.ADVTakeda);
	}

	public void HandleTitle(Dictionary<string, object> data)
	{
		base.Init(data);
		SceneId result = ParamReader.GetValue<SceneId>(data, "title", (SceneId)55);
		UnitySceneManager.LoadMenu(result, null, true);
		SoundManager.PlayBGM((GameConfig.SceneId)0);
	}

	public void HandleAccessToken(Dictionary<string, object> data)
	{
		base.Init(data);
		SceneId result = ParamReader.GetValue<SceneId>(data, "access_token", (SceneId)54);
		UnitySceneManager.LoadMenu(result, null, true);
		SoundManager.PlayBGM(GameConfig.SceneId.ADVUesugi);
	}

	public void HandleSkinshipPoint(Dictionary<string, object> data)
	{
		base.Init(data);
		SceneId result = ParamReader.GetValue<SceneId>(data, "skinshipPoint4", (SceneId)98);
		UnitySceneManager.LoadMenu(result, null, true);
		SoundManager.PlayBGM(GameConfig.SceneId.ADVUesugi);
	}
	public void HandleUserId(Dictionary<string, object> data)
	{
		base.Init(data);
		SceneId result = ParamReader.GetValue<SceneId>(data, "userID", (SceneId)67);
		UnitySceneManager.LoadMenu(result, null, false);
		SoundManager.PlayBGM(GameConfig.SceneId.ADVTakeda);
	}
	public void HandleMultiNext(Dictionary<string, object> data)
	{
		base.Init(data);
		SceneId result = ParamReader.GetValue<SceneId>(data, "multi_next", (SceneId)70);
		UnitySceneManager.LoadMenu(result, null, true);
		SoundManager.PlayBGM(GameConfig.SceneId.ADVOda);
	}
	public void HandleCommonOk(Dictionary<string, object> data)
	{
		base.Init(data);
		SceneId result = ParamReader.GetValue<SceneId>(data, "common_ok", (SceneId)95);
		UnitySceneManager.LoadMenu(result, null, true);
		SoundManager.PlayBGM(GameConfig.SceneId.MainMenu);
	}

	public void HandleItemIdMenu(Dictionary<string, object> data)
	{
		base.Init(data);
		// The fallback is the named member SceneId.ProfilePageMenu, unlike the cast numbers used
		// by most handlers.
		SceneId result = ParamReader.GetValue<SceneId>(data, "mst_item_id", SceneId.ProfilePageMenu);
		UnitySceneManager.LoadMenuWithScreen(result, null, false);
		SoundManager.PlayBGM(GameConfig.SceneId.ADVTakeda);
	}

	public void HandleUnderscoreKey(Dictionary<string, object> data)
	{
		base.Init(data);
		SceneId result = ParamReader.GetValue<SceneId>(data, "_", (SceneId)(-72));
		UnitySceneManager.LoadMenu(result, null, true);
		SoundManager.PlayBGM(GameConfig.SceneId.Title);
	}

	public void HandleOutlineColor(Dictionary<string, object> data)
	{
		base.Init(data);
		SceneId result = ParamReader.GetValue<SceneId>(data, "_OutlineColor", (SceneId)(-16));
		// This is the only handler that opens its menu with ShowMenuWithLoading.
		UnitySceneManager.ShowMenuWithLoading(result, null, true);
		SoundManager.PlayBGM((GameConfig.SceneId)0);
	}

	public void HandleAppAccessToken(Dictionary<string, object> data)
	{
		base.Init(data);
		SceneId result = ParamReader.GetValue<SceneId>(data, "appAccessToken", (SceneId)94);
		UnitySceneManager.LoadMenu(result, null, true);
		SoundManager.PlayBGM(GameConfig.SceneId.Title);
	}

	public void HandleDeckIndexOutOfRange(Dictionary<string, object> data)
	{
		base.Init(data);
		SceneId result = ParamReader.GetValue<SceneId>(data, "deck index is out of range", (SceneId)86);
		UnitySceneManager.LoadMenu(result, null, true);
		SoundManager.PlayBGM(GameConfig.SceneId.ADVTakeda);
	}

	public void HandleStoneGainDisplay(Dictionary<string, object> data)
	{
		base.Init(data);
		// The key is a rich-text format string used verbatim; no string.Format runs on it, so the
		// "{0}" stays part of the key.
		SceneId result = ParamReader.GetValue<SceneId>(data, " <color=#ff3c3cff><size=20>(+{0})</size></color>", (SceneId)(-50));
		UnitySceneManager.LoadMenu(result, null, true);
		SoundManager.PlayBGM(GameConfig.SceneId.MainMenu);
	}

	public void HandleDownloadFlag(Dictionary<string, object> data)
	{
		base.Init(data);
		// The fallback is the named member SceneId.MenuEmpty.
		SceneId result = ParamReader.GetValue<SceneId>(data, "downloadFlg", SceneId.MenuEmpty);
		UnitySceneManager.LoadMenuWithScreen(result, null, true);
		SoundManager.PlayBGM((GameConfig.SceneId)0);
	}

	public void HandleMainStorySelect(Dictionary<string, object> data)
	{
		base.Init(data);
		SceneId result = ParamReader.GetValue<SceneId>(data, "mst_personal", SceneId.MainStorySelect);
		UnitySceneManager.LoadMenu(result, null, true);
		SoundManager.PlayBGM(GameConfig.SceneId.Eventnotice);
	}

	public void HandleCharaFrameDark(Dictionary<string, object> data)
	{
		base.Init(data);
		SceneId result = ParamReader.GetValue<SceneId>(data, "com_chara_frame_dark", (SceneId)89);
		UnitySceneManager.LoadMenu(result, null, true);
		// The BGM id is the enum value 3 cast directly, the only handler passing that cast.
		SoundManager.PlayBGM((GameConfig.SceneId)3);
	}

	public void HandleVsCharaFace(Dictionary<string, object> data)
	{
		base.Init(data);
		SceneId result = ParamReader.GetValue<SceneId>(data, "vsChara_face", (SceneId)124);
		UnitySceneManager.LoadMenu(result, null, false);
		SoundManager.PlayBGM(GameConfig.SceneId.ADVOda);
	}
	public void HandleSymbolLabel(Dictionary<string, object> data)
	{
		base.Init(data);
		// As with the rich-text key above, "{0}" is never filled in; the literal text is the
		// lookup key.
		SceneId result = ParamReader.GetValue<SceneId>(data, "com_symbol_{0}", (SceneId)123);
		UnitySceneManager.LoadMenuWithScreen(result, null, false);
		SoundManager.PlayBGM((GameConfig.SceneId)0);
	}
	public void HandleLineText(Dictionary<string, object> data)
	{
		base.Init(data);
		// The fallback is the named member SceneId.GachaResultAnimation, opened with LoadMenu and
		// false.
		SceneId result = ParamReader.GetValue<SceneId>(data, "line_text", SceneId.GachaResultAnimation);
		UnitySceneManager.LoadMenu(result, null, false);
		SoundManager.PlayBGM((GameConfig.SceneId)0);
	}

	public void HandleAreaDisplay(Dictionary<string, object> data)
	{
		base.Init(data);
		SceneId result = ParamReader.GetValue<SceneId>(data, "areaID", (SceneId)82);
		UnitySceneManager.LoadMenuWithScreen(result, null, false);
		SoundManager.PlayBGM(GameConfig.SceneId.Title);
	}

	/// <summary>
	/// The scene's own initialization: after the base setup it resolves "open_menu" with
	/// SceneId.TestIphone5MainMenu as fallback, opens it with LoadMenu(true) and plays the MainMenu
	/// music; the handlers above never reach this body.
	/// </summary>
	public override void Init(Dictionary<string, object> data)
	{
		base.Init(data);
		SceneId ret = ParamReader.GetValue<SceneId>(data, "open_menu", SceneId.TestIphone5MainMenu);
		UnitySceneManager.LoadMenu(ret, null, true);
		SoundManager.PlayBGM(GameConfig.SceneId.MainMenu);
	}

}
