/*
 * Detects a long press on a UI element from Unity pointer and drag callbacks. OnPointerDown starts
 * a countdown of m_IntervalAction seconds, and Update runs it down with GameClock.DeltaTime. While
 * the press is held, m_OnLongPressing fires every frame; once the countdown drops below zero, the
 * press ends and m_OnLongPress and LongPressed fire. Releasing, ending a drag, or dragging farther
 * than the threshold cancels the press.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using System;

/**
 * 长按处理事件
 */
public class UtilLongPress : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IEndDragHandler,  IBeginDragHandler,  IDragHandler
{
    /**
     * 当某个地方都被单击的时候
     */
    public UnityEvent m_OnPointerDown = new UnityEvent();
    /**
     * 单击的点被释放的时候
     */
    public UnityEvent m_OnPointerUp = new UnityEvent();
    /**
     * 长按的时候
     */
    public UnityEvent m_OnLongPress = new UnityEvent();
    /**
     * 长按触发的时候
     */
    public UnityEvent m_OnLongPressing = new UnityEvent();

    /**
     * 间隔时间长按
     */
    public float m_IntervalAction = 0.2f;

    /**
     * 是否需要检查长按时候拖动了
     */
    public bool m_DragCheckFlag = true;

    //--------------------------------
    // 各种检查变量
    public bool interactabale = true;
    /// <summary>
    /// Passed to LongPressed; it can only be set through the write-only PressArgument.
    /// </summary>
    private int m_ID;
    private const float MOVING_DISTANCE_CHECK_THRED = 20f;
    private Vector2 m_oldPoint;
    private float m_ActionTime = 0f;
    public bool IsPressed { get; private set; }
    public int PressArgument
    {
        set
        {
            this.m_ID = value;
        }
    }
    //---------------------------

    public event Action<int> LongPressed;

    //按住按键事件布尔处理
    public void OnPointerDown(PointerEventData eventData)
    {
        if (interactabale == false) return;

        IsPressed = true;
        if (m_OnPointerDown != null)
        {
            m_OnPointerDown.Invoke();
        }
        // Restarting the countdown here makes every press wait the full interval.
        m_ActionTime = m_IntervalAction;
    }


    // Update is called once per frame
    void Update()
    {
        if (interactabale == false) return;

        // The timer also keeps falling while nothing is pressed; that is harmless because
        // OnPointerDown resets it.
        this.m_ActionTime -= GameClock.DeltaTime;
        // 但停止以后立刻释放，另外立刻释放的话，没有停止计数在调用进程
        if (IsPressed && this.m_ActionTime < 0)
        {
            // Clearing the flag first makes the long press fire once per press.
            this.IsPressed = false;
            this.m_OnLongPress.Invoke();
            if (LongPressed != null)
            {
                LongPressed(this.m_ID);
            }
        }
        // 如果一直按着，没有释放
        else if (IsPressed)
        {
            this.m_OnLongPressing.Invoke();
        }
    }
    
    #region 按住拖动事件处理

    //拖动事件处理
    public void OnBeginDrag(PointerEventData eventData)
    {
        m_oldPoint = eventData.position;
    }

    //拖动事件
    public void OnDrag(PointerEventData eventData)
    {
        if (m_DragCheckFlag == false) return;
        // Distance is measured from the drag start, not the previous frame, so slow drift adds up
        // toward the 20-unit limit.
        float diff = Vector2.Distance(m_oldPoint, eventData.position);
        if (diff  > MOVING_DISTANCE_CHECK_THRED)
        {
            this.IsPressed = false;
            this.m_ActionTime = this.m_IntervalAction;
        }
    }

    #endregion

    #region 清理长按拖动事件处理
    
    //清理长按事件处理
    public void OnEndDrag(PointerEventData eventData)
    {
        // Ending a drag cancels the press even when the move stayed under the threshold.
        this.IsPressed = false;
        m_ActionTime = m_IntervalAction;
    }

    #endregion

    #region  点击和离开处理
    public void OnPointerUp(PointerEventData eventData)
    {
        if (interactabale == false) return;

        if (m_OnPointerUp != null)
        {
            m_OnPointerUp.Invoke();
        }
        // A release before the countdown expires means the long press never fires.
        IsPressed = false;
    }
    #endregion

}
