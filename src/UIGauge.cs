/*
 * A Unity UI gauge that shows a value from 0 to 1 by resizing a separate fill RectTransform inside
 * this object's own RectTransform. Setting Direction pins the fill rect's anchors and pivot to the
 * edge where filling starts. Setting Amount then sizes the fill rect along the chosen axis from
 * this object's own size. Set Direction before Amount so the fill grows from the intended edge.
 * Both setters store their value and then do nothing else while no fill rect is assigned.
 */
using UnityEngine;

/// <summary>
/// UI Widget として利用するゲージ.
/// RectTransform に設定した LayoutGroup からの影響を受けることに注意．
/// </summary>
[ExecuteInEditMode, RequireComponent(typeof(RectTransform))]
public class UIGauge : MonoBehaviour
{
    #region Public Enums

    public enum FillDirection
    {
        LeftToRight,    // 左から右.
        RightToLeft,    // 右から左.
        TopToBottom,    // 上から下.
        BottomToTop,    // 下から上.
    };

    #endregion

    #region Inspector.

    /// <summary>
    /// ゲージ用 RectTransfom. グループ化して、共通の回転移動拡大縮小させるのもいいと思います.
    /// </summary>
    [SerializeField, Header("--ゲージ用オブジェ")]
    private RectTransform m_GaugeObj;

    /// <summary>
    /// ゲージが増えていく方向.
    /// </summary>
    [SerializeField, Header("--ゲージの増える方向")]
    private FillDirection m_Direction = FillDirection.LeftToRight;

    /// <summary>
    /// 現在のゲージ量.
    /// スライダー上で確認用に表示されているので基本的にインスペクタからこれを変更する必要はありません.
    /// </summary>
    [SerializeField, Range(0f, 1f), Header("--ゲージ量")]
    private float m_Amount = 0.0f;

    #endregion

    #region Private Valuables

    /// <summary>
    /// 自分自身の RectTransform コンポーネントキャッシュ.
    /// </summary>
    private RectTransform myRectTransform;

    #endregion

    #region Public Valuables

    /// <summary>
    /// ゲージ用 RectTransfom. グループ化して、共通の回転移動拡大縮小させるのもいいと思います.
    /// </summary>
    public RectTransform FillRect
    {
        // May be null until assigned in the inspector; every setter checks this before touching
        // it.
        get { return m_GaugeObj; }
    }

    /// <summary>
    /// ゲージが増えていく方向.
    /// </summary>
    public FillDirection Direction
    {
        get { return m_Direction; }
        set
        {
            // Stored before the null check, so a later Amount set picks the new axis even when no
            // fill rect exists yet.
            m_Direction = value;
            if (FillRect == null)
            {
                return;
            }

            // Anchor min and max meet at one point, so the fill rect's sizeDelta is its real size;
            // the pivot on the start edge makes resizing grow away from that edge.
            switch (m_Direction)
            {
                case FillDirection.LeftToRight:
                    FillRect.anchorMax = new Vector2(0, 0.5f);
                    FillRect.anchorMin = new Vector2(0, 0.5f);
                    FillRect.pivot = new Vector2(0, 0.5f);
                    break;
                case FillDirection.RightToLeft:
                    FillRect.anchorMax = new Vector2(1, 0.5f);
                    FillRect.anchorMin = new Vector2(1, 0.5f);
                    FillRect.pivot = new Vector2(1, 0.5f);
                    break;
                case FillDirection.TopToBottom:
                    FillRect.anchorMax = new Vector2(0.5f, 1);
                    FillRect.anchorMin = new Vector2(0.5f, 1);
                    FillRect.pivot = new Vector2(0.5f, 1);
                    break;
                case FillDirection.BottomToTop:
                    FillRect.anchorMax = new Vector2(0.5f, 0);
                    FillRect.anchorMin = new Vector2(0.5f, 0);
                    FillRect.pivot = new Vector2(0.5f, 0);
                    break;
            }
            // Puts the pivot exactly on the midpoint of the start edge.
            FillRect.anchoredPosition = Vector2.zero;
        }
    }

    /// <summary>
    /// ゲージ量.
    /// </summary>
    public float Amount
    {
        get { return m_Amount; }
        set
        {
            // Out-of-range input is clamped, e.g. 1.5 becomes 1 and -0.2 becomes 0.
            m_Amount = Mathf.Clamp01(value);
            if (FillRect == null)
            {
                return;
            }

            switch (m_Direction)
            {
                case FillDirection.LeftToRight:
                case FillDirection.RightToLeft:
                    // Example: own sizeDelta (200, 20) and amount 0.25 give a fill size of (50,
                    // 20); the cross axis is copied unchanged. Own sizeDelta equals its real size
                    // only when its own anchors meet at one point.
                    FillRect.sizeDelta = new Vector2(m_Amount * this.OwnRect.sizeDelta.x,
                                                     this.OwnRect.sizeDelta.y);
                    break;
                case FillDirection.TopToBottom:
                case FillDirection.BottomToTop:
                    FillRect.sizeDelta = new Vector2(this.OwnRect.sizeDelta.x,
                                                     m_Amount * this.OwnRect.sizeDelta.y);
                    break;
            }
		}
    }

    /// <summary>
    /// 自分自身の RectTransform コンポーネントキャッシュ.
    /// </summary>
    public RectTransform OwnRect { get { return myRectTransform ?? (myRectTransform = GetComponent<RectTransform>()); } }

    #endregion
}
