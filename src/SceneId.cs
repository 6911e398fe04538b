/// <summary>
/// Menu ids: each value indexes UnitySceneManager.MenuNames, so the members up to Length follow
/// that list's order (MenuPrefabs/{name}). Other names for the same menu are given the same value.
/// The members after Length name screens that have no menu prefab. Not GameConfig.SceneId, which
/// numbers the background music scenes.
/// </summary>
public enum SceneId
{
	None = -1,
	LoginBonus = 0,
	MainMenu,
	StoryMenuSelect,
	ArmySelect,
	MainStorySelect,
	MenuCardStorySelect,
	PresentBox,
	SkinShipCardStatus,
	SkinShipTransferPerfume,
	SkinShipEvolutionResult,
	MenuBattleSelect,
	MenuStageBattleSelect,
	MenuResultStoryAccess,
	MenuPvPBattleSelect,
	MenuPvPBattleConfirm,
	MenuEventBattleSelect,
	MenuStoryCorrelation,
	MenuEventSelect,
	MenuEventStorySelect,
	MenuCoopMain,
	MenuCoopAllReward,
	MenuCoopRaid,
	MenuCoopReward,
	MenuRanking,
	GachaMenu,
	GachaResultAnimation,
	GachaResult,
	UnitEdit,
	CardSelectBase,
	FriendListMenu,
	FriendSearchMenu,
	ProfilePageMenu,
	TestIphone5MainMenu,
	CardStatus,
	MissionBeginner,
	MissionDaily,
	OptionGameOption,
	OptionUserProfile,
	OptionItemList,
	OptionFriend,
	OptionCredit,
	AlbumCharaSelect,
	AlbumCharaCardSelect,
	VoiceManageMenu,
	MainStoryVoiceMenu,
	EventStoryVoiceMenu,
	MenuStillStory,
	MenuMovie,
	MenuEmpty,
	MenuUnionSelect,
	MenuEventAnnounce,
	Length,

	// Other names of the menus above.
	PartyEdit = UnitEdit,
	DailyMissionMenu = MissionDaily,
	CardStoryList = MenuCardStorySelect,
	Gacha = GachaMenu,
	// The card list of the unit edit, that the card status returns to.
	DeckUnitStatus = CardSelectBase,
	// The skinship card status, opened from the skinship card list.
	CardDetailClaiming = SkinShipCardStatus,

	// Screens with no menu prefab.
	Boot = Length + 1,
	Story,
	Battle,
	EventBeforeStory,
	NotUse_MenuSpecialBattleSelect,
}
