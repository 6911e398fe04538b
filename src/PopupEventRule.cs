/*
 * Shows a popup that pages through images loaded from a list of paths. Init stores the paths and
 * starts a coroutine that loads each sprite in turn, shows the first one and then opens the popup.
 * Once OpenEnd runs, it converts the flick area to screen space and enables flicking. Update then
 * checks flick input every frame and moves one page, and the arrows show only where another page
 * exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class PopupEventRule : PopupBase
{
	[SerializeField]
	private Image m_Image;
	[SerializeField]
	private RectTransform m_FlickPossibleRangeTrans;
	[SerializeField]
	private GameObject m_LeftArrow;
	[SerializeField]
	private GameObject m_RightArrow;
	/// <summary>
	/// Set only in OpenEnd, so IsFlickPossible returns false and flicks are ignored while images
	/// load and the popup opens.
	/// </summary>
	private bool m_IsOpen;
	/// <summary>
	/// Screen-space corners of m_FlickPossibleRangeTrans, filled in by OpenEnd and passed to
	/// InputManager.CheckFlickRange.
	/// </summary>
	private Vector3 m_Min;
	private Vector3 m_Max;
	private List<string> m_Paths;
	private List<Sprite> m_Sprites;
	private List<ulong> m_Ids;
	private int m_Index;

	private void Update()
	{
		if (IsFlickPossible())
		{
			int add = 0;
			// A left flick moves to the next page and a right flick to the previous one; any other
			// direction leaves add at 0.
			switch (InputManager.GetFlickDir(0))
			{
			case VirtualJoystick.Direction.Left:
				add = 1;
				break;
			case VirtualJoystick.Direction.Right:
				add = -1;
				break;
			}
			ShiftPage(add);
		}
	}

	private bool IsFlickPossible()
	{
		if (SingletonMonoBehaviour<InputManager>.SharedInstanceSet)
		{
			if (m_FlickPossibleRangeTrans != null)
			{
				// A flick counts only inside the range rectangle, with no screen fade running and
				// at most one popup open.
				return InputManager.CheckFlickRange(0, m_Min, m_Max) && !ScreenManager.FadeEnabled && !ScreenManager.FadeActive && PopupManager.OpenPopupCount <= 1 && m_IsOpen;
			}
			return InputManager.IsFlick(0) && !ScreenManager.FadeEnabled && !ScreenManager.FadeActive && PopupManager.OpenPopupCount <= 1 && m_IsOpen;
		}
		return false;
	}

	public override void OpenEnd()
	{
		base.OpenEnd();
		if (m_FlickPossibleRangeTrans != null)
		{
			Vector3 min = new Vector3(m_FlickPossibleRangeTrans.rect.xMin, m_FlickPossibleRangeTrans.rect.yMin, 0f);
			Vector3 max = new Vector3(m_FlickPossibleRangeTrans.rect.xMax, m_FlickPossibleRangeTrans.rect.yMax, 0f);
			m_Min = SingletonMonoBehaviour<CommonObjectSingleton>.Instance.m_MainCamera.WorldToScreenPoint(m_FlickPossibleRangeTrans.TransformPoint(min));
			m_Max = SingletonMonoBehaviour<CommonObjectSingleton>.Instance.m_MainCamera.WorldToScreenPoint(m_FlickPossibleRangeTrans.TransformPoint(max));
		}
		m_IsOpen = true;
	}

	public void Init(List<string> _Paths)
	{
		if (_Paths == null)
		{
			Close();
			return;
		}
		m_Paths = _Paths;
		StartCoroutine(LoadImages());
	}

	public void ShiftPage(int _Add)
	{
		int index = m_Index + _Add;
		// Targets out of range are ignored: at index 0, _Add of -1 gives -1, so nothing plays or
		// changes.
		if (index < 0 || index >= m_Paths.Count)
		{
			return;
		}
		SoundManager.PlaySE(4u, false);
		m_Index = index;
		UpdateImage();
	}

	private IEnumerator LoadImages()
	{
		m_Sprites = new List<Sprite>();
		m_Ids = new List<ulong>();
		// Each load coroutine is awaited before the next one starts.
		for (int i = 0; i < m_Paths.Count; i++)
		{
			yield return StartCoroutine(SpriteLoader.LoadSpriteByTitle(m_Paths[i], delegate(ulong _Id, ResourceHandle _Handle, Sprite _Sp)
			{
				m_Sprites.Add(_Sp);
				m_Ids.Add(_Id);
			}));
		}
		m_Index = 0;
		UpdateImage();
		Open(string.Empty, Close);
	}

	private void UpdateImage()
	{
		m_Image.sprite = m_Sprites[m_Index];
		// With 3 pages, index 0 shows only the right arrow and index 2 shows only the left arrow.
		m_LeftArrow.SetActive(m_Index > 0);
		m_RightArrow.SetActive(m_Index < m_Paths.Count - 1);
	}
}
