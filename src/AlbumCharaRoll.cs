/*
 * Shows an album's characters on a rotating roll driven by flick input or Roll calls, with a
 * family crest and a footer gradation that follow the union of the character at the roll index.
 * Init stores the list and toggles the arrows, crest and empty placeholder; for a non-empty list
 * it starts InitCoroutine, which loads each character's sprite from a sheet, fills the roll slots
 * and sets the starting crest and color. UpdateRollCharas is subscribed to
 * m_PosRoll.RollCompleted, so slots are refilled after each turn. Roll fades the crest and
 * gradation only when the union changes, and OnDestroy releases every sprite key collected during
 * loading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AlbumCharaRoll : MonoBehaviour {

    /// <summary>
    /// Alpha given to the crest image, both at init and as the cross-fade target color.
    /// </summary>
    private const float CREST_ALPHA = 0.5f;

    /// <summary>スクロールコンポーネント</summary>
    [SerializeField, Header("--スクロールコンポーネント")]
    private UIPositionRoll m_PosRoll;

    /// <summary>ルートオブジェ</summary>
    [SerializeField, Header("--ルートオブジェ")]
    private GameObject m_Root;

    /// <summary>家紋</summary>
    [SerializeField, Header("--家紋")]
    private UICrossFade m_Crest;

    /// <summary>下のグラデーション</summary>
    [SerializeField, Header("--下のグラデーション")]
    private Image m_FooterGradation;

    /// <summary>家紋アトラス</summary>
    [SerializeField, Header("--家紋アトラス")]
    private UnityUIAtlas m_CrestAtlas;

    /// <summary>左矢印</summary>
    [SerializeField, Header("--左矢印")]
    private GameObject m_ArrowLeft;

    /// <summary>右矢印</summary>
    [SerializeField, Header("--右矢印")]
    private GameObject m_ArrowRight;

    /// <summary>未表示オブジェ</summary>
    [SerializeField, Header("--未表示オブジェ")]
    private GameObject m_EmptyObj;

    /// <summary>
    /// Roll returns early when this is null or empty, but GetNowCharaParam and GetNowUnionID index
    /// it directly and need at least one entry.
    /// </summary>
    private List<CardListScreen> charaList;

    /// <summary>
    /// Stays null until the first InitCoroutine; that null check makes SetRollNum(0) and the
    /// RollCompleted subscription run once, so a later Init neither resets the roll nor subscribes
    /// twice. Keyed by the entry's Title.
    /// </summary>
    private Dictionary<uint, Sprite> m_CharaSprites;

    /// <summary>
    /// Loader key per Title, filled by load callbacks and released in OnDestroy.
    /// </summary>
    private Dictionary<uint, ulong> m_CharaKeys = new Dictionary<uint, ulong>();

    /// <summary>
    /// Kept so a new roll can stop the previous gradation tween before starting its own.
    /// </summary>
    private Coroutine m_FadeCoroutine;

    private void OnDestroy()
    {
        foreach (ulong id in m_CharaKeys.Values)
        {
            SpriteLoader.ReleaseResource(id);
        }
    }

	private void Update () {
        if(UserSession.IsInputEnabled())
        {
            // A left flick rolls forward (+1), a right flick rolls backward (-1).
            switch (InputManager.GetFlickDir(0))
            {
                case VirtualJoystick.Direction.Left:
                    Roll(1);
                    break;
                case VirtualJoystick.Direction.Right:
                    Roll(-1);
                    break;
                default:
                    Debug.LogError("not applicable");
                    break;
            }
        }
		
	}

    /// <summary>
    /// 回転
    /// </summary>
    /// <param name="direction">回転方向</param>
    public void Roll(int direction)
    {
        if(CollectionUtil.IsNullOrEmpty(charaList))
        {
            return;
        }

        // SE
        SoundManager.PlaySE(4u, false);

        // オブジェのオンオフ
        int offset = 0;
        // Hides one slot before turning: with PositionCount 5, direction 1 hides slot 3 and
        // direction -1 hides slot 2.
        if(direction > 0)
        {
            offset = m_PosRoll.PositionCount - 2;
        }
        else
        {
            offset = 2;
        }

        for (int i = 0; i < m_PosRoll.PositionCount; i++)
        {
            m_PosRoll.GetMoveObjectFromPoint(i).gameObject.SetActive(i != offset);
        }

        // 家紋IDのチェック用
        int beforeNum = m_PosRoll.RollIndex;
        // The union is read before and after the turn; the crest and gradation change only when
        // the two differ.
        uint beforeFamilyID = GetNowUnionID(beforeNum);

        // 回転処理
        m_PosRoll.Roll(direction);

        // 家紋IDのチェックー
        int afterNum = m_PosRoll.RollIndex;
        uint afterFamilyID = GetNowUnionID(afterNum);

        // 家紋の変更があれば、フェード処理
        if(beforeFamilyID != afterFamilyID)
        {
            // Colors are captured before the tween so the lambda blends between fixed values even
            // if the roll changes again.
            Color beforeColor = GetFamilyCrestColor(beforeNum);
            Sprite afteSprite = GetFamilyCrestSprite(afterNum);
            Color afterColor = GetFamilyCrestColor(afterNum);
            Color crestColor = afterColor;
            crestColor.a = CREST_ALPHA;

            // 家紋
            m_Crest.CrossFade(afteSprite, m_PosRoll.m_RollTime, crestColor, null);

            // 家紋カラー（下部グラデーション）
            if (m_FadeCoroutine != null) StopCoroutine(m_FadeCoroutine);
            // The gradation tween uses the same duration as the roll and the crest fade.
            m_FadeCoroutine = StartCoroutine(TweenCoroutines.Tween(m_PosRoll.m_RollTime, (float t) =>
            {
                m_FooterGradation.color = Color.Lerp(beforeColor, afterColor, t);
            }, null));
        }
    }

    public CardListScreen GetNowCharaParam()
    {
        // Mathf.Repeat wraps the unbounded roll index into the list; with 4 entries, index -1
        // gives 3 and index 5 gives 1.
        int idx = (int)Mathf.Repeat(m_PosRoll.RollIndex, charaList.Count);
        return charaList[idx];
    }

    /// <summary>
    /// 初期化
    /// </summary>
    /// <returns>初期化完了</returns>
    /// <param name="_charaList">キャラリスト</param>
    public YieldInstruction Init(List<CardListScreen> _charaList, Action onFinish = null)
    {
        charaList = _charaList;
        bool hasCharaList = !CollectionUtil.IsNullOrEmpty(charaList);

        m_Crest.gameObject.SetActive(hasCharaList);
        m_ArrowLeft.SetActive(hasCharaList);
        m_ArrowRight.SetActive(hasCharaList);
        m_EmptyObj.SetActive(!hasCharaList);
        m_FooterGradation.gameObject.SetActive(hasCharaList);
        // An empty list hides the root, calls onFinish at once and returns null, so no loading
        // happens.
        if (!hasCharaList)
        {
            m_Root.SetActive(false);
            if (onFinish != null)
                onFinish();
            return null;
        }

        // リストのオブジェクトを表示に戻しておく
        for (int i = 0; i < m_PosRoll.PositionCount; i++)
        {
            m_PosRoll.GetMoveObjectFromPoint(i).gameObject.SetActive(true);
        }

        // The returned coroutine lets the caller yield until sprites are loaded and slots are
        // filled.
        return StartCoroutine(InitCoroutine(onFinish));
    }

    /// <summary>
    /// 初期化処理（コルーチン）
    /// </summary>
    /// <returns>The coroutine.</returns>
    /// <param name="onFinish">初期化完了時に呼ぶアクション.</param>
    private IEnumerator InitCoroutine(Action onFinish)
    {
        // Paired with LoadingSubCount once loading and setup finish.
        ScreenManager.LoadingAddCount();

        // 初期化
        if (m_CharaSprites == null)
        {
            m_CharaSprites = new Dictionary<uint, Sprite>();
            m_PosRoll.SetRollNum(0);
            m_PosRoll.RollCompleted += UpdateRollCharas;
        }

        // キャラカードのロード
        yield return LoadCharaStand();

        // ロールの更新
        m_Root.SetActive(true);
        UpdateRollCharas();

        // 家紋画像とカラーの設定
        Sprite crestSprite = GetFamilyCrestSprite(m_PosRoll.RollIndex);
        Color targetColor = GetFamilyCrestColor(m_PosRoll.RollIndex);
        m_Crest.MainImage.sprite = crestSprite;
        m_Crest.MainImage.color = targetColor;
        CollectionUtil.SetAlpha(m_Crest.MainImage, CREST_ALPHA);
        m_FooterGradation.color = targetColor;

        ScreenManager.LoadingSubCount();

        if (onFinish != null)
            onFinish();
    }

    /// <summary>
    /// キャラの立ち絵を読み込む
    /// </summary>
    /// <returns>The chara stand.</returns>
    private CustomYieldInstruction LoadCharaStand()
    {
        // Counter starts at the list size and drops once per cached Title and once per load
        // callback; the returned WaitWhile ends when it reaches zero.
        int loadCount = charaList.Count;
        for (int i = 0; i < charaList.Count; i++)
        {
            uint charaID = charaList[i].Title;
            if (m_CharaSprites.ContainsKey(charaID))
            {
                loadCount--;
                continue;
            }

            StartCoroutine(SpriteLoader.LoadSpriteFromSheet(charaID, (key, state, sprite) =>
            {
                m_CharaSprites[charaID] = sprite;
                m_CharaKeys[charaID] = key;
                loadCount--;
            }));
        }

        // The wait completes only after every started load has called back.
        return new WaitWhile(() => loadCount > 0);
    }

    private Sprite GetFamilyCrestSprite(int rollNum)
    {
        return UserSession.GetUnionCrestSprite(m_CrestAtlas, GetNowUnionID(rollNum));
    }

    private Color GetFamilyCrestColor(int rollNum)
    {
        // UnionId is used as a 1-based index into UnionColors: union 1 maps to element 0.
        return UserSession.UnionColors[GetNowUnionID(rollNum) - 1];
    }

    private uint GetNowUnionID(int rollNum)
    {
        int charaIdx = (int)Mathf.Repeat(rollNum, charaList.Count);
        return MasterTable<CharacterMaster>.GetByKey(charaList[charaIdx].Title.ToString()).UnionId;
    }

    /// <summary>
    /// ロールの中身の更新
    /// </summary>
    private void UpdateRollCharas()
    {
        // Slots below centerIdx show entries at and after the roll index, the rest show entries
        // before it; with PositionCount 5, centerIdx is 3, so slots 0–2 get RollIndex+0, +1, +2
        // and slots 3–4 get RollIndex-2 and -1.
        int centerIdx = m_PosRoll.PositionCount / 2 + 1;
        for (int i = 0; i < centerIdx; i++)
        {
            SetItemState(i, m_PosRoll.RollIndex + i);
        }

        for (int i = centerIdx; i < m_PosRoll.PositionCount; i++)
        {
            SetItemState(i, m_PosRoll.RollIndex - (m_PosRoll.PositionCount - i));
        }
    }

    /// <summary>
    /// 各キャラリストの状態を設定
    /// </summary>
    /// <param name="pointIdx">ポイントの数値</param>
    /// <param name="charaIdx">charaListのIndex</param>
    private void SetItemState(int pointIdx, int charaIdx)
    {
        // Wraps negative or overflowing offsets from UpdateRollCharas into the list range.
        charaIdx = (int)Mathf.Repeat(charaIdx, charaList.Count);
        AlbumCharaItem item = m_PosRoll.GetMoveObjectFromPoint(pointIdx).GetComponent<AlbumCharaItem>();
        uint charaID = charaList[charaIdx].Title;

        item.SetCharaName(charaList[charaIdx].SubheadName);
        // A Title without a loaded sprite keeps whatever image the slot already had; only the name
        // is updated.
        if (m_CharaSprites.ContainsKey(charaID))
        {
            Sprite charaSprite = m_CharaSprites[charaID];
            item.SetCharaImage(charaSprite);
        }
    }
}
