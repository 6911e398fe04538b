/*
 * A Unity menu screen that shows one card's status panel or its personal map panel, switched by a
 * button. A previous screen passes data in through the static setters before this menu loads: a
 * skinship story result, or an evolution result. Init then picks the card from the hash or from
 * those statics, loads its stand sprite and crest, builds the map and fades in. After a skinship
 * story, a map update plays behind a tap guard, then possibly an awakening animation, then a
 * stat-up popup, and each path ends by releasing the back key or running the awakening tutorial.
 * Evolution sends an API request, then fades into a story scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SkinShipCardStatusMenu : BaseMenu
{
	/// <summary>
	/// Values start at 1 so that ChangeState can use 0 to mean "toggle" instead of naming a state.
	/// </summary>
	public enum DisplayState
	{
		STATUS = 1,
		PERSONAL
	}

	[SerializeField]
	private SkinShipPersonalMapInfo m_PersonalMapInfo;

	[SerializeField]
	private SkinShipCardStatusInfo m_CardStatusInfo;

	[SerializeField]
	private SkinShipCardStatusName m_CardStatusName;

	[SerializeField]
	private GameObject m_TapGuard;

	[SerializeField]
	private Text m_ChangeBtnNameLbl;

	[SerializeField]
	private Image m_CardStandImg;

	[SerializeField]
	private Image m_UnionMarkImg;

	[SerializeField]
	private UnityUIAtlas m_CommonUIAtlas;

	[SerializeField]
	private GameObject m_SkinshipButton;

	[SerializeField]
	private GameObject m_EvolutionBtn;

	[SerializeField]
	private Animator m_PersonalMapAwakeAnim;

	[SerializeField]
	private GameObject m_PersonalMapAnimObj;

	[SerializeField]
	private GameObject m_EvolutionBtnNameLbl;

	[SerializeField]
	private GameObject m_EvolutionBtnEffect;

	[SerializeField]
	private UtilSoundRoop m_EvolutionBtnSoundRoop;

	[SerializeField]
	private UtilSoundRoop m_EvolutionBtnEffectSoundRoop;

	/// <summary>
	/// These statics outlive a scene load, so they are set before this menu loads and read in
	/// InitCoroutine. The two bool flags are cleared in the fade-in callbacks so a later visit does
	/// not replay the sequence.
	/// </summary>
	private static bool s_isSkinShipStory = false;

	private static SkinshipResponse s_SkinShipResultData;

	private static ScreenDataLoader s_SkinShipEvolutionResultData;

	private static CardData3 s_BeforeUserCardParamData;

	private CardData3 m_UserCardParamData;

	private static bool s_isEvolutionResult = false;

	private bool m_isTransitionCardList;

	/// <summary>
	/// InitCoroutine switches this to PERSONAL, so the screen opens on the map panel.
	/// </summary>
	private DisplayState m_DispState = DisplayState.STATUS;

	private const string UNION_MARK_IMG_BASE_NAME = "com_symbol_{0}";

	/// <summary>
	/// Zero means no stand sprite was loaded, and OnDestroy releases only a nonzero key.
	/// </summary>
	private ulong m_CardStandTextureResourceKey;

	/// <summary>
	/// Applied as the stand image's local position, not its scale: cards with CardRare 2 sit 70
	/// units lower than the others.
	/// </summary>
	private static readonly Vector3 CARD_STAND_S_SCALE = new Vector3(-408f, -70f, 0f);

	private static readonly Vector3 CARD_STAND_SCALE = new Vector3(-408f, 0f, 0f);

	private bool m_IsMapUpdateSkiped;

	private const float PERSONAL_MAP_ANIM_FINISH_TIME = 3.5f;

	/// <summary>
	/// Hash of the full state path, polled by PersonalMapAnimAwakeLblSet to detect the end of the
	/// awakening animation.
	/// </summary>
	private static readonly int PERSONAL_MAP_ANIM_HASH = Animator.StringToHash("Base Layer.PersonalMAP");

	/// <summary>
	/// A personal category below this value still has map progress left, which InitEndFadeIn uses
	/// to decide whether to play the map update.
	/// </summary>
	private const int PERSONAL_CATEGORY_MAP_VALUE = 100;

	private bool m_isAnimEvolved;

	/// <summary>
	/// Start delay and repeat interval for the sound loops. The literals 2.5f and 4f passed below
	/// have the same values.
	/// </summary>
	private const float ROOP_SOUND_START_TIME = 2.5f;

	private const float ROOP_SOUND_INTERVAL_TIME = 4f;

	/// <summary>
	/// Zero-pads the union id, so 7 gives "com_symbol_007".
	/// </summary>
	private const string THREE_DIGIT_FORMAT = "000";

	private const float FADEIN_TIME = 0.5f;

	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
		SoundManager.PlayBGM(GameConfig.SceneId.MainMenu);
		CommonUIInit();
		TutorialManager.SeccondTutorialBackKeyLock(TutorialManager.GuardStep.SkinshipAwaking);
		// After a skinship story, the back key stays locked until the map, animation and popup
		// sequence releases it.
		if (s_isSkinShipStory)
		{
			InputManager.BackKeyEventLock(true);
		}
		StartCoroutine(InitCoroutine(hash));
	}

	private void CommonUIInit()
	{
		CommonUI.ShowTitle(CommonUI.TitleKind.Relation, TextLocalizer.GetText(TextKeys.SKINSHIP, string.Empty));
		CommonUI.HideFooter();
		CommonUI.ShowHome();
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutE);
	}

	private IEnumerator InitCoroutine(Dictionary<string, object> hash)
	{
		// Only records whether the menu was entered from the card list; OnBack uses this to choose
		// what it sends back.
		if (hash.ContainsKey("skinshipCardList"))
		{
			m_isTransitionCardList = true;
		}
		else
		{
			m_isTransitionCardList = false;
		}
		// Source order is the explicit hash card, then the skinship response, then the evolution
		// result. If none applies, the field is not assigned.
		if (hash.ContainsKey("userCardParamData"))
		{
			m_UserCardParamData = (CardData3)hash["userCardParamData"];
		}
		else if (s_isSkinShipStory)
		{
			m_UserCardParamData = s_SkinShipResultData.UserCardData;
		}
		else if (s_isEvolutionResult)
		{
			m_UserCardParamData = s_SkinShipEvolutionResultData.ObjectValue;
		}
		// Runs before the status and name panels are initialised, so the map panel is the one
		// shown first.
		ChangeState(2);
		m_CardStatusInfo.Init(m_UserCardParamData);
		m_CardStatusName.Init(m_UserCardParamData);
		m_PersonalMapAnimObj.SetActive(false);
		CardMaster cardMaster = MasterTable<CardMaster>.Find(m_UserCardParamData.CardId.ToString());
		if (cardMaster != null)
		{
			// The yield waits for the sprite load, so the position and the later steps run after
			// the image is set. The callback stores the key for release in OnDestroy.
			yield return StartCoroutine(SpriteLoader.LoadSpriteByAddress(m_UserCardParamData.CardId, delegate(ulong loadResourceKey, ResourceHandle resData, Sprite loadSprite)
			{
				ImageExtensions.SetSprite(m_CardStandImg, loadSprite, false);
				m_CardStandTextureResourceKey = loadResourceKey;
			}));
			m_CardStandImg.transform.localPosition = ((cardMaster.CardRare == 2) ? CARD_STAND_S_SCALE : CARD_STAND_SCALE);
		}
		if (cardMaster != null)
		{
			InitSetCrest(cardMaster);
		}
		InitSetPersonalMap();
		InitEndFadeIn();
	}

	private void InitSetCrest(CardMaster mstCard)
	{
		CharacterMaster characterMaster = MasterTable<CharacterMaster>.Find(mstCard.CharaId.ToString());
		if (characterMaster != null)
		{
			ImageExtensions.SetSpriteFromAtlas(m_UnionMarkImg, m_CommonUIAtlas, string.Format(UNION_MARK_IMG_BASE_NAME, characterMaster.UnionId.ToString(THREE_DIGIT_FORMAT)), true);
		}
	}

	private void InitSetPersonalMap()
	{
		// InitUpdate also receives the before-story card so the map can animate from the old
		// values. When the response's EvolutionFlag is 1, the button is not set here; the
		// awakening path shows its effect later.
		if (s_isSkinShipStory)
		{
			m_PersonalMapInfo.InitUpdate(m_UserCardParamData, s_BeforeUserCardParamData, OnEvolution, CategoryWindowDispCallback);
			if (s_SkinShipResultData.EvolutionFlag == 0)
			{
				EvolutionBtnSet(m_UserCardParamData);
			}
		}
		else
		{
			m_PersonalMapInfo.Init(m_UserCardParamData, OnEvolution, CategoryWindowDispCallback);
			EvolutionBtnSet(m_UserCardParamData);
		}
	}

	private void InitEndFadeIn()
	{
		// An evolution result fades in from white over FADEIN_TIME and only clears its flag. Every
		// other entry uses the default fade.
		if (s_isEvolutionResult)
		{
			ScreenManager.FadeIn(0.5f, Color.white, delegate
			{
				ScreenManager.FadeEnabled = false;
				s_isEvolutionResult = false;
			});
			return;
		}
		ScreenManager.FadeIn(delegate
		{
			ScreenManager.FadeEnabled = false;
			if (s_isSkinShipStory)
			{
				s_isSkinShipStory = false;
				bool flag = false;
				// One category below 100 is enough to play the update. For example, [100, 80, 100]
				// plays the map update, while all 100 just unlocks the back key.
				for (int i = 0; i < s_BeforeUserCardParamData.PersonalValueList.Count; i++)
				{
					if (s_BeforeUserCardParamData.PersonalValueList[i] < PERSONAL_CATEGORY_MAP_VALUE)
					{
						flag = true;
						break;
					}
				}
				if (flag)
				{
					m_IsMapUpdateSkiped = false;
					// A tap during the update calls PersonalMapUpdateSkip, which stops the update
					// at most once. Either way, the update's completion callback then runs
					// PersonalMapUpdateEnd.
					CommonUI.ShowTapGuard(PersonalMapUpdateSkip);
					StartCoroutine(m_PersonalMapInfo.MapUpdateCoroutine(m_UserCardParamData, delegate
					{
						StartCoroutine(PersonalMapUpdateEnd());
					}));
				}
				else
				{
					InputManager.BackKeyEventLock(false);
				}
			}
			else if (m_UserCardParamData.EvolutionState == 1)
			{
				TutorialManager.SeccondTutorialRun(TutorialManager.GuardStep.SkinshipAwaking, null);
			}
			else
			{
				InputManager.BackKeyEventLock(false);
			}
			// Runs after every branch above, so a pending card-map tutorial starts no matter how
			// the fade-in ended.
			if (TutorialManager.IsTutorialPending && TutorialManager.IsFirstProgress(TutorialManager.TutorialStep.SkinshipCardMap))
			{
				TutorialManager.TutorialProcessRun(m_SkinshipButton);
			}
		});
	}

	private void EvolutionBtnSet(CardData3 cardParam)
	{
		// EvolutionState 1 shows the button and starts its loop sound. Any other value hides the
		// button and stops the loop.
		if (cardParam.EvolutionState == 1)
		{
			m_EvolutionBtn.SetActive(value: true);
			m_EvolutionBtnSoundRoop.Init(2.5f, 4f, true);
		}
		else
		{
			m_EvolutionBtn.SetActive(value: false);
			m_EvolutionBtnSoundRoop.Init(false);
		}
	}

	/// <summary>
	/// Must be called before this menu loads, since InitCoroutine and InitEndFadeIn read these
	/// values.
	/// </summary>
	public static void SetSkinShipResultData(bool isSkinShipStory, CardData3 beforeUserCardParamData, SkinshipResponse skinshipResultData)
	{
		s_isSkinShipStory = isSkinShipStory;
		s_BeforeUserCardParamData = beforeUserCardParamData;
		s_SkinShipResultData = skinshipResultData;
	}

	public static void SetEvolutionResultData(bool isEvolutionResult, ScreenDataLoader evolutionResultData)
	{
		s_isEvolutionResult = isEvolutionResult;
		s_SkinShipEvolutionResultData = evolutionResultData;
	}

	private void PersonalMapUpdateSkip()
	{
		if (!m_IsMapUpdateSkiped)
		{
			m_IsMapUpdateSkiped = true;
			m_PersonalMapInfo.MapUpdateStop();
		}
	}

	private IEnumerator PersonalMapUpdateEnd()
	{
		// On evolution, the effect appears after a fixed 3.5 seconds, while the label waits
		// separately for the animator to finish. m_isAnimEvolved makes CategoryWindowDispCallback
		// toggle the effect rather than the button.
		if (s_SkinShipResultData.EvolutionFlag == 1)
		{
			m_isAnimEvolved = true;
			m_PersonalMapAnimObj.SetActive(value: true);
			StartCoroutine(PersonalMapAnimAwakeLblSet());
			yield return new WaitForSeconds(3.5f);
			m_EvolutionBtnEffect.SetActive(value: true);
			m_EvolutionBtnEffectSoundRoop.Init(2.5f, 4f, true);
		}
		CommonUI.HideTapGuard();
		// When the popup is shown, its close callback takes over the unlock or tutorial step, so
		// it is done here only when no popup appears.
		if (!OnStatusUpPopup())
		{
			if (m_UserCardParamData.EvolutionState == 1)
			{
				TutorialManager.SeccondTutorialRun(TutorialManager.GuardStep.SkinshipAwaking, null);
			}
			else
			{
				InputManager.BackKeyEventLock(false);
			}
		}
	}

	private IEnumerator PersonalMapAnimAwakeLblSet()
	{
		SoundManager.PlaySE(1028u, false);
		bool isPlaying;
		while (true)
		{
			// The result is checked after a yield, so at least one frame passes. The loop ends on
			// the frame after IsAnimFinished first returns true.
			isPlaying = UserSession.IsAnimFinished(m_PersonalMapAwakeAnim, PERSONAL_MAP_ANIM_HASH, 1);
			yield return null;
			if (isPlaying)
			{
				break;
			}
		}
		m_EvolutionBtnNameLbl.SetActive(value: true);
	}

	private bool OnStatusUpPopup()
	{
		// Returns false, and shows nothing, for null or empty ids or for any id whose master rows
		// are missing, even if earlier ids were found.
		if (s_SkinShipResultData.PersonalBonusIds == null)
		{
			return false;
		}
		if (s_SkinShipResultData.PersonalBonusIds.Count == 0)
		{
			return false;
		}
		List<uint> personalBonusIds = s_SkinShipResultData.PersonalBonusIds;
		string text = string.Empty;
		for (int i = 0; i < personalBonusIds.Count; i++)
		{
			PersonalBonus personalBonus = MasterTable<PersonalBonus>.Find(personalBonusIds[i].ToString());
			if (personalBonus == null)
			{
				return false;
			}
			uint statusId = personalBonus.StatusId;
			PersonalStatusMaster personalStatusMaster = MasterTable<PersonalStatusMaster>.Find(statusId.ToString());
			if (personalStatusMaster == null)
			{
				return false;
			}
			// Alarm texts are joined with the separator and nothing trails the last one, so ids A
			// and B give "A" + SEPERATOR + "B".
			text = ((i != personalBonusIds.Count - 1) ? (text + personalStatusMaster.AlarmText + TextKeys.SEPERATOR) : (text + personalStatusMaster.AlarmText));
		}
		PopupManager.ShowSkinShipParamUpResult(TextLocalizer.GetText(TextKeys.STATUS_UP, string.Empty), text, delegate
		{
			if (TutorialManager.IsTutorialPending)
			{
				TutorialManager.TutorialProcessRun();
			}
			else if (m_UserCardParamData.EvolutionState == 1)
			{
				TutorialManager.SeccondTutorialRun(TutorialManager.GuardStep.SkinshipAwaking, null);
			}
			else
			{
				InputManager.BackKeyEventLock(false);
			}
		});
		return true;
	}

	public void OnSkinShip()
	{
		SoundManager.PlaySE(2u, false);
		// Hands the current card to the perfume-transfer menu; fading is re-enabled because the
		// fade-in callbacks turn it off.
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		dictionary.Add("userCardParamData", m_UserCardParamData);
		ScreenManager.FadeEnabled = true;
		ScreenManager.FadeOut(delegate
		{
			UnitySceneManager.LoadMenu(SceneId.SkinShipTransferPerfume, dictionary, false);
		});
	}

	/// <summary>
	/// Passed to the map panel as its evolution callback. If the card master is missing, nothing
	/// happens. Once the user confirms, the request's success goes to EvolutionSuccess.
	/// </summary>
	private void OnEvolution()
	{
		CardMaster cardMaster = MasterTable<CardMaster>.Find(m_UserCardParamData.CardId.ToString());
		if (cardMaster != null)
		{
			PopupManager.ShowEvolutionConfirmation(TextLocalizer.GetText(TextKeys.EVOLUTION, string.Empty), string.Format(TextLocalizer.GetText(TextKeys.EVO_CARD_MSG, string.Empty), cardMaster.GetDisplayName()), delegate
			{
				Hashtable hashtable = new Hashtable();
				hashtable["userID"] = UserSession.CurrentSession;
				hashtable["userCardID"] = m_UserCardParamData.UserCardId;
				hashtable["mstCardID"] = m_UserCardParamData.CardId;
				Api.Request("skinship/evolution", hashtable, EvolutionSuccess, null, true);
			});
		}
	}

	/// <summary>
	/// The map panel calls this when its category window opens or closes. After the awakening
	/// animation, only the effect and its sound follow the window. Otherwise the button shows only
	/// while the window is open and the card can evolve.
	/// </summary>
	private void CategoryWindowDispCallback(bool isDisp)
	{
		if (m_isAnimEvolved)
		{
			m_EvolutionBtnEffect.SetActive(isDisp);
			m_EvolutionBtnEffectSoundRoop.Init(2.5f, 4f, isDisp);
		}
		else if (isDisp && m_UserCardParamData.EvolutionState == 1)
		{
			m_EvolutionBtn.SetActive(value: true);
			m_EvolutionBtnSoundRoop.Init(2.5f, 4f, true);
		}
		else
		{
			m_EvolutionBtn.SetActive(value: false);
			m_EvolutionBtnSoundRoop.Init(false);
		}
	}

	private void EvolutionSuccess(object result)
	{
		// A null response ends the flow without fading or loading a scene.
		if (result != null)
		{
			s_SkinShipEvolutionResultData = new ScreenDataLoader(result);
			if (s_SkinShipEvolutionResultData != null)
			{
				ScreenManager.FadeEnabled = true;
				ScreenManager.FadeOut(StartEvolutionStory);
			}
		}
	}

	private void StartEvolutionStory()
	{
		// Both static handoffs are set before the story loads. Because of SetEvolutionResultData,
		// the next Init reads the card from ObjectValue and fades in from white.
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		dictionary.Add("story_name", s_SkinShipEvolutionResultData.TextValue);
		dictionary.Add("type", StoryScene.StoryType.AWAKENING);
		dictionary.Add("back_menu", SceneId.SkinShipEvolutionResult);
		SkinShipEvolutionResult.SetSkinShipEvolutionResultData(s_SkinShipEvolutionResultData.ObjectValue);
		SetEvolutionResultData(isEvolutionResult: true, s_SkinShipEvolutionResultData);
		UnitySceneManager.LoadScene(SceneName.Story, dictionary, true);
	}

	public void OnChange()
	{
		SoundManager.PlaySE(8u, false);
		ChangeState();
	}

	private void ChangeState(int state = 0)
	{
		// Zero toggles between the two states, and any other value forces that state, so 2 selects
		// PERSONAL.
		if (state != 0)
		{
			m_DispState = (DisplayState)state;
		}
		else
		{
			m_DispState = ((m_DispState != DisplayState.STATUS) ? DisplayState.STATUS : DisplayState.PERSONAL);
		}
		switch (m_DispState)
		{
		// Returning to status cancels the awakening display: it clears m_isAnimEvolved, hides the
		// animation, re-evaluates the button from EvolutionState and closes the category window.
		case DisplayState.STATUS:
			m_ChangeBtnNameLbl.text = TextLocalizer.GetText(TextKeys.STATUS, string.Empty);
			m_CardStatusInfo.gameObject.SetActive(value: true);
			m_PersonalMapInfo.gameObject.SetActive(value: false);
			m_isAnimEvolved = false;
			m_PersonalMapAnimObj.SetActive(value: false);
			EvolutionBtnSet(m_UserCardParamData);
			m_PersonalMapInfo.MapCategoryWindowClose();
			break;
		case DisplayState.PERSONAL:
			m_ChangeBtnNameLbl.text = TextLocalizer.GetText(TextKeys.DEVOTE, string.Empty);
			m_PersonalMapInfo.gameObject.SetActive(value: true);
			m_CardStatusInfo.gameObject.SetActive(value: false);
			break;
		}
	}

	protected override void OnBack()
	{
		base.OnBack();
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		if (m_isTransitionCardList)
		{
			// Sent only when this menu was entered with "skinshipCardList", so the card select
			// screen can return to that list.
			dictionary.Add("skinshipStatus", 1);
		}
		dictionary.Add("type", CardSelectBase.CardSelectMode.SkinShip);
		ScreenManager.FadeEnabled = true;
		ScreenManager.FadeOut(delegate
		{
			CommonUI.ShowKey();
			UnitySceneManager.LoadMenu(SceneId.CardSelectBase, dictionary, false);
		});
	}

	private void OnDestroy()
	{
		// Releases the stand sprite loaded in InitCoroutine, using the key its load callback
		// stored.
		if (m_CardStandTextureResourceKey != 0)
		{
			SpriteLoader.ReleaseResource(m_CardStandTextureResourceKey);
		}
	}
}
