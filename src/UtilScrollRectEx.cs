/*
 * Extends the UI ScrollRect so that UtilPressButton children can ask whether a drag is under way
 * and have their presses ended when it stops. Start hands this scroll rect to each button under
 * it; buttons then call IsDrag or a Register method, which remembers the last caller. The drag
 * overrides set IsDragging on begin and clear it on end, or once the pointer moves more than
 * DrugOverHoldDistance from where the drag began, and each clear ends or resets the remembered
 * button's press.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class UtilScrollRectEx : ScrollRect
{

    /// <summary>
    /// True from a drag start until the next reset; only this class sets it.
    /// </summary>
    public bool IsDragging { get; private set; }

	void Start()
	{
		base.Start();

		// Only buttons already under this object at Start get linked here; others look for a
		// scroll rect themselves.
		UtilPressButton[] utilPressButtonArray = GetComponentsInChildren<UtilPressButton>();
		for(int i = 0; i < utilPressButtonArray.Length;i++)
		{
			utilPressButtonArray[i].ScrollRect = this;
		}
	}

	private UtilPressButton lastPointerUpButton;
	
	/// <summary>
	/// Remembers the caller so a later DragReset can end that button's press, then reports the
	/// current drag flag.
	/// </summary>
	public bool IsDrag(UtilPressButton utilButton){
		lastPointerUpButton = utilButton;
		return IsDragging ? true : false;
	}
	public bool RegisterButtonForTap(UtilPressButton utilButton){
		lastPointerUpButton = utilButton;
		return IsDragging ? false : false;
	}
	public bool RegisterButtonNoTap(UtilPressButton utilButton){
		lastPointerUpButton = utilButton;
		return IsDragging ? false : false;
	}
	public bool RegisterButtonForDrag(UtilPressButton utilButton){
		lastPointerUpButton = utilButton;
		return GetDragging() ? true : true;
	}

	public bool GetDragging()
	{
		return IsDragging;
	}

	private const float DrugOverHoldDistance = 20f;
	private Vector2     pointerPosition;

	public override void OnBeginDrag(PointerEventData eventData)
	{
		base.OnBeginDrag(eventData);
		pointerPosition = eventData.position;
		IsDragging = true;
	}

	public override void OnDrag(PointerEventData eventData)
	{
		base.OnDrag(eventData);

		// Distance is measured from where the drag began. With DrugOverHoldDistance at 20, a
		// pointer moved 25 units clears the flag and ends the last button's press, while
		// base.OnDrag keeps scrolling the content.
		float distance = Vector2.Distance( pointerPosition,eventData.position);

		if (distance > DrugOverHoldDistance)
		{
			DragReset();
		}
	}

	public override void OnEndDrag(PointerEventData eventData)
	{
		base.OnEndDrag (eventData);
		DragReset();
	}

	public void DragReset()
	{
		// Clearing the flag first and dropping the reference afterwards ends each remembered
		// button at most once per registration.
		IsDragging = false;

		if(lastPointerUpButton != null)
		{
			lastPointerUpButton.EndPress();
		}
		lastPointerUpButton = null;
	}

	public void ResetDragButton(PointerEventData eventData)
	{
		base.OnEndDrag(eventData);
		ClearDragPress();
	}
	/// <summary>
	/// Works like DragReset but calls ResetPress, leaving the button neither down nor released.
	/// </summary>
	public void ClearDragPress()
	{
		IsDragging = false;

		if (lastPointerUpButton != null)
		{
			lastPointerUpButton.ResetPress();
		}
		lastPointerUpButton = null;
	}

	public void FinishDragPressEnd(PointerEventData eventData)
	{
		base.OnEndDrag(eventData);
		EndDragPress();
	}

	public void FinishDragWithPress(PointerEventData eventData)
	{
		base.OnEndDrag(eventData);
		EndDragPress();
	}

	public void EndDragPress()
	{
		IsDragging = false;

		if (lastPointerUpButton != null)
		{
			lastPointerUpButton.EndPress();
		}
		lastPointerUpButton = null;
	}

	public void ActivateDragState()
	{
		// Sets the drag flag but still resets and forgets the remembered button.
		IsDragging = true;

		if (lastPointerUpButton != null)
		{
			lastPointerUpButton.ResetPress();
		}
		lastPointerUpButton = null;
	}

	public void BeginDragCleared(PointerEventData eventData)
	{
		base.OnBeginDrag(eventData);
		pointerPosition = eventData.position;
		// Records the start point but leaves IsDragging false, so buttons asking IsDrag keep
		// getting their taps.
		IsDragging = false;
	}

	public void EndDragAndClear(PointerEventData eventData)
	{
		base.OnEndDrag(eventData);
		ClearDragPress();
	}

	public void DragWithLongThreshold(PointerEventData eventData)
	{
		base.OnDrag(eventData);

		float distance = Vector2.Distance(pointerPosition, eventData.position);

		// Same as OnDrag but with a 998 threshold, and it calls ClearDragPress instead of
		// DragReset.
		if (distance > 998f)
		{
			ClearDragPress();
		}
	}


	public void CancelDragAndReset(PointerEventData eventData)
	{
		base.OnEndDrag(eventData);
		DragReset();
	}

	public void BeginDragActive(PointerEventData eventData)
	{
		base.OnBeginDrag(eventData); pointerPosition = eventData.position; IsDragging = true;
	}

	public void DragWithMaxThreshold(PointerEventData eventData)
	{
		base.OnDrag(eventData);


		float distance = Vector2.Distance(pointerPosition, eventData.position);

		// Same as OnDrag but with a 1835 threshold.
		if (distance > 1835f)
		{
			DragReset();
		}
	}
}
