/*
 * Animates a UI element's RectTransform (anchored position, size, rotation, scale) and, when
 * present, its Graphic color through a list of keyframe states. Each state is eased from the
 * previous one over that state's own time. Update advances CurrentIndex once ElapsedTime passes a
 * segment's duration. After the last state it either wraps to 0 or stops and fires the completion
 * callback. Play, Reset and SetAnimeProgress only set the index and elapsed time that Update
 * reads.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
// ReSharper disable InconsistentNaming

public class UIEasing : MonoBehaviour
{
	public bool m_Loop;
	public bool m_PlayOnAwake;

	public Status[] status = new Status[2];

	public int CurrentIndex
	{
		get;
		private set;
	}

	public float ElapsedTime
	{
		get;
		private set;
	}

	public bool IsPlaying
	{
		get;
		private set;
	}

	public UnityEngine.UI.Graphic TargetGraphic
	{
		get
		{
			return m_CachedGraphic ?? (m_CachedGraphic = GetComponent<UnityEngine.UI.Graphic> ());
		}
	}

	public UnityEngine.RectTransform TargetRect
	{
		get
		{
			return m_CachedRect ?? (m_CachedRect = GetComponent<RectTransform> ());
		}
	}

	public int StatusCount
	{
		get
		{
			return status.Length;
		}
	}

	private bool m_NoGraphic;
	private Action m_OnComplete;
	private UnityEngine.RectTransform m_CachedRect;
	private UnityEngine.UI.Graphic m_CachedGraphic;

	private void Awake ()
	{
		// Cached once so color writes are skipped on elements without a Graphic.
		m_NoGraphic = (TargetGraphic == null);
	}

	private void Start ()
	{
		if (m_PlayOnAwake)
		{
			// Starting at 1 makes the first segment ease from state 0 to state 1.
			CurrentIndex = 1;
			Play ();
		}
	}

	private void Update ()
	{
		if (!IsPlaying || !enabled)
			return;
		if (CurrentIndex >= status.Length)
		{
			if (m_Loop)
				CurrentIndex = 0;
			else
			{
				IsPlaying = false;
				if (m_OnComplete != null)
					m_OnComplete ();
				return;
			}
		}
		Status currentStatus;
		Status prevStatus;
		// With 3 states and CurrentIndex 0, Repeat(-1, 3) gives 2, so a loop eases from the last
		// state back to the first.
		int prevIndex = (int)Mathf.Repeat (CurrentIndex - 1, status.Length);
		currentStatus = status[CurrentIndex];
		prevStatus = status[prevIndex];
		ElapsedTime += Time.deltaTime;
		var easing = TweenCoroutines.GetEaseFunction (currentStatus.easing) (Mathf.Clamp01 (ElapsedTime / currentStatus.time));
		TargetRect.anchoredPosition = Vector2.Lerp (prevStatus.position, currentStatus.position, easing);
		TargetRect.sizeDelta = Vector2.Lerp (prevStatus.sizeDelta, currentStatus.sizeDelta, easing);
		TargetRect.eulerAngles = Vector3.Lerp (prevStatus.rotation, currentStatus.rotation, easing);
		CollectionUtil.SetLocalScale (TargetRect, Vector3.Lerp (prevStatus.scale, currentStatus.scale, easing));
		if (!m_NoGraphic)
			TargetGraphic.color = Color.Lerp (prevStatus.color, currentStatus.color, easing);
		if (ElapsedTime >= currentStatus.time)
		{
			// Subtracting keeps the overshoot: with time 1 and elapsed 1.2, the next segment
			// starts at 0.2.
			ElapsedTime -= currentStatus.time;
			CurrentIndex++;
		}
	}

	public void Play (Action onComplete = null)
	{
		m_OnComplete = onComplete;
		// With fewer than two states there is nothing to ease between, though the callback is
		// still stored.
		if (status.Length < 2)
			return;
		IsPlaying = true;
	}

	public void Stop ()
	{
		IsPlaying = false;
	}

	public void Reset ()
	{
		CurrentIndex = 1;
		ApplyStatus (0);
	}

	public void SetAnimeProgress (int index)
	{
		// The next target wraps: with 3 states, index 2 gives CurrentIndex 0.
		CurrentIndex = (int)Mathf.Repeat (index + 1, status.Length);
		ApplyStatus (index);
	}

	public UnityEngine.CustomYieldInstruction WaitForStop ()
	{
		// Finishes once IsPlaying turns false, through Stop or the end of a non-looping run.
		return new WaitWhile (() => IsPlaying);
	}

	[UnityEngine.ContextMenu ("SetNowState")]
	public void SetNowState ()
	{
		if (status.Length == 0)
			status = new Status[] { new Status () };
		// Only position, size and color are captured into state 0; rotation and scale keep their
		// old values.
		status[0].position = TargetRect.anchoredPosition;
		status[0].sizeDelta = TargetRect.sizeDelta;
		if (TargetGraphic != null)
			status[0].color = TargetGraphic.color;
	}

	private void ApplyStatus (int index)
	{
		ElapsedTime = 0f;
		TargetRect.anchoredPosition = status[index].position;
		TargetRect.sizeDelta = status[index].sizeDelta;
		TargetRect.eulerAngles = status[index].rotation;
		CollectionUtil.SetLocalScale (TargetRect, status[index].scale);
		if (!m_NoGraphic)
			TargetGraphic.color = status[index].color;
	}

	[Serializable]
	public class Status
	{
		public Vector2 position;
		public Vector3 rotation;
		public float time = 1f;
		public TweenCoroutines.EaseType easing = TweenCoroutines.EaseType.Linear;
		public Vector2 sizeDelta = Vector2.one * 100f;
		public Vector3 scale = Vector3.one;
		public Color color = Color.white;
	}
}
