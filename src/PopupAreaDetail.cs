/*
 * Fills an area-detail popup from a ScreenModel by loading the reward item's sprite, writing
 * mission labels and their flag images, spawning up to six enemy entries with type icons, and
 * localizing the sub-titles, then opening the base popup with a localized title. The handler added
 * to Closed destroys the spawned enemy entries and then calls the caller's callback. Entity ids
 * gathered by the sprite-load callback are released in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class PopupAreaDetail : PopupBase
{

    /// <summary>
    /// Keys are applied by index, so m_SubTitleText needs at least as many elements as this array.
    /// </summary>
    private static readonly string[] SUB_TITLE_TEXTS =
    {
		"battlemenu_ereainfo_reward",
		"battlemenu_ereainfo_spawninfo",
		"battlemenu_ereainfo_mission",
	};

    [SerializeField]
    private Text[] m_MissionText;

    [SerializeField]
    private Image[] m_MissionImage;

    [SerializeField]
    private UnityUIAtlas m_CommonAtlas;

    [SerializeField]
    [Header("--報酬アイテム")]
    private GameObject m_Item;

    [Header("--報酬アイテムの親")]
    [SerializeField]
    private GameObject m_ItemParent;

    [SerializeField]
    private AppearEnemyItem m_AppearEnemyItemPref;

    [SerializeField]
    private GameObject m_AppearEnemyItemParent;

    [SerializeField]
    private Text[] m_SubTitleText;

    private List<AppearEnemyItem> m_AppearEnemyItem;

    //タイトル
    private const string AREA_INFO_APPEAR_TITLE = "battlemenu_ereainfo_title";

    /// <summary>
    /// Filled by the sprite-load callback and replaced with a new list on each Open.
    /// </summary>
    private List<ulong> m_ItemEntityIds;

    public void Open(string _, ScreenModel areaData, System.Action onClosed)
    {
        //報酬アイテム
        m_ItemEntityIds = new List<ulong>();
        // The reward item is only instantiated inside this callback, which the coroutine runs once
        // the sprite has loaded, possibly after Open returns.
        StartCoroutine(SpriteLoader.LoadSpriteByKind(areaData.DataStore.RewardTypeValue, (GameConfig.ResourceCategory)areaData.DataStore.RewardType, (entityId, handle, sprite) =>
        {
            var rewardItem = Instantiate<GameObject>(m_Item);
            NumberFormatter.ItemObjAdd(m_ItemParent, rewardItem);
            rewardItem.GetComponent<RewardItem>().Init(sprite, areaData.DataStore.RewardCount, (GameConfig.ResourceCategory)areaData.DataStore.RewardType, areaData.DataStore.RewardTypeValue);

            m_ItemEntityIds.Add(entityId);
        }));

        //ミッション情報
        var missionList = AreaMissionMaster.FindByArea(areaData.AreaId);
        // m_MissionImage and areaData.Flags must be at least as long as m_MissionText; with a null
        // or empty mission list the texts keep their old value but the images are still set.
        for (int i = 0; i < m_MissionText.Length; i++)
        {
            if (missionList != null && missionList.Count > 0)
            {
                string nameLabel = string.Empty;
                // With two missions and three slots, the third slot gets an empty label.
                if (missionList.Count > i)
                {
                    nameLabel = FriendTypeText.GetMissionLabel(missionList[i]);
                }

                m_MissionText[i].text = nameLabel;

            }
            m_MissionImage[i].enabled = areaData.Flags[i];
        }

        //敵のデータ
        int APPEAR_ENEMY_ITEM_MAX = 6;
        string ENEMY_TYPE_ICON_FORMAT = "btl_icon_tipe_{0}";

        //生成数リセット
        m_AppearEnemyItem = new List<AppearEnemyItem>();
        // With eight enemies, only the first six are spawned.
        for (int i = 0; i < areaData.Enemies.Count; i++)
        {
            if (i >= APPEAR_ENEMY_ITEM_MAX)
            {
                break;
            }

            var appearEnemyItem = Instantiate<AppearEnemyItem>(m_AppearEnemyItemPref);
            // The element id is mapped to a type label, which fills the placeholder to form the
            // atlas sprite name.
            var iconName = string.Format(ENEMY_TYPE_ICON_FORMAT, FriendTypeText.GetTypeLabel((int)areaData.Enemies[i].ElementId));

            appearEnemyItem.Init(m_CommonAtlas.GetSprite(iconName), areaData.Enemies[i].Count);

            NumberFormatter.ItemObjAdd(m_AppearEnemyItemParent, appearEnemyItem.gameObject);

            m_AppearEnemyItem.Add(appearEnemyItem);
        }


        // タイトル文言設定
        for (int i = 0, size = SUB_TITLE_TEXTS.Length; i < size; ++i)
        {
            m_SubTitleText[i].text = TextLocalizer.GetText(SUB_TITLE_TEXTS[i], string.Empty);
        }

        Open(TextLocalizer.GetText(AREA_INFO_APPEAR_TITLE, string.Empty), OnEnter);
        // The handler reads m_AppearEnemyItem when it runs, so it destroys the most recent list;
        // reward items are not destroyed here.
        Closed += (_) =>
        {
            var list = m_AppearEnemyItem;
            for (int i = list.Count - 1; i >= 0; --i)
                Object.Destroy(list[i].gameObject);

            if (onClosed != null)
            {
                onClosed();
            }
        };
    }

    public void OnEnter()
    {
        SoundManager.PlaySE(6u, false);
        Close();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Null when Open was never called.
        if (m_ItemEntityIds != null)
        {
            for (int i = 0; i < m_ItemEntityIds.Count; i++)
            {
                SpriteLoader.ReleaseResource(m_ItemEntityIds[i]);
            }
        }
    }
}
