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
		// and the buttons' labels, one per ButtonLabelKeys entry (Start sets them in that order).
		[typeof(PopupOptionMain)] = c =>
		{
			Transform group = Get<MenuButtonGroup>(c, "m_ButtonGroup").transform;
			int count = Enum.GetValues(typeof(PopupOptionMain).GetNestedType("OptionMenuItem", BindingFlags.NonPublic)).Length;
			for (int i = group.childCount; i < count; i++) Child(group, "button" + i, typeof(MenuButtonContents));
			string[] labels = (string[])typeof(PopupOptionMain).GetField("ButtonLabelKeys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			Text[] texts = new Text[labels.Length];
			for (int i = 0; i < texts.Length; i++) texts[i] = Child(group.GetChild(i), "label", typeof(Text)).GetComponent<Text>();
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
		// A card's picture is a button wherever it is shown (detail, draw result, album).
		[typeof(CardInfo)] = c => Add<Button>(c.gameObject),
		// A card list's grid item.
		[typeof(CardList)] = c => Set(c, "m_CardGridItemRect", Rect(Resources.Load<CardGridItem>("CardGridItem"))),
		// The card detail's card picture prefab and its zoom guard button.
		[typeof(CardStatus)] = c =>
		{
			Set(c, "m_PrefabCardInfo", Resources.Load<CardInfo>("CardInfo").gameObject);
			Add<Button>(Get<GameObject>(c, "m_PrefabCardZoomTapGuard"));
		},
		// The deck pages, each with its "GroupRoot", and the deck list's scroll rect.
		[typeof(UnitEdit)] = c =>
		{
			Transform pages = Get<Component>(c, "m_UnitPage").transform;
			for (int i = pages.childCount; i < DeckPages; i++) Child(Child(pages, "Page" + i).transform, "GroupRoot");
			ItemListCreator list = Get<CardList>(Get<Component>(c, "m_UnitGroup"), "m_CardListPrefab").GetItemListCreator;
			Set(list, "m_ScrollRect", Add<UtilScrollRectEx>(Get<Component>(list, "m_ScrollRect").gameObject));
		},
		// The rows that the lists clone.
		[typeof(MenuRanking)] = c => Set(c, "m_ListItem", Rect(Resources.Load<MenuRankingItem>("MenuRankingItem"))),
		[typeof(FriendListMenu)] = c => Set(c, "m_FriendListRectItem", Rect(Resources.Load<FriendListItem>("FriendListItem"))),
		// The beginner missions' three rows under the item root.
		[typeof(MissionMenuBeginner)] = c =>
		{
			for (int i = 0; i < 3; i++) UnityEngine.Object.Instantiate(Resources.Load<MissionItemBeginner>("MissionItemBeginner"), Get<RectTransform>(c, "m_ItemRoot"), false);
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
			for (int i = 0; i < slots.Length; i++) slots[i] = UnityEngine.Object.Instantiate(Resources.Load<SkinShipTransferPerfumeItem>("SkinShipTransferPerfumeItem"), c.transform, false);
			Set(c, "m_TransferPefumeItems", slots);
		},
		// The main story menu: a page root per army in the paging grid, and the chapter's story item prefab.
		[typeof(MainStorySelect)] = c =>
		{
			Transform grid = Get<PagingGrid>(c, "m_ArmyPage").transform;
			for (int i = 0; i < 2; i++) Child(grid, "page" + i);
			Set(c, "m_ArmyPageGridRoot", grid);
			Set(Get<Component>(Get<Component>(Get<Component>(c, "m_PageItem"), "m_ChapterGroup"), "m_StoryGroup"), "m_ItemPrefab", Resources.Load<StorySelectItem>("StorySelectItem"));
		},
		// The army select's chapter count and progress (chapters read) per army.
		[typeof(ArmySelect)] = c =>
		{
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

	static Text[] Texts(Transform parent, string name, int count)
	{
		Text[] texts = new Text[count];
		for (int i = 0; i < count; i++) texts[i] = Child(parent, name + i, typeof(Text)).GetComponent<Text>();
		return texts;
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
