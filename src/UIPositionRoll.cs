/*
 * Arranges a ring of UI objects over a fixed set of slot transforms and animates them turning
 * around the ring. A fractional roll position blends each moved object between two neighbouring
 * slots. Roll tweens that position, while SetRollNum jumps to it directly. Both keep an integer
 * step count and raise RollCompleted, and every position change raises PositionChanged.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

public class UIPositionRoll : MonoBehaviour {
    [SerializeField]
    [Header("--位置オブジェクト")]
    RectTransform[] m_PositionObjects;
    [SerializeField]
    [Header("--動かすオブジェクト")]
    RectTransform[] m_MoveObjects;
    [SerializeField]
    [Header("--移動時間")]
    public float m_RollTime;
    [SerializeField]
    [Header("--移動モーション")]
    public TweenCoroutines.EaseType m_Easing;
    Coroutine m_RollCoroutine;
    float m_RollTarget = default;

    void Reset() { m_RollTime = 0.5f; m_Easing = TweenCoroutines.EaseType.Linear; }

    public int RollIndex { get; private set; } = default;

    /// <summary>
    /// Wraps the step count into slot range, e.g. RollIndex -1 with 4 slots gives 3.
    /// </summary>
    public int WrappedRollOffset => (int)UnityEngine.Mathf.Repeat(RollIndex, PositionCount);
    public int PositionCount { get { return m_PositionObjects.Length; } }
    /// <summary>回転数</summary>
    public float RollPosition
    {
        get
        {
            return m_RollPosition;
        }
        private set
        {
            //設定最大を超えた場合の処理
            m_RollPosition = UnityEngine.Mathf.Repeat(value, m_PositionObjects.Length);

            //移動ボタンを動かす
            float position = m_RollPosition % 1;
            for (int i = 0; i < m_PositionObjects.Length; i++)
            {
                //動かすオブジェクトを補間され、今回迄の孔位置の間を通す。
                int positionIndex = ((int)m_RollPosition + i) % m_PositionObjects.Length;
                int nextPositionIndex = (positionIndex + 1) % m_PositionObjects.Length;
                m_MoveObjects[i].anchoredPosition = Vector2.Lerp(
                        m_PositionObjects[positionIndex].anchoredPosition, m_PositionObjects[nextPositionIndex].anchoredPosition, position);
                m_MoveObjects[i].sizeDelta = Vector2.Lerp(
                    m_PositionObjects[positionIndex].sizeDelta, m_PositionObjects[nextPositionIndex].sizeDelta, position);
                m_MoveObjects[i].localScale = Vector3.Lerp(
                    m_PositionObjects[positionIndex].localScale,m_PositionObjects[nextPositionIndex].localScale, position);

                //動かすオブジェクトの描画順序変更
                int siblingIndex = ((position < 0.5f) ? m_PositionObjects[positionIndex] : m_PositionObjects[nextPositionIndex]).GetSiblingIndex();
                m_MoveObjects[i].SetSiblingIndex(siblingIndex);
            }

            if (PositionChanged != null)
            {
                PositionChanged();
            }
        }
    }


    float m_RollPosition = default;

    public RectTransform GetPositionObject(int index)
    {
        return m_PositionObjects[index];
    }
    public RectTransform GetMoveObject(int index)
    {
        return m_MoveObjects[index];
    }
    public RectTransform GetMoveObjectFromPoint(int point)
    {
        // Object i sits at slot RollPosition + i, and RollPosition settles at -RollIndex, so once
        // a roll ends, slot point holds object point + RollIndex.
        return m_MoveObjects[(int)UnityEngine.Mathf.Repeat(point + WrappedRollOffset, PositionCount)];
    }
    public void SetRollNum(int rollNum)
    {
        // Negated, so rolling forward moves objects backward through the slots.
        RollPosition = -rollNum;
        RollIndex = rollNum;
        if (RollCompleted != null)
        {
            RollCompleted();
        }
    }

    public event Action RollCompleted;
    public event Action PositionChanged;

    public void Roll(int amount)
    {
        //回転処理中に止めるのではなく、上書きして滑らかに変更する。
        RollIndex += amount;
        // StopCoroutine leaves the field set, and the check below relies on that.
        if (m_RollCoroutine != null)
            StopCoroutine(m_RollCoroutine);
        float fromPosition = RollPosition;
        float toPosition = (int)RollPosition - amount;
        if (m_RollCoroutine != null)
        {
            if (RollCompleted != null)
                RollCompleted();
            // A replaced tween never reaches its completion callback, so RollCompleted fires
            // above. The new tween starts from that tween's stored target, not from the partly
            // blended position.
            fromPosition = m_RollTarget;
            toPosition = m_RollTarget - amount;
        }
        m_RollCoroutine = StartCoroutine(TweenCoroutines.Tween(m_RollTime, m_Easing, (progress) =>
        {
            RollPosition = Mathf.Lerp(fromPosition, toPosition, progress);
        }, () =>
        { m_RollCoroutine = null; if (RollCompleted != null) { RollCompleted(); } }));
        m_RollTarget = toPosition;
    }

    private void Start()
    {
    }
}
