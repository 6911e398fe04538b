/*
 * Turns pointer presses on a UI element into either a tap or a long-tap event. OnPointerDown arms
 * the press and loads a countdown from m_IntervalVal. Update subtracts GameClock.DeltaTime each
 * frame and, if the pointer is still down once the countdown drops below zero, fires the long tap
 * once and marks the press released. OnPointerUp fires the tap only while the press is armed and
 * not yet released, unless the linked UtilScrollRectEx reports a drag. That scroll rect is either
 * assigned from outside or found lazily with FindObjectOfType, and asking it about drags records
 * this button so it can end the press later.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class UtilPressButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	/// <summary>
	/// Seconds left before a held press counts as a long tap; it keeps falling every frame even
	/// with no press, and each press or reset reloads it.
	/// </summary>
	private float m_IntervalTime;
	private bool m_PointerDown;
	/// <summary>
	/// Set once the press is used up, by a long tap or any end or reset, so neither event fires
	/// again until OnPointerDown or BeginPress clears it.
	/// </summary>
	private bool m_Released;
	[SerializeField]
	private UnityEvent m_OnLongTapEvent = new UnityEvent();

	[SerializeField]
	private UnityEvent m_OnTapEvent = new UnityEvent();

	[SerializeField]
	private float m_IntervalVal = 0.5f;

	private UtilScrollRectEx m_scrollRectEx;

	void Update()
	{
		m_IntervalTime -= GameClock.DeltaTime;

		if (m_PointerDown && m_IntervalTime < 0f)
		{
			// Clearing the down flag first limits the long tap to one per press: with
			// m_IntervalVal 0.5, a one-second hold fires it once, about half a second in.
			m_PointerDown = false;

			if (m_OnLongTapEvent != null)
			{
				if (m_Released == false)
				{
					m_OnLongTapEvent.Invoke();
					m_Released = true;
				}
			}
		}

	}

	public UtilScrollRectEx ScrollRect
	{
		get { return m_scrollRectEx; }
		set { m_scrollRectEx = value; }
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		// The ?? assignment caches the first scroll rect found. IsDrag also records this button in
		// it, so a later drag reset can end this press. During a drag the release returns early
		// and the state is left unchanged.
		if((ScrollRect ?? (ScrollRect = FindObjectOfType<UtilScrollRectEx>())) != null && ScrollRect.IsDrag(this))
		{
			return;
		}
		if (m_Released == false)
		{
			if (m_OnTapEvent != null)
			{
				if (m_PointerDown == true)
				{
					m_OnTapEvent.Invoke();
				}
			}
		}
		// Ending the press on every release that is not a drag stops Update from firing a long tap
		// after the finger lifts.
		EndPress();
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		m_PointerDown = true;
		m_Released = false;
		m_IntervalTime = m_IntervalVal;
	}

	public void CancelPress()
	{
		m_Released = true;
		m_PointerDown = false;
		m_IntervalTime = m_IntervalVal;
	}

	public void EndPress()
	{
		m_Released = true;
		m_PointerDown = false;
		m_IntervalTime = m_IntervalVal;
	}

	public void FinishPress()
	{
		m_Released = true;
		m_PointerDown = false;
		m_IntervalTime = m_IntervalVal;
	}

	public void BeginPress()
	{
		m_Released = false;
		m_PointerDown = true;
		m_IntervalTime = m_IntervalVal;
	}

	/// <summary>
	/// Unlike EndPress, this leaves m_PointerDown true, but with m_Released set neither event can
	/// fire until the press is armed again.
	/// </summary>
	public void ConsumePress()
	{
		m_Released = true;
		m_PointerDown = true;
		m_IntervalTime = m_IntervalVal;
	}

	/// <summary>
	/// Clears both flags so nothing fires; the scroll rect's clear path uses this.
	/// </summary>
	public void ResetPress()
	{
		m_Released = false;
		m_PointerDown = false;
		m_IntervalTime = m_IntervalVal;
	}

	public void AssignScrollRect(UtilScrollRectEx scrollRectEx)
	{
		this.m_scrollRectEx = scrollRectEx;
	}

	public void SetScrollRect(UtilScrollRectEx scrollRectEx)
	{
		this.m_scrollRectEx = scrollRectEx;
	}

	public UtilScrollRectEx FetchScrollRect()
	{
		return this.m_scrollRectEx;
	}

	public void HandlePointerLeave(PointerEventData eventData)
	{
		if((ScrollRect ?? (ScrollRect = FindObjectOfType<UtilScrollRectEx>())).IsDrag(this))
		{
			return;
		}
		if (m_Released == false)
		{
			if (m_OnTapEvent != null)
			{
				if (m_PointerDown == true)
				{
					m_OnTapEvent.Invoke();
				}
			}
		}
		FinishPress();
	}

	public void ReleaseFromDrag(PointerEventData eventData)
	{
		if (ScrollRect == null)
		{
			UtilScrollRectEx utilScrollRect = FindObjectOfType<UtilScrollRectEx>();
			AssignScrollRect(utilScrollRect);
		}
		if (ScrollRect.RegisterButtonForDrag(this))
			return;
		if (m_Released == false)
		{
			if (m_OnTapEvent != null)
			{
				if (m_PointerDown == true)
				{
					m_OnTapEvent.Invoke();
				}
			}
		}
		ConsumePress();
	}

	public UtilScrollRectEx GetScrollRect()
	{
		return this.ScrollRect;
	}

	public void BindScrollRect(UtilScrollRectEx scrollRectEx)
	{
		this.ScrollRect = scrollRectEx;
	}

	public void HandlePointerEnter(PointerEventData eventData)
	{
		if (GetScrollRect() == null)
		{
			UtilScrollRectEx utilScrollRect = FindObjectOfType<UtilScrollRectEx>();
			BindScrollRect(utilScrollRect);
		}
		if (GetScrollRect().RegisterButtonForTap(this))
			return;
		if (m_Released == false)
		{
			if (m_OnTapEvent != null)
			{
				if (m_PointerDown == true)
				{
					m_OnTapEvent.Invoke();
				}
			}
		}
		// BeginPress re-arms the press and restarts the countdown, so entering counts as the start
		// of a new hold.
		BeginPress();
	}
}
