using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the game's prefabs hold beyond the engine stand-in's placeholder (a GameObject carrying the
/// game class, its serialized fields filled with blanks): the children that the code finds by index or
/// name, the row or item prefab that a list clones, extra components, arrays of parts. This is a view,
/// in its plainest form: one entry per prefab class, applied by the engine stand-in to each placeholder
/// of that class it makes (EngineHost.PrefabMade), so that every load, and every run after a reset,
/// has it.
/// </summary>
public static class PrefabContent
{
	/// <summary>The most deck pages UnitEdit's page grid holds; pages past the user's decks are hidden by the menu.</summary>
	const int DeckPages = 10;

	static readonly Dictionary<Type, Action<Component>> s_Entries = new Dictionary<Type, Action<Component>>
	{
		// The option popup's buttons, one per OptionMenuItem entry (PopupOptionMain.Open and OnButtonPressed index them),
		// and the buttons' labels, one per ButtonLabelKeys entry (Start sets them in that order), each on the button of
		// the entry its key names ("option_menu_button_profile" on eUserProfile's; the close button has none).
		[typeof(PopupOptionMain)] = c =>
		{
			Transform group = Get<MenuButtonGroup>(c, "m_ButtonGroup").transform;
			string[] items = Enum.GetNames(typeof(PopupOptionMain).GetNestedType("OptionMenuItem", BindingFlags.NonPublic));
			for (int i = group.childCount; i < items.Length; i++) Child(group, "button" + i, typeof(MenuButtonContents));
			string[] labels = (string[])typeof(PopupOptionMain).GetField("ButtonLabelKeys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			Text[] texts = new Text[labels.Length];
			for (int i = 0; i < texts.Length; i++)
			{
				int item = Array.FindIndex(items, name => name.EndsWith(labels[i].Substring(labels[i].LastIndexOf('_') + 1), StringComparison.OrdinalIgnoreCase));
				texts[i] = Child(group.GetChild(item), "label", typeof(Text)).GetComponent<Text>();
			}
			Set(c, "m_Texts", texts);
		},
		// The settings menu's anchors for its three volume sliders and two switches.
		[typeof(OptionGameOption)] = c =>
		{
			for (int i = 0; i < 3; i++) Child(Get<Transform>(c, "m_TrnsPrmParts"), "prm" + i);
			for (int i = 0; i < 2; i++) Child(Get<Transform>(c, "m_TrnsOnOffParts"), "flg" + i);
			Get<UtilSlider>(Get<GameOptionParameterSlider>(c, "m_SldrPrmOrgn"), "m_Slider").GetComponent<Slider>().maxValue = 100;
		},
		// A slider's handle (its position is what the setting sliders read and set).
		[typeof(UtilSlider)] = c =>
		{
			Slider slider = c.GetComponent<Slider>() ?? c.gameObject.AddComponent<Slider>();
			if (slider.handleRect == null) slider.handleRect = (RectTransform)Child(c.transform, "handle", typeof(Image)).transform;
		},
		// The draw menu's lineup tab: the group button's look.
		[typeof(GachaMenu)] = c => Set(c, "m_ButtonContent", Add<MenuButtonContents>(Resources.Load<GachaGroupBtn>("GachaGroupBtn").gameObject)),
		[typeof(PopupGachaConsumeConfirm)] = c => Add<RawImage>(Get<Component>(c, "m_FlameImagePattern").gameObject),
		// The rate list's rate labels, one per rarity (GameConfig.Rarity2; the items index them by rarity - 1).
		[typeof(GachaDisChargeRareTypeListItem)] = c => Set(c, "m_RareRateLbl", Texts(c.transform, "rate", Enum.GetValues(typeof(GameConfig.Rarity2)).Length)),
		[typeof(GachaDecisionDisChargeRareTypeListItem)] = c =>
		{
			Set(c, "m_DecisionRareTypeLbls", new GachaDisChargeRareTypeLbl { m_RareNameLbls = Texts(c.transform, "decisionName", Enum.GetValues(typeof(GameConfig.Rarity2)).Length), m_RareValueLbls = Texts(c.transform, "decisionRate", Enum.GetValues(typeof(GameConfig.Rarity2)).Length) });
			Set(c, "m_RareTypeLbls", new GachaDisChargeRareTypeLbl { m_RareNameLbls = Texts(c.transform, "name", Enum.GetValues(typeof(GameConfig.Rarity2)).Length), m_RareValueLbls = Texts(c.transform, "rate", Enum.GetValues(typeof(GameConfig.Rarity2)).Length) });
		},
		// A card's picture is a button wherever it is shown (detail, draw result, album).
		[typeof(CardInfo)] = c => Add<Button>(c.gameObject),
		// A card list's grid item.
		[typeof(CardList)] = c => Set(c, "m_CardGridItemRect", Rect(Resources.Load<CardGridItem>("CardGridItem"))),
		// The card detail's card picture prefab and its zoom guard button; its back and story buttons.
		[typeof(CardStatus)] = c =>
		{
			Add<CardStatusBackButton>(c.gameObject);
			Add<CardStoryButton>(c.gameObject);
			// The skinship map's five value names.
			Text[] names = new Text[5];
			for (int i = 0; i < names.Length; i++) names[i] = Child(c.transform, "mapName" + i, typeof(Text)).GetComponent<Text>();
			Set(c, "m_PersonalmapNameLbls", names);
			Set(c, "m_PrefabCardInfo", Resources.Load<CardInfo>("CardInfo").gameObject);
			Add<Button>(Get<GameObject>(c, "m_PrefabCardZoomTapGuard"));
		},
		// The card sort popup: one switch per sort key (PopupCardSort.SortKey), its "on" look a button.
		[typeof(PopupCardSort)] = c =>
		{
			Transform group = Get<MenuButtonGroup>(c, "m_ButtonGroup").transform;
			for (int i = 0; i < 9; i++)
			{
				GameObject key = Child(group, "sort" + i, typeof(SwitchObject));
				Set(key.GetComponent<SwitchObject>(), "m_OnObjects", new[] { Child(key.transform, "on", typeof(Button)) });
			}
		},
		// The card filter popup: "all" and one switch per army (FilterPopupBase.PresetValues), "all" and three per element, all on.
		[typeof(PopupCardFilter)] = c =>
		{
			foreach (var group in new[] { ("m_ArmyButtonGroup", 8), ("m_ElementButtonGroup", 4) })
				for (int i = 0; i < group.Item2; i++) Child(Get<MenuButtonGroup>(c, group.Item1).transform, "filter" + i, typeof(SwitchObject)).GetComponent<SwitchObject>().IsOn = true;
		},
		// The deck pages, each with its "GroupRoot", and the deck list's scroll rect.
		[typeof(UnitEdit)] = c =>
		{
			Transform pages = Get<Component>(c, "m_UnitPage").transform;
			for (int i = pages.childCount; i < DeckPages; i++) Child(Child(pages, "Page" + i).transform, "GroupRoot");
			ItemListCreator list = Get<CardList>(Get<Component>(c, "m_UnitGroup"), "m_CardListPrefab").GetItemListCreator;
			Set(list, "m_ScrollRect", Add<UtilScrollRectEx>(Get<Component>(list, "m_ScrollRect").gameObject));
		},
		// The option menu's item list row.
		[typeof(OptionItemList)] = c => Rect(Get<Component>(c, "m_ItemListItemOrigin")),
		// The rows that the lists clone.
		[typeof(MenuRanking)] = c => Set(c, "m_ListItem", Rect(Resources.Load<MenuRankingItem>("MenuRankingItem"))),
		[typeof(FriendListMenu)] = c => Set(c, "m_FriendListRectItem", Rect(Resources.Load<FriendListItem>("FriendListItem"))),
		// The beginner missions' three rows under the item root.
		[typeof(MissionMenuBeginner)] = c =>
		{
			for (int i = 0; i < 3; i++) UnityEngine.Object.Instantiate(Resources.Load<MissionItemBeginner>("MissionItemBeginner"), Get<RectTransform>(c, "m_ItemRoot"), false);
		},
		// The daily missions' three rows under the item root (the server's day has three missions).
		[typeof(MissionMenuDaily)] = c =>
		{
			for (int i = 0; i < 3; i++) UnityEngine.Object.Instantiate(Resources.Load<MissionItemDaily>("MissionItemDaily"), Get<RectTransform>(c, "m_ItemRoot"), false);
		},
		// The album's character roll: three places, each showing a character.
		[typeof(AlbumCharaRoll)] = c =>
		{
			UIPositionRoll roll = Get<UIPositionRoll>(c, "m_PosRoll");
			RectTransform[] places = new RectTransform[3];
			RectTransform[] shown = new RectTransform[3];
			for (int i = 0; i < 3; i++)
			{
				places[i] = (RectTransform)Child(roll.transform, "Place" + i).transform;
				shown[i] = (RectTransform)UnityEngine.Object.Instantiate(Resources.Load<AlbumCharaItem>("AlbumCharaItem"), roll.transform, false).transform;
			}
			Set(roll, "m_PositionObjects", places);
			Set(roll, "m_MoveObjects", shown);
		},
		// The perfume menu's four perfume slots.
		[typeof(SkinShipTransferPerfumeMenu)] = c =>
		{
			SkinShipTransferPerfumeItem[] slots = new SkinShipTransferPerfumeItem[4];
			for (int i = 0; i < slots.Length; i++)
			{
				slots[i] = UnityEngine.Object.Instantiate(Resources.Load<SkinShipTransferPerfumeItem>("SkinShipTransferPerfumeItem"), c.transform, false);
				// Its perfume (PopupTransferPerfumeSlider's item types 1 to 4: red, yellow, blue, green).
				Set(slots[i], "m_CategoryNum", i + 1);
			}
			Set(c, "m_TransferPefumeItems", slots);
		},
		// The personal map's four category names and values (a card's four mst_personal rows).
		[typeof(PersonalMapMenu)] = c =>
		{
			Text[] names = new Text[4], values = new Text[4];
			for (int i = 0; i < names.Length; i++)
			{
				names[i] = Child(c.transform, "name" + i, typeof(Text)).GetComponent<Text>();
				values[i] = Child(c.transform, "value" + i, typeof(Text)).GetComponent<Text>();
			}
			Set(c, "m_TextLbls", names);
			Set(Get<PersonalParameterCategory>(c, "m_PersonalMapParameterCategory"), "m_ValueTexts", values);
		},
		// The main story menu: a page root per army in the paging grid, and the chapter's story item prefab.
		[typeof(MainStorySelect)] = c =>
		{
			Transform grid = Get<PagingGrid>(c, "m_ArmyPage").transform;
			for (int i = 0; i < 2; i++) Child(grid, "page" + i);
			Set(c, "m_ArmyPageGridRoot", grid);
			Set(Get<Component>(Get<Component>(Get<Component>(c, "m_PageItem"), "m_ChapterGroup"), "m_StoryGroup"), "m_ItemPrefab", Resources.Load<StorySelectItem>("StorySelectItem"));
		},
		// The army select's chapter count and progress (chapters read) per army, and each army's button (in its own
		// item: the tutorial's guide points at the button's parent).
		[typeof(ArmySelect)] = c =>
		{
			for (int i = 0; i < 2; i++) Child(Child(Get<MenuButtonGroup>(c, "m_ArmyGroup").transform, "army" + i).transform, "button", typeof(MenuButtonContents)).GetComponent<MenuButtonContents>().buttonNum = i;
			Set(c, "m_ChapterNums", Texts(c.transform, "chapters", 2));
			Set(c, "m_ProgressNums", Texts(c.transform, "progress", 2));
		},
		// A story item's lock states: open, next, not open.
		[typeof(StorySelectItem)] = c =>
		{
			Component lockSwitch = Get<Component>(c, "m_LockSwitch");
			GameObject[] states = new GameObject[3];
			for (int i = 0; i < states.Length; i++) states[i] = Child(lockSwitch.transform, "lock" + i, typeof(Button));
			Set(lockSwitch, "m_Objects", states);
		},
		// The SNS popup's two share button labels (Twitter, Line: PopupOptionSns.ExtetnalIds).
		[typeof(PopupOptionSns)] = c => Set(c, "m_Texts", new[] { Child(c.transform, "twitter", typeof(Text)).GetComponent<Text>(), Child(c.transform, "line", typeof(Text)).GetComponent<Text>() }),
		// The troop select's deck pages, one per deck page the popup's deck holds (PopupTroopSelect.Start: DeckInit(10, 0)).
		[typeof(PopupTroopSelect)] = c =>
		{
			Transform pages = Get<PagingGrid>(c, "m_Page").transform;
			for (int i = pages.childCount; i < DeckPages; i++) Child(pages, "Page" + i);
		},
		// The wave-start cut-in's banner: the wave number's image (BattleCutInBossStart.Initialize sets CharaImgs[0]).
		[typeof(BattleCutInBossStart)] = c =>
		{
			CutInChild child = Add<CutInChild>(Get<GameObject>(c, "m_CutInBossPref"));
			if (child.CharaImgs.Length == 0) Set(child, "m_CharaImgs", new[] { Child(child.transform, "wave", typeof(Image)).GetComponent<Image>() });
		},
		// The wave-end panel's reward item, cloned one per reward (BattleResultWaveEnd.LoadEndDisp).
		[typeof(BattleResultWaveEnd)] = c => Add<RewardItem>(Get<GameObject>(c, "m_Item")),
		// The PvP VS cut-in's two portraits' places (BattleCutInPvPVS.Initialize: CharaImgs[0] the player's, [1] the opponent's).
		[typeof(BattleCutInPvPVS)] = c =>
		{
			CutInChild child = Add<CutInChild>(Get<GameObject>(c, "m_CutInRaidApperPref"));
			if (child.CharaImgs.Length == 0) Set(child, "m_CharaImgs", new[] { Child(child.transform, "chara", typeof(Image)).GetComponent<Image>(), Child(child.transform, "vsChara", typeof(Image)).GetComponent<Image>() });
		},
		// The PvP confirm's effects for each side: the circle's and the drum's (PvPConfirmContent.Init reads [0] and [1]).
		[typeof(MenuPvPBattleConfirm)] = c =>
		{
			Set(c, "m_EfectP", new[] { Child(c.transform, "circleP"), Child(c.transform, "drumP") });
			Set(c, "m_EfectE", new[] { Child(c.transform, "circleE"), Child(c.transform, "drumE") });
		},
		// The card story list's row.
		[typeof(MenuCardStory)] = c => Set(c, "m_ListItem", Rect(Resources.Load<MenuCardStoryItem>("MenuCardStoryItem"))),
		// The event story list's row.
		[typeof(MenuEventStory)] = c => Set(c, "m_ListItem", Rect(Resources.Load<MenuEventStoryItem>("MenuEventStoryItem"))),
		// The event select's texts (filter, slash, nothing to show).
		[typeof(MenuEventSelect)] = c => Set(c, "m_Texts", Texts(c.transform, "text", 3)),
		// The period filter's item: its switch and its button with the period's title.
		[typeof(PopupSelectPeriod)] = c =>
		{
			GameObject item = Get<GameObject>(c, "m_Item");
			Add<SwitchObject>(item);
			Child(item.transform, "button", typeof(MenuButtonContents), typeof(Text));
		},
		// The still filter's switches (every army, the six armies, the others; every kind, the two kinds), shown
		// on at first, with their labels and the popup's two button labels.
		[typeof(PopupStillFilter)] = c =>
		{
			foreach (var (group, count, texts) in new[] { ("m_ArmyButtonGroup", 8, "m_TextsArmy"), ("m_TypeButtonGroup", 3, "m_TextsKind") })
			{
				Transform root = Get<MenuButtonGroup>(c, group).transform;
				for (int i = 0; i < count; i++) Child(root, "switch" + i, typeof(SwitchObject), typeof(MenuButtonContents)).GetComponent<SwitchObject>().IsOn = true;
				Set(c, texts, Texts(c.transform, texts, count * 2));
			}
			Set(c, "m_TextsPopupButton", Texts(c.transform, "button", 2));
		},
		// The event voice menu's banner list: its banner prefab and two page grids of six.
		[typeof(EventStoryBannerList)] = c =>
		{
			Set(c, "m_Prefab", Resources.Load<MenuEventSelectItem>("MenuEventSelectItem"));
			Set(c, "m_Grids", new[] { (RectTransform)Child(c.transform, "grid0").transform, (RectTransform)Child(c.transform, "grid1").transform });
			Set(c, "m_PageItemNum", 6);
		},
		// The story background's two images, each with its mover.
		[typeof(StoryComBack)] = c =>
		{
			Add<UtilObjectMove>(Get<Image>(c, "m_Image1").gameObject);
			Add<UtilObjectMove>(Get<Image>(c, "m_Image2").gameObject);
		},
		// The recovery popup's rows (the stones row and one per held item) stand in its button group; a row's two looks: stones, item.
		[typeof(PopupRecovery)] = c => Get<Component>(c, "m_Item").transform.SetParent(Get<Component>(c, "m_ButtonGroup").transform, false),
		// The friend list's sort popup: a button and its label per sort key (OnClick(key) picks key; UpdateButtons marks it).
		[typeof(PopupFriendListSort)] = c =>
		{
			string[] keys = Enum.GetNames(typeof(FriendListMenu).GetNestedType("FriendSortKey", BindingFlags.NonPublic));
			Button[] buttons = new Button[keys.Length];
			Text[] labels = new Text[keys.Length];
			string[] words = { "レベル順", "最終ログイン順" }; // the prefab's labels, in the keys' order (USER_LEVEL, LAST_LOGIN)
			for (int i = 0; i < keys.Length; i++)
			{
				buttons[i] = Child(c.transform, "sort" + i, typeof(Image), typeof(Button)).GetComponent<Button>();
				labels[i] = Child(buttons[i].transform, "label", typeof(Text)).GetComponent<Text>();
				labels[i].text = words[i];
			}
			Set(c, "m_Buttons", buttons);
			Set(c, "m_Labels", labels);
		},
		// A player's profile: the follow buttons (left, centre, right: ApplyFollowState shows the centre one or the pair)
		// and their labels.
		[typeof(FriendProfilePageUI)] = c =>
		{
			var ui = (FriendProfilePageUI)c;
			ui.m_BtnImgs = new Image[3];
			ui.m_Labels = new Text[3];
			for (int i = 0; i < 3; i++)
			{
				ui.m_BtnImgs[i] = Child(c.transform, "button" + i, typeof(Image), typeof(Button)).GetComponent<Image>();
				ui.m_Labels[i] = Child(ui.m_BtnImgs[i].transform, "label", typeof(Text)).GetComponent<Text>();
			}
		},
		// A recovery row's two button looks: stone and item (PopupRecoveryItem.Init).
		[typeof(PopupRecoveryItem)] = c => Set(c, "m_ButtonSprites", new[] { Resources.Load<Sprite>("recovery_stone"), Resources.Load<Sprite>("recovery_item") }),
		// The debug menu: its button group hidden until OnClickDebug, the origin button a button.
		[typeof(DebugMenu)] = c =>
		{
			Get<MenuButtonGroup>(c, "m_Menu").gameObject.SetActive(false);
			Add<Button>(Get<MenuButtonContents>(c, "m_ButtonOrigin").gameObject);
		},
		// The story check (DebugPrefabs/Debug_AdvCheck): its scenario list's caption, the picked name that its button plays.
		[typeof(Debug_AdvCheck)] = c =>
		{
			Dropdown list = Get<Dropdown>(c, "m_DropDown");
			list.captionText = Child(list.transform, "caption", typeof(Text)).GetComponent<Text>();
		},
		// The raid boss menu: the element icons (RED, BLUE, GREEN: ElementId - 1) and the help/unit buttons' three looks.
		[typeof(MenuCoopRaid)] = c =>
		{
			Set(c, "m_BossElementImages", Sprites("element", 3));
			Set(c, "m_ButtonImages", Sprites("raid_button", 3));
			Add<Button>(Get<Image>(c, "m_HelpButtonImage").gameObject);
		},
		// The raid event top's period label: its format, the start and end (DisplayInit fills it in).
		[typeof(MenuCoopMain)] = c => Get<Text>(c, "m_EventPeriodText").text = "{0} ～ {1}",
		// The raid reward lists' row, and a row's three button looks (not reached, to receive, received).
		[typeof(MenuCoopReward)] = c => Set(c, "m_PointListItem", Rect(Resources.Load<MenuRewardListItem>("MenuRewardListItem"))),
		[typeof(MenuCoopOverallReward)] = c => Set(c, "m_ListItem", Rect(Resources.Load<MenuRewardListItem>("MenuRewardListItem"))),
		[typeof(MenuRewardListItem)] = c => Set(c, "m_ButtonSprites", Sprites("reward_button", 3)),
		// The relationship chart: its four item pages (the pool under m_ItemPare) are the pages of its army page grid,
		// which slides in the time its editor default gives (PagingGrid.Reset).
		[typeof(MenuStoryCorrelation)] = c =>
		{
			PagingGrid pages = Get<PagingGrid>(c, "m_ArmyPage");
			Set(c, "m_ItemPare", pages.gameObject);
			pages.m_CenteringTime = 0.2f;
		},
		// A page grid slides in the time its editor default gives (PagingGrid.Reset; at 0 the tween ends before m_Coroutine is set, which then blocks every later page turn).
		[typeof(PagingGrid)] = c => ((PagingGrid)c).m_CenteringTime = 0.2f,
		// The main menu's two button groups, one button per MainMenuButtonKind and InfoButtonKind entry (GetContent indexes them).
		[typeof(MainMenu)] = c =>
		{
			foreach (string group in new[] { "m_MainMenuGroup:MainMenuButtonKind", "m_InfoButtonGroup:InfoButtonKind" })
			{
				Transform root = Get<MenuButtonGroup>(c, group.Split(':')[0]).transform;
				int count = Enum.GetValues(typeof(MainMenu).GetNestedType(group.Split(':')[1], BindingFlags.NonPublic)).Length;
				for (int i = root.childCount; i < count; i++) Child(root, "button" + i, typeof(MenuButtonContents));
			}
		},
		// The story menu's buttons, one per StoryMenuType (OnSelectStoryMenu's numbers; the tutorial guides button 0).
		[typeof(StoryMenuSelect)] = c =>
		{
			Transform root = Get<MenuButtonGroup>(c, "m_StoryMenuGroup").transform;
			int count = Enum.GetValues(typeof(StoryMenuSelect).GetNestedType("StoryMenuType", BindingFlags.NonPublic)).Length;
			for (int i = root.childCount; i < count; i++) Child(root, "button" + i, typeof(MenuButtonContents)).GetComponent<MenuButtonContents>().buttonNum = i;
		},
		// The union select menu's item, a hidden template that the menu clones per union.
		[typeof(MenuUnionSelect)] = c => Get<Component>(c, "m_ItemPrefab").gameObject.SetActive(false),
		// The registration popup's OK button, wired in the editor to OnEnter (SetOkButtonEnabled turns the button off and on).
		[typeof(PopupUserRegist)] = c => Get<Button>(c, "m_OkBtnComponent").onClick.AddPersistentListener(((PopupUserRegist)c).OnEnter),
	};

	/// <summary>Adds the entry of the component's class (if any) to a placeholder prefab just made.</summary>
	public static void Apply(Component prefab)
	{
		if (s_Entries.TryGetValue(prefab.GetType(), out Action<Component> entry)) entry(prefab);
	}

	static GameObject Child(Transform parent, string name, params Type[] components)
	{
		GameObject go = new GameObject(name, typeof(RectTransform));
		foreach (Type type in components) go.AddComponent(type);
		go.transform.SetParent(parent, false);
		return go;
	}

	/// <summary>A Text child each, named name0, name1 ...</summary>
	static Text[] Texts(Transform parent, string name, int count)
	{
		Text[] texts = new Text[count];
		for (int i = 0; i < count; i++) texts[i] = Child(parent, name + i, typeof(Text)).GetComponent<Text>();
		return texts;
	}

	static Sprite[] Sprites(string name, int count)
	{
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++) sprites[i] = Resources.Load<Sprite>(name + i);
		return sprites;
	}

	static RectTransform Rect(Component c) => c.transform as RectTransform ?? c.gameObject.AddComponent<RectTransform>();

	static T Add<T>(GameObject go) where T : Component => go.GetComponent<T>() ?? go.AddComponent<T>();

	static FieldInfo FieldOf(object owner, string name)
	{
		for (Type type = owner.GetType(); type != null; type = type.BaseType)
		{
			FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (field != null) return field;
		}
		throw new MissingFieldException(owner.GetType().Name, name);
	}

	static T Get<T>(object owner, string name) => (T)FieldOf(owner, name).GetValue(owner);

	static void Set(object owner, string name, object value) => FieldOf(owner, name).SetValue(owner, value);
}
