/*
 * Shows a user's cards in a scrolling grid and fills each grid item from the card's data and its
 * master table entry. A create or update call first records the card list and clears the thumbnail
 * array and the resource key list. It then loads thumbnails sprite by sprite, and builds or
 * refreshes the grid items through the item list creator, which calls back once per index. Cards
 * obtained by limit break register their canvas group in a shared dictionary, which Update fades
 * every frame. Thumbnail resource keys are kept so they can be released when the component is
 * destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public partial class CardList : MonoBehaviour
{
    /// <summary>
    /// Template rect handed to the item list creator when the grid is first built.
    /// </summary>
    [SerializeField]
    private RectTransform m_CardGridItemRect;

	[SerializeField]
	private UtilScrollRectSe m_ScrollRectSe;

    /// <summary>
    /// Handlers subscribed per grid item that copy a thumbnail from m_CardThumnails when raised;
    /// each create or update call drops the old handlers.
    /// </summary>
    private event Action ThumnailUpdateEvent;

	public ItemListCreator GetItemListCreator
	{
		get { return m_ItemListCreator; }
	}

	public UtilScrollRectSe GetScrollRectSe
	{
		get { return m_ScrollRectSe; }
	}

    private Action<SettingsReader> m_OnClickCallback;
    /// <summary>
    /// Key of every sprite load attempt, including failed ones, so CardThumResourceRelease can
    /// release all of them.
    /// </summary>
    private List<ulong> m_CardListThumResourceKeyList;

    /// <summary>
    /// Keyed by the grid index as a string; each value must be a CanvasGroup, because Update casts
    /// every value to one.
    /// </summary>
    private Dictionary<string, System.Object> m_BlinkCanvasDic = new Dictionary<string, System.Object>();
    /// <summary>
    /// m_BlinkAlphaValue and m_BlinkTime are shared by all blinking items, so they all fade in
    /// step.
    /// </summary>
    private float m_BlinkAlphaValue;
    private float m_BlinkTime;

    private static readonly Color32 SPECIAL_SKILL_OUTLINE_COLOR = new Color32(221, 0, 0, 255);
    private static readonly Color32 NORMAL_SKILL_OUTLINE_COLOR = new Color32(221, 184, 0, 255);
    private static readonly Color32 COVER_COLOR_RED = new Color32(212, 31, 31, 127);
    private static readonly Color32 COVER_COLOR_GREEN = new Color32(31, 212, 86, 127);
    private static readonly Color32 COVER_COLOR_BLUE = new Color32(31, 74, 212, 127);
    private static readonly Color32 LINE_COLOR_RED =new Color32(149, 7, 7, 127);
    private static readonly Color32 LINE_COLOR_GREEN = new Color32(30, 149, 7, 127);
    private static readonly Color32 LINE_COLOR_BLUE = new Color32(7, 40, 148, 127);

	[SerializeField]
	private ItemListCreator m_ItemListCreator;


    const string TYPE_COLOR_ICON_NAME = "cad_icon_type_{0}";
    const string SUB_CARD_NAME_FORMAT = "[{0}]";
    const string TYPE_ICON_NAME_FORMAT = "cad_ribbon_{0}";
    const string TYPE_ICON_NAME_EVOLUTION = "evolution";
    const string TYPE_ICON_BREAKAWAY = "betrayal";
    const string SKILL_COVER_NORMAL = "cad_base_skill_yellow";
    const string SKILL_COVER_SPECIAL = "cad_base_skill_red";
    const string TYPE_ICON_NEW = "new";
    const float BLINK_TIME_LIMIT = 10000f;
    const string FRAME_FORMAT_NAME = "cad_flame_strip_{0}";
    const string FRAME_EVOLUTION_NAME = "evilution";
    const string FRAME_NORMAL_NAME = "normal";
    const string SPECIAL_SKILL_ICON_BASE_NAME = "cad_icon_{0}";
    const string SPECIAL_SKILL_ICON_ITEMGET_UP = "itemget_up";
    const string SPECIAL_SKILL_ICON_STATUS_UP = "status_up";
    const string TYPE_COLOR_BASE_IMG_NAME = "cad_base_type";
    const string TYPE_COLOR_BASE_2_IMG_NAME = "cad_base_type_2";

    private Sprite[] m_CardThumnails; //카드 리스트 내부에 속해있는 카드 섬네일 내부적으로 로딩하여 들고 있는다.
    private Sprite[] m_MaxLimitBreakItemThumnails; //최초 획득
    /// <summary>
    /// Index of the last thumbnail that loaded; CheckCompleteThumanilLoad uses it to pick the next
    /// card to load.
    /// </summary>
    private int m_ThumanilIndex;
    /// <summary>
    /// Status page shown on every grid item, cycled through 0 to 3 by OnDispAddChange.
    /// </summary>
    private int m_DispType = 0;
    /// <summary>
    /// Running count shown on max limit break items; UserListItemInit resets it to the page size
    /// before each item.
    /// </summary>
    private int m_MaxLimitBreakCardCount = GameConfig.PageSizeSmall;
    private List<CardData3> m_CardParamList = new List<CardData3>();

	void Start()
    {
        // A start time of 1 puts PingPong at its peak of 1 on the first blinking frame.
        m_BlinkAlphaValue = 0f;
        m_BlinkTime = 1f;
	}
	
	void Update()
    {
        // Skips all work while no grid item is registered to blink.
        if (m_BlinkCanvasDic.Count == 0) return;

        m_BlinkTime += BattleManager.masterDeltaTime;

        // PingPong with length 1 rises from 0 to 1 and falls back over a period of 2 seconds, and
        // the cubic ease shapes that ramp.
        float tempValue = Mathf.PingPong(m_BlinkTime, 1f);
        m_BlinkAlphaValue = UtilBattle.Ease_Cubic_Out(tempValue, 0f, 1f, 1f);

        // Iterates a copy of the keys and only writes the alpha of each stored CanvasGroup; the
        // dictionary itself is not changed.
        List<string> keyNameList = new List<string>(m_BlinkCanvasDic.Keys);

        for (int i = 0; i < keyNameList.Count; i++)
        {
            CanvasGroup tempCanvasGroup = (CanvasGroup)m_BlinkCanvasDic[keyNameList[i]];
            tempCanvasGroup.alpha = m_BlinkAlphaValue;
        }

        // Wraps the timer to keep it bounded; 10000 is a multiple of the 2 second period, so the
        // phase is kept, e.g. 10000.3 becomes 0.3 and gives the same alpha.
        if (m_BlinkTime >= BLINK_TIME_LIMIT)
        {
            m_BlinkTime -= BLINK_TIME_LIMIT;
        }
	}

	public void UserListCreate(List<CardData3> userCardParamList, List<System.Action<CardGridItem>> onClickCallbackList, int initThumnailLoadCount, List<System.Action<CardGridItem>> onLongClickCallbackList, System.Action createEndCallback = null, bool isGacha = false)
    {
        StartCoroutine(UserListCreateCoroutine(userCardParamList, onClickCallbackList,initThumnailLoadCount, onLongClickCallbackList, createEndCallback, isGacha));
    }

    IEnumerator UserListCreateCoroutine(List<CardData3> userCardParamList, List<System.Action<CardGridItem>> onClickCallbackList, int initThumnailLoadCount,  List<System.Action<CardGridItem>> onLongClickCallbackList, System.Action createEndCallback = null, bool isGacha = false)
	{
        // The shared list is read later by the thumbnail loaders and by SetGachaResultEffect when
        // it counts earlier cards.
        m_CardParamList = userCardParamList;
        ThumnailUpdateEvent = null;
        m_CardThumnails = new Sprite[userCardParamList.Count];
        m_CardListThumResourceKeyList = new List<ulong>();
        
        // Only the draw result path loads item sprites for max limit break results; elsewhere the
        // array stays null and SetGachaResultEffect skips that image.
        if (isGacha == true)
        {
            m_MaxLimitBreakItemThumnails = new Sprite[userCardParamList.Count];

            // Starts at index 1, and only cards with ObtainType 8 get a sprite; other entries stay
            // null.
            for (int i = 1; i < userCardParamList.Count; i++)
            {
                if (userCardParamList[i].ObtainType == 8)
                {
                    // Needs GetItemsRaw2 to hold at least one item for such a card, and waits for
                    // each load before going on.
                    yield return StartCoroutine(SpriteLoader.LoadSpriteByToken(userCardParamList[i].GetItemsRaw2()[0].ItemId, (keyID, bundleFileName, bundleSpriteObj) =>
                    {
                        if (bundleSpriteObj != null)
                        {
                            m_MaxLimitBreakItemThumnails[i] = bundleSpriteObj;
                        }
                    }));
                }
            }
        }
        
        //썸네일 로딩
        yield return InitThumnailLoad(initThumnailLoadCount);

        // Not awaited: it loads the card at initThumnailLoadCount (just past the first batch)
        // while the grid is built.
        StartCoroutine(UpdateThumnailLoad(initThumnailLoadCount - 1));

        // Every item is built with a null image, so UserListItemInit subscribes it to
        // ThumnailUpdateEvent rather than setting a thumbnail now.
        m_ItemListCreator.CreateInstant(userCardParamList.Count, m_CardGridItemRect,
			(index, gameObject) =>
			{
				CardGridItem cardGridItem = gameObject.GetComponent<CardGridItem>();
                // The click and long-click lists are read by the same index as the card list, so
                // both must hold at least as many entries as there are cards; the draw result passes
                // no long-click list.
                UserListItemInit(cardGridItem, index, userCardParamList[index], null, onClickCallbackList[index], onLongClickCallbackList != null ? onLongClickCallbackList[index] : null);

				return;
			});

        // Applies the current display type to the new items without the click sound.
        OnDispChange(false);

        if (createEndCallback != null)
        {
            createEndCallback();
        }
	}
    
	public void UserListCreate(List<CardData3> userCardParamList, List<System.Action<CardGridItem>> onClickCallbackList, System.Action<int, CardGridItem> onCustomInit, int initThumnailLoadCount, List<System.Action<CardGridItem>> onLongClickCallbackList, System.Action createEndCallback = null)
    {
        StartCoroutine(UserListCreateCoroutine(userCardParamList, onClickCallbackList, onCustomInit, initThumnailLoadCount, onLongClickCallbackList, createEndCallback));
    }

	/// <summary>
	/// Same as the draw result variant, but with no item sprite loading and no follow-up thumbnail
	/// load. Each item also gets onCustomInit after the standard setup, and the long-click list is
	/// indexed directly, so it must not be null.
	/// </summary>
	IEnumerator UserListCreateCoroutine(List<CardData3> userCardParamList, List<System.Action<CardGridItem>> onClickCallbackList, System.Action<int, CardGridItem> onCustomInit, int initThumnailLoadCount, List<System.Action<CardGridItem>> onLongClickCallbackList, System.Action createEndCallback = null)
	{
        m_CardParamList = userCardParamList;

		ThumnailUpdateEvent = null;
		m_CardThumnails = new Sprite[userCardParamList.Count];
		m_CardListThumResourceKeyList = new List<ulong>();
		//썸네일 로딩
		yield return StartCoroutine(InitThumnailLoad(initThumnailLoadCount));

		m_ItemListCreator.CreateInstant(userCardParamList.Count, m_CardGridItemRect,
			(index, gameObject) =>
			{
				CardGridItem cardGridItem = gameObject.GetComponent<CardGridItem>();
				// onCustomInit runs after the standard setup, so what it sets on the grid item
				// replaces what UserListItemInit set.
				UserListItemInit(cardGridItem, index, userCardParamList[index], null, onClickCallbackList[index], onLongClickCallbackList[index]);
				if (onCustomInit != null)
					onCustomInit(index, cardGridItem);

				return;
			});

		if (createEndCallback != null)
		{
			createEndCallback();
		}
	}


    /// <summary>
    /// Loads thumbnails for the first max cards one after another, stopping at the list end; with
    /// max 0 nothing loads.
    /// </summary>
    IEnumerator InitThumnailLoad(int max)
    {
        for (int i = 0; i < max; i++)
        {
            if (i >= m_CardParamList.Count)
                break;

			yield return StartCoroutine(SpriteLoader.LoadSpriteByToken(m_CardParamList[i].CardId, (keyID, resourceHandle, sprite) =>
			{
				// The key is recorded before the null check, so failed loads are still released
				// later.
				m_CardListThumResourceKeyList.Add(keyID);

				if (sprite == null)
				{
					return;
				}
				m_CardThumnails[i] = sprite;
				// Advances only on success, so m_ThumanilIndex is the highest index whose sprite
				// arrived.
				m_ThumanilIndex = i;
			}));
		}
    }

    IEnumerator UpdateThumnailLoad(int count)
    {
		// Loads only the single card at count + 1, when the list has one there.
		if (count + 1 >= m_CardParamList.Count) yield break;
		// Example: with 10 cards, count 3 loads card 4, and count 8 or more loads nothing.
		yield return StartCoroutine(SpriteLoader.LoadSpriteByToken(m_CardParamList[count + 1].CardId, (keyID, resourceHandle, sprite) =>
        {
            // Recorded even when the sprite is null, matching InitThumnailLoad.
            m_CardListThumResourceKeyList.Add(keyID);

            if (sprite == null)
            {
                return;
            }
            m_CardThumnails[count + 1] = sprite;
            m_ThumanilIndex = count + 1;
            ++count;
        }));
    }

	/// <summary>
	/// Returns null for a card whose thumbnail has not loaded, and throws for an index outside the
	/// current list.
	/// </summary>
	Sprite GetThumnailCallback(int count)
	{
        return m_CardThumnails[count];
	}

    /// <summary>
    /// Each call loads at most the one card after m_ThumanilIndex, e.g. with index 4 of 10 it loads
    /// card 5. A failed load leaves the index unchanged, so the next call retries the same card.
    /// </summary>
    public void CheckCompleteThumanilLoad()
    {
        if (m_ThumanilIndex >= m_CardParamList.Count - 1)
            return;

        StartCoroutine(UpdateThumnailLoad(m_ThumanilIndex));
    }

	public void UserListUpdate(List<CardData3> userCardParamList, List<System.Action<CardGridItem>> onClickCallbackList, int initThumnailLoadCount, List<System.Action<CardGridItem>> onLongClickCallbackList, System.Action createEndCallback = null)
    {
        StartCoroutine(UserListUpdateCoroutine(userCardParamList, onClickCallbackList, initThumnailLoadCount, onLongClickCallbackList, createEndCallback));
    }

    /// <summary>
    /// Unlike creation, it loads no initial batch and only starts a load of the card at
    /// initThumnailLoadCount + 1. Grid objects are refreshed through UpdateContents, and both
    /// callback lists are indexed directly.
    /// </summary>
    IEnumerator UserListUpdateCoroutine(List<CardData3> userCardParamList, List<System.Action<CardGridItem>> onClickCallbackList, int initThumnailLoadCount, List<System.Action<CardGridItem>> onLongClickCallbackList, System.Action createEndCallback = null)
	{

        m_CardParamList = userCardParamList;
        ThumnailUpdateEvent = null;
        m_CardThumnails = new Sprite[userCardParamList.Count];
        m_CardListThumResourceKeyList = new List<ulong>();
        // Not awaited, so createEndCallback can run before that thumbnail arrives.
        StartCoroutine(UpdateThumnailLoad(initThumnailLoadCount));
        m_ItemListCreator.UpdateContents(userCardParamList.Count,
            (index, gameObject) =>
            {
                CardGridItem cardGridItem = gameObject.GetComponent<CardGridItem>();
                UserListItemInit(cardGridItem, index, userCardParamList[index], null, onClickCallbackList[index], onLongClickCallbackList[index]);
            });

        if (createEndCallback != null)
        {
            createEndCallback();
        }

        // Nothing in the body yields, so all the work finishes within the StartCoroutine call.
        yield break;
    }

    /// <summary>
    /// Resets the grid item and binds its index, data and callbacks. A card with id 0 is shown as
    /// an empty slot with no long-click handler, and the remaining fields are filled only for a
    /// real card. That needs a CardMaster entry for its id.
    /// </summary>
    void UserListItemInit(CardGridItem cardGridItem, int index, CardData3 userCardParam, Sprite cardImg, Action<CardGridItem> onClickCallback, Action<CardGridItem> onLongClickCallback)
    {
        // Resetting here makes the max limit break count in SetGachaResultEffect start from the
        // page size for each item.
        m_MaxLimitBreakCardCount = GameConfig.PageSizeSmall;

        cardGridItem.Init();

        //카드가 클릭하였을 경우 실행 
		cardGridItem.SetIndex(index);
		cardGridItem.SetCallback(userCardParam);
        cardGridItem.SetOnClickCallback(onClickCallback);

        // Card id 0 marks an empty slot, so none of the master data lookups below run for it.
        if (userCardParam.CardId == 0)
        {
            cardGridItem.SetOnLongClickCallback(null);
            cardGridItem.ShowEmptyMode();
        }
        else
        {
            cardGridItem.SetOnLongClickCallback(onLongClickCallback);
            cardGridItem.ShowNormalMode();

			CardMaster mstData = MasterTable<CardMaster>.Get(userCardParam.CardId.ToString());

            //이름
            cardGridItem.SetCardNameLbl(mstData.CardName);

            if (string.IsNullOrEmpty(mstData.CardNickname) == false)
                cardGridItem.SetSubCardNameLbl(string.Format(SUB_CARD_NAME_FORMAT, mstData.CardNickname));
            else
                cardGridItem.SetSubCardNameLbl(string.Empty);

            //레벨 /만렙 = 빨간색 표시
            cardGridItem.SetLevelLbl(userCardParam.Level, userCardParam.MaxLevel, userCardParam.LimitBreakNum >= userCardParam.MaxLimitBreakNum);

            //전투력
            cardGridItem.SetTotalScoreLbl(userCardParam.Power);

            //HP ATK DEF SPD TOTAL
            cardGridItem.SetHpLbl(userCardParam.Hp);
            cardGridItem.SetAtkLbl(userCardParam.Atk);
            cardGridItem.SetDefLbl(userCardParam.Def);
            cardGridItem.SetSpdLbl(userCardParam.Spd);

            cardGridItem.SetThumnailImg(cardImg);

            // Rarity 3 and above use the first base image; lower rarities use the _2 variant.
            cardGridItem.SetTypeColorBaseImg(mstData.CardRare >= 3 ? TYPE_COLOR_BASE_IMG_NAME : TYPE_COLOR_BASE_2_IMG_NAME);

            // The handler reads m_CardThumnails when the event is raised, so it picks up whatever
            // sprite has loaded for this index by then.
            if (cardImg == null)
                ThumnailUpdateEvent += () => cardGridItem.SetThumnailImg(m_CardThumnails[index]);

            cardGridItem.SetTypeColorIcon(string.Format(TYPE_COLOR_ICON_NAME, FriendTypeText.GetTypeName(mstData.ElementId)));

            SetEvolveUISet(mstData, cardGridItem, userCardParam);

            // The special skill icon is set only for nonzero IconType; the name comes back empty
            // for types other than 1 and 2.
            if (userCardParam.IconType != 0)
            {
                cardGridItem.SetSpecialSkillIcon(GetSpeciallIconName(userCardParam.IconType));
            }

            ChangeSkillLayoutSet(cardGridItem, userCardParam);

            SetCoverAndLineColor(mstData, cardGridItem, userCardParam);

            SetPersonalMap(cardGridItem, userCardParam);

            cardGridItem.SetStoryReleaseCount(userCardParam.OpenStoryCount, userCardParam.MaxStoryCount);

            // Runs last, so a new card's ribbon replaces any evolution or breakaway ribbon set in
            // SetEvolveUISet.
            SetGachaResultEffect(cardGridItem, index, userCardParam);
        }   
    }

    private void SetCoverAndLineColor(CardMaster _mstData, CardGridItem _gridItem, CardData3 _userCardParam)
    {
        _gridItem.SetTypeColorCover(GetCoverColor(_mstData.ElementId));
        _gridItem.SetFlameImg(GetFlameImg(_userCardParam.EvolutionState));
        _gridItem.SetTypeBoderLine(GetLineColor(_mstData.ElementId));

		_gridItem.SetSkillName(_mstData.CardSkillName);
		_gridItem.SetSkillDesc(_userCardParam.SkillInfo);
    }

    /// <summary>
    /// The total is floored to a whole number before display. The point list is built from a copy
    /// of the per-card values.
    /// </summary>
    private void SetPersonalMap(CardGridItem _gridItem, CardData3 _userCardParam)
    {
        int mapValue = Mathf.FloorToInt(_userCardParam.PersonalValueTotal / 100f * 100f);
        _gridItem.SetPersonalMapTotalValue(mapValue);
        _gridItem.SetPersonalMap(GetPersonalMapValue(_userCardParam.PersonalValueList));
    }

    /// <summary>
    /// Uses the same nonzero IconType test as the special skill icon, so cards with that icon get
    /// the red outline and cover and all others get the yellow ones.
    /// </summary>
    private void ChangeSkillLayoutSet(CardGridItem _gridItem, CardData3 _userCardParam)
    {
        if (_userCardParam.IconType != 0)
        {
            _gridItem.SetSkillNameOutline((Color)SPECIAL_SKILL_OUTLINE_COLOR);
            _gridItem.SetSkillCover(SKILL_COVER_SPECIAL);
        }
        else
        {
            _gridItem.SetSkillNameOutline((Color)NORMAL_SKILL_OUTLINE_COLOR);
            _gridItem.SetSkillCover(SKILL_COVER_NORMAL);
        }
    }

    private void SetEvolveUISet(CardMaster _mstData, CardGridItem _gridItem, CardData3 _userCardParam)
    {
        // State 2 gets the evolved icon and frame, while state 1 below only gets the evolution
        // ribbon.
        if (_userCardParam.EvolutionState == 2) //진화
        {
            _gridItem.SetEvolvedTypeColorIcon(string.Format(TYPE_COLOR_ICON_NAME, FriendTypeText.GetTypeName(_mstData.ElementId)));
            _gridItem.SetEvolvedFlame();
        }

        _gridItem.SetRareIcon(_mstData.CardRare);

        if (_userCardParam.EvolutionState == 1)
        {
            _gridItem.SetTypeIcon(string.Format(TYPE_ICON_NAME_FORMAT,TYPE_ICON_NAME_EVOLUTION));
        }

        // Checked after evolution, so a card that is both evolved and broken away ends with the
        // betrayal ribbon as the last one set.
        if (_userCardParam.BreakawayState == 1 || _userCardParam.BreakawayState == 2)
        {
            _gridItem.SetTypeIcon(string.Format(TYPE_ICON_NAME_FORMAT,TYPE_ICON_BREAKAWAY));
            _gridItem.SetBreakAwayCover();
        }
    }

    /// <summary>
    /// Sets draw result decorations by ObtainType: 2 is a limit break, 3 a max limit break with
    /// shards, and 1 a new card. Types 2 and 3 also register the item's canvas group for blinking.
    /// </summary>
    private void SetGachaResultEffect(CardGridItem _gridItem, int _index, CardData3 _userCardParam)
    {
        switch (_userCardParam.ObtainType)
        {
            case 2: //획득
                _gridItem.SetLimitBreak(_userCardParam.LimitBreakNum);
                // The key check keeps a refreshed item at the same index from adding a duplicate
                // key, which Dictionary.Add would reject with an exception.
                if (m_BlinkCanvasDic.ContainsKey(_index.ToString()) == false)
                    m_BlinkCanvasDic.Add(_index.ToString(), _gridItem.GetLimitBreakItem());
                break;
            case 3: //최초 획득(최돌)
                {
                    // Type 3 cards need at least one entry in Items, from which the shard id and
                    // count are taken.
                    uint tempShardID = _userCardParam.Items[0].ItemId;
                    int tempShardCount = _userCardParam.Items[0].Count;

                    List<CardData3> tempList = m_CardParamList;

                    // Counts the cards with the same id and type 3 up to and including this index,
                    // on top of the page size base. Example: with base B and such cards at 0 and
                    // 3, index 3 shows B + 2.
                    for(int i=0;i < tempList.Count;i++)
                    {
                        if (i > _index)
                            break;

                        if(tempList[i].CardId == _userCardParam.CardId && tempList[i].ObtainType == 3)
                        {
                            m_MaxLimitBreakCardCount++;
                        }
                    }

                    if (m_MaxLimitBreakItemThumnails != null)
                        _gridItem.SetMaxLimitBreakItem(m_MaxLimitBreakItemThumnails[_index], m_MaxLimitBreakCardCount, tempShardCount);

                    if (m_BlinkCanvasDic.ContainsKey(_index.ToString()) == false)
                        m_BlinkCanvasDic.Add(_index.ToString(), _gridItem.GetMaxLimitBreakItem());
                }
                break;
            case 1: //신규
                {
                    _gridItem.SetTypeIcon(string.Format(TYPE_ICON_NAME_FORMAT,TYPE_ICON_NEW));
                }
                break;
            case 0:
            default:
                break;
        }
    }

    string GetFlameImg(int evolutionState)
    {
        if (evolutionState == 2)
        {
            return string.Format(FRAME_FORMAT_NAME,FRAME_EVOLUTION_NAME);
        }
        else
        {
            return string.Format(FRAME_FORMAT_NAME, FRAME_NORMAL_NAME);
        }
    }

    /// <summary>
    /// Maps the element id to a translucent cover colour; ids other than red, green and blue give
    /// white.
    /// </summary>
    private Color32 GetCoverColor(int cardType)
    {
        Color32 retColor = Color.white;
        switch ((GameConfig.CardColor)cardType)
        {
            case GameConfig.CardColor.RED:
                retColor = COVER_COLOR_RED;
                break;
            case GameConfig.CardColor.GREEN:
                retColor = COVER_COLOR_GREEN;
                break;
            case GameConfig.CardColor.BLUE:
                retColor = COVER_COLOR_BLUE;
                break;
            default:
                break;
        }

        return retColor;
    }

    /// <summary>
    /// Same mapping as GetCoverColor but with the darker border line colours, also falling back to
    /// white.
    /// </summary>
    private Color32 GetLineColor(int cardType)
    {
        Color32 retColor = Color.white;
        switch ((GameConfig.CardColor)cardType)
        {
            case GameConfig.CardColor.RED:
                retColor = LINE_COLOR_RED;
                break;
            case GameConfig.CardColor.GREEN:
                retColor = LINE_COLOR_GREEN;
                break;
            case GameConfig.CardColor.BLUE:
                retColor = LINE_COLOR_BLUE;
                break;
            default:
                break;
        }

        return retColor;
    }

    string GetSpeciallIconName(int type)
    {
        string retValue = string.Empty;
        switch (type)
        {
            case 2: //드랍UP, itemget_up
                retValue = string.Format(SPECIAL_SKILL_ICON_BASE_NAME, SPECIAL_SKILL_ICON_ITEMGET_UP);
                break;
            case 1: // 능력치, status_up
                retValue = string.Format(SPECIAL_SKILL_ICON_BASE_NAME, SPECIAL_SKILL_ICON_STATUS_UP);
                break;
            default:
                break;
        }

        return retValue;
    }

	/// <summary>
	/// Wraps each content object's CardGridItem component in the order the list creator returns
	/// them.
	/// </summary>
	public List<CardGridItem> GetItemList()
	{
		List<GameObject> retList = m_ItemListCreator.GetContents();
		List<CardGridItem> returnValue = new List<CardGridItem>();
		
		for (int i = 0; i < retList.Count; i++)
		{
			returnValue.Add(retList[i].GetComponent<CardGridItem>());
		}

		return returnValue;
	}

	/// <summary>
	/// Releases every recorded key, including those of failed loads; the key list itself is left as
	/// it is.
	/// </summary>
	public void CardThumResourceRelease()
	{
		if (m_CardListThumResourceKeyList != null)
		{
			for (int i = 0; i < m_CardListThumResourceKeyList.Count; i++)
			{
				SpriteLoader.ReleaseResource(m_CardListThumResourceKeyList[i]);
			}
		}
	}
    /// <summary>
    /// Works on a copy, so the adjustment does not touch the card's own value list.
    /// </summary>
    public List<Vector2> GetPersonalMapValue(List<int> mapValueList)
    {
        List<int> tempList = new List<int>(mapValueList);
        PersonalMapConverter.MapAdjustmenValue(tempList);
        return PersonalMapConverter.ConvertCoordinateList(tempList, 355);
    }

    public void OnDispChange(bool isSE = true)
    {
		if (isSE == true)
		{
			SoundManager.PlaySE(8);
		}
        List<GameObject> tempList = m_ItemListCreator.GetContents();

        for(int i=0;i<tempList.Count;i++)
        {
            CardGridItem item = tempList[i].GetComponent<CardGridItem>();
            item.StatusTypeChange(m_DispType);
        }
    }

    /// <summary>
    /// Cycles the display type 0, 1, 2, 3 and back to 0, e.g. 3 becomes 4 and is reset to 0.
    /// </summary>
    public void OnDispAddChange(bool isSE = true)
    {
        m_DispType++;

        if (m_DispType > 3)
            m_DispType = 0;

		OnDispChange(isSE);
    }

    /// <summary>
    /// Passes the index bound by SetIndex in UserListItemInit, which is the card list index rather
    /// than the position in the content list.
    /// </summary>
    public void UpdataDispItem(System.Action<int, CardGridItem> onUpdate)
    {
        List<GameObject> tempList = m_ItemListCreator.GetContents();

        for (int i = 0; i < tempList.Count; i++)
        {
            CardGridItem item = tempList[i].GetComponent<CardGridItem>();
            onUpdate.Invoke(item.Index, item);
        }
    }

	/// <summary>
	/// Returns the thumbnail resources loaded for this list when the component goes away.
	/// </summary>
	private void OnDestroy()
	{
		CardThumResourceRelease();
	}
}
