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
		// The option popup's buttons, one per OptionMenuItem entry (PopupOptionMain.Open and OnButtonPressed index them).
		[typeof(PopupOptionMain)] = c =>
		{
			Transform group = Get<MenuButtonGroup>(c, "m_ButtonGroup").transform;
			int count = Enum.GetValues(typeof(PopupOptionMain).GetNestedType("OptionMenuItem", BindingFlags.NonPublic)).Length;
			for (int i = group.childCount; i < count; i++) Child(group, "button" + i, typeof(MenuButtonContents));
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
		// The main story menu: a page root per army, and the chapter's story item prefab.
		[typeof(MainStorySelect)] = c =>
		{
			for (int i = 0; i < 2; i++) Child(Get<Transform>(c, "m_ArmyPageGridRoot"), "page" + i);
			Set(Get<Component>(Get<Component>(Get<Component>(c, "m_PageItem"), "m_ChapterGroup"), "m_StoryGroup"), "m_ItemPrefab", Resources.Load<StorySelectItem>("StorySelectItem"));
		},
		// A story item's lock states: open, next, not open.
		[typeof(StorySelectItem)] = c =>
		{
			Component lockSwitch = Get<Component>(c, "m_LockSwitch");
			GameObject[] states = new GameObject[3];
			for (int i = 0; i < states.Length; i++) states[i] = Child(lockSwitch.transform, "lock" + i, typeof(Button));
			Set(lockSwitch, "m_Objects", states);
		},
		// The story background's two images, each with its mover.
		[typeof(StoryComBack)] = c =>
		{
			Add<UtilObjectMove>(Get<Image>(c, "m_Image1").gameObject);
			Add<UtilObjectMove>(Get<Image>(c, "m_Image2").gameObject);
		},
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
		// The boss cut-in's banner: the wave number's image (CharaImgs[0]).
		[typeof(BattleCutInBossStart)] = c =>
		{
			CutInChild child = Add<CutInChild>(Get<GameObject>(c, "m_CutInBossPref"));
			if (child.CharaImgs.Length == 0) Set(child, "m_CharaImgs", new[] { Child(child.transform, "wave", typeof(Image)).GetComponent<Image>() });
		},
		// The union select menu's item, a hidden template that the menu clones per union.
		[typeof(MenuUnionSelect)] = c => Get<Component>(c, "m_ItemPrefab").gameObject.SetActive(false),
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
