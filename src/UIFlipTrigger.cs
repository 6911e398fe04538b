/*
 * Turns a quick flick on a UI graphic into one of four UnityEvents. Starting a drag starts a
 * coroutine that keeps the pointer position from one frame earlier. Ending the drag measures the
 * movement since that frame, and the larger axis picks the direction.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(Graphic))]
public class UIFlipTrigger : MonoBehaviour,
    IBeginDragHandler, IDragHandler, IEndDragHandler
{
    [Header("--上にフリップした時のイベント")]
    [SerializeField] UnityEvent m_OnFlipUp;
    public UnityEvent FlipUpEvent { get { return m_OnFlipUp; } }
    [SerializeField]
    [Header("--下にフリップした時のイベント")]
    UnityEvent m_OnFlipDown;
    public UnityEvent FlipDownEvent { get { return m_OnFlipDown; } }
    [SerializeField]
    [Header("--左にフリップした時のイベント")]
    UnityEvent m_OnFlipLeft;
    public UnityEvent FlipLeftEvent { get { return m_OnFlipLeft; } }
    [SerializeField]
    [Header("--右にフリップした時のイベント")]
    UnityEvent m_OnFlipRight;
    public UnityEvent FlipRightEvent { get { return m_OnFlipRight; } }

    /// <summary>
    /// Pointer position one frame before the current one, written only by TrackPointer.
    /// </summary>
    Vector2 m_LastPosition;
    Coroutine m_TrackingCoroutine;

    public void OnEndDrag(PointerEventData eventData) {
        StopCoroutine(m_TrackingCoroutine);

        // Only the last frame's movement counts, so a slow drag with a fast final flick fires an
        // event, while a slow release does not.
        float distance = Vector2.Distance(m_LastPosition,Input.mousePosition);
        float screenSize = Mathf.Max(Screen.width,Screen.height);
        // For example, on a 1920x1080 screen the threshold is 19.2 pixels.
        float threshold = screenSize * 0.01f;
        if(distance >= threshold){
            Vector2 delta = (Vector2)Input.mousePosition - m_LastPosition;
            // Equal horizontal and vertical movement counts as horizontal, and zero horizontal
            // movement counts as a right flick.
            if(Mathf.Abs(delta.y) > Mathf.Abs(delta.x)){
                //縦
                if(delta.y > 0){
                    //上フリップ
                    FlipUpEvent.Invoke();
                }else{
                    //下フリップ
                    FlipDownEvent.Invoke();
                }
            }else{
                //横
                if(delta.x < 0){
                    //左フリップ
                    FlipLeftEvent.Invoke();
                }else{
                    //右フリップ
                    FlipRightEvent.Invoke();
                }
            }
        }
    }

    // Begin Drag
    public void OnBeginDrag(PointerEventData eventData) {
        // Stopping any previous tracker keeps a single coroutine writing m_LastPosition.
        if (m_TrackingCoroutine != null)StopCoroutine (m_TrackingCoroutine);
        m_TrackingCoroutine = StartCoroutine (TrackPointer ());
    }

	void Start ()
	{

	}

    /// <summary>
    /// The position is read before the yield and stored after it, so after each frame
    /// m_LastPosition holds the previous frame's pointer position; this loop runs until OnEndDrag
    /// stops it.
    /// </summary>
    IEnumerator TrackPointer ()
    {
        var previousPosition = Vector2.zero;
        m_LastPosition = Input.mousePosition;
        while(true){
            previousPosition = Input.mousePosition;
            yield return null;
            m_LastPosition = previousPosition;
        }
    }

    public void OnDrag(PointerEventData eventData) { }
}
