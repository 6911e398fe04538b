/*
 * Builds a login-bonus calendar: Init stores the bonus data, fills a pool with one item per letter
 * except the last, gives that letter to a separate final-day item, and stamps the days before
 * today. LoadResources loads every item's resources and finishes once all callbacks have fired.
 * PlayStamp animates today's slot. Both read the pool and BonusInfo that Init sets, so Init must
 * run first.
 */
using UnityEngine;
using System.Collections;

public class LoginBonusGroup : MonoBehaviour
{
    [SerializeField, Header("--項目プレハブSサイズ")]
    LoginBonusItem m_ItemPrefabS;
    [SerializeField, Header("--項目プレハブMサイズ")]
    LoginBonusItem m_ItemPrefabM;

    [SerializeField, Header("--項目グリッド")]
    GridGroup m_Grid;

    [Header("--最終日項目"), SerializeField]
    LoginBonusItem m_LastItem;

    ComponentPool<LoginBonusItem> m_ItemList;

    private RectTransform m_RectTransform;
    public BonusData BonusInfo { get; private set; }

    private BonusContext m_BonusKind;
    public BonusContext CurrentBonusKind { get { return m_BonusKind; } private set { m_BonusKind = value; } }

    public void Init(BonusData data, BonusContext kind)
    {
        BonusInfo = data;
        this.CurrentBonusKind = kind;

        // プレハブ作成
        LoginBonusItem prefab = null;
        switch (this.CurrentBonusKind)
        {
            case BonusContext.Normal: prefab = this.m_ItemPrefabS; break;
            case BonusContext.Beginner: prefab = this.m_ItemPrefabM; break;
            case BonusContext.Special: prefab = this.m_ItemPrefabS; break;
        }

        // The last letter is left out here. With 7 letters the pool holds 6 items, and index 6 is
        // shown by m_LastItem.
        this.m_ItemList = new ComponentPool<LoginBonusItem>(prefab, BonusInfo.Letters.Count - 1, m_Grid.transform, false);
        for (int index = 0; index < this.m_ItemList.Count; index++)
        {
            this.m_ItemList[index].Init(BonusInfo.Letters[index], index);
            // Only days before today are pre-stamped. With LoginCount 3, items 0 and 1 show stamps
            // and item 2 waits for PlayStamp.
            this.m_ItemList[index].SetStampEnable(index < (BonusInfo.LoginCount - 1));
        }

        //最終日アイテム
        int lastindex = BonusInfo.Letters.Count;
        this.m_LastItem.Init(BonusInfo.Letters[lastindex - 1], lastindex - 1);
        this.m_LastItem.SetStampEnable(false);

        if (this.CurrentBonusKind == BonusContext.Special)
        {
            this.ApplySpecialLayout();
        }

        this.m_Grid.m_RepositionNow = true;
    }

    IEnumerator LoadResourcesRoutine(System.Action onComplete)
    {
        // Null letters start no load, so they are subtracted at once. The wait below then ends
        // when every started load has called back.
        int Loadcnt = this.m_ItemList.Count + 1; //項目分 + 最終日

        for (int i = 0; i < this.m_ItemList.Count; ++i)
        {
            if (BonusInfo.Letters[i] == null)
            {
                --Loadcnt;
                continue;
            }
            this.m_ItemList[i].LoadResource(() => --Loadcnt);
        }
        if (BonusInfo.Letters[BonusInfo.Letters.Count - 1] == null)
        {
            --Loadcnt;
        }
        else
        {
            this.m_LastItem.LoadResource(() => --Loadcnt);
        }

        yield return new WaitWhile(() => (Loadcnt > 0));

        if (onComplete != null)
        {
            onComplete();
        }
    }

    public CustomYieldInstruction PlayStamp()
    {
        int num = (BonusInfo.LoginCount - 1);
        if (num >= BonusInfo.Letters.Count)
        {
            return null;
        }
        // An index past the pool means the final day. With 7 letters, LoginCount 7 gives num 6 and
        // stamps the last item, while LoginCount 8 returns null.
        if (num >= this.m_ItemList.Count)
        {
            return this.m_LastItem.PlayStamp();
        }
        return this.m_ItemList[num].PlayStamp();
    }

    public RectTransform CachedRectTransform
    {
        get
        {
            return this.m_RectTransform ?? (this.m_RectTransform = base.GetComponent<RectTransform>());
        }
    }

    private void ApplySpecialLayout()
    {
        if (this.m_ItemList.Count >= 5)
        {
            // Lists of 5 or more split into two rows: 7 items gives (7+1)/2 = 4 per line. Below 5
            // the grid keeps its own limit.
            this.m_Grid.m_MaxPerLine = (this.m_ItemList.Count + 1) / 2;
        }
        this.m_Grid.m_RepositionNow = true;
    }

    public UnityEngine.YieldInstruction LoadResources(System.Action onComplete)
    {
        return base.StartCoroutine(this.LoadResourcesRoutine(onComplete));
    }
}
