/*
 * A selectable UI button that reacts to pointer clicks only while interactable, playing a sound
 * effect when its serialized ID is nonzero and then invoking m_OnClick listeners; the base
 * OnSubmit does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System;
using System.Collections;
using System.Collections.Generic;


public class UtilButton : Selectable, IPointerClickHandler, ISubmitHandler
{
	[SerializeField]
	[Header("SEの番号")]
	private uint m_SEID;

	public ButtonClickedEvent ClickedEvent { get; set; }

	public UnityEvent m_OnClick = new UnityEvent();

	[Serializable]
	public class ButtonClickedEvent : UnityEvent
	{}

	protected UtilButton()
	{}

	public void OnPointerClick(PointerEventData eventData)
	{
		if (!IsInteractable())
			return;
		
		// An ID of zero plays no sound.
		if(m_SEID != 0) {
			SoundManager.PlaySE(this.m_SEID, false);
		}
		m_OnClick.Invoke();
	}

	public virtual void OnSubmit(BaseEventData eventData)
	{}

	private IEnumerator WhilePressed () {
		yield break;
	}
}
