using System.Collections;
using UnityEngine;

/// <summary>
/// ストーリーメニュー
/// The menu of the story player: the menu button opens a panel with auto play, speed-up, full
/// view (the message window hidden), log and skip. The player reads the states (IsAut,
/// IsSpeedUp, IsFull, IsOpen); the buttons report to the player (TouchMenu, TouchSpeedUp,
/// TouchFull, TouchLogShow/TouchLogHide, ToucnSkip).
/// </summary>
public class StoryMenu : MonoBehaviour
{
	[SerializeField]
	private StoryScenario m_Scenario;
	[SerializeField]
	private GameObject m_MenuButton;
	[SerializeField]
	private GameObject m_MenuPanel;
	[SerializeField]
	private GameObject m_MessageRoot;
	[SerializeField]
	private RectTransform m_ShakeRoot;

	private bool m_IsLogOpen;

	public bool IsAut { get; private set; }

	public bool IsSpeedUp { get; private set; }

	public bool IsFull { get; private set; }

	public bool IsOpen { get; private set; }

	public void MenuButtonSetActiev(bool _active)
	{
		if (m_MenuButton != null)
		{
			m_MenuButton.SetActive(_active);
		}
	}

	public void MessageHide(bool _show)
	{
		if (m_MessageRoot != null)
		{
			m_MessageRoot.SetActive(_show);
		}
		if (!_show)
		{
			SetOpen(false);
		}
	}

	/// <summary>
	/// テキストエリアのタップ：全画面表示中なら戻し、開いているメニューは閉じる。
	/// </summary>
	public void OnTouchTextEnd()
	{
		if (IsFull)
		{
			IsFull = false;
			if (m_Scenario != null)
			{
				m_Scenario.TouchFull();
			}
		}
		if (IsOpen)
		{
			OnClickMenu();
		}
	}

	public void Shake(float _x, float _y, float _time)
	{
		if (m_ShakeRoot != null)
		{
			StartCoroutine(ShakeRun(_x, _y, _time));
		}
	}

	private IEnumerator ShakeRun(float _x, float _y, float _time)
	{
		Vector3 basePos = m_ShakeRoot.localPosition;
		float elapsed = 0f;
		while (elapsed < _time)
		{
			m_ShakeRoot.localPosition = basePos + new Vector3(Random.Range(-_x, _x), Random.Range(-_y, _y), 0f);
			elapsed += Time.deltaTime;
			yield return null;
		}
		m_ShakeRoot.localPosition = basePos;
	}

	/// <summary>メニューボタン：パネルの開閉。</summary>
	public void OnClickMenu()
	{
		SetOpen(!IsOpen);
		if (m_Scenario != null)
		{
			m_Scenario.TouchMenu();
		}
	}

	public void OnClickAuto()
	{
		IsAut = !IsAut;
	}

	public void OnClickSpeedUp()
	{
		IsSpeedUp = !IsSpeedUp;
		if (m_Scenario != null)
		{
			m_Scenario.TouchSpeedUp();
		}
	}

	public void OnClickFull()
	{
		IsFull = !IsFull;
		if (m_Scenario != null)
		{
			m_Scenario.TouchFull();
		}
	}

	public void OnClickLog()
	{
		m_IsLogOpen = !m_IsLogOpen;
		if (m_Scenario != null)
		{
			if (m_IsLogOpen)
			{
				m_Scenario.TouchLogShow();
			}
			else
			{
				m_Scenario.TouchLogHide();
			}
		}
	}

	public void OnClickSkip()
	{
		SetOpen(false);
		if (m_Scenario != null)
		{
			m_Scenario.ToucnSkip();
		}
	}

	private void SetOpen(bool _open)
	{
		IsOpen = _open;
		if (m_MenuPanel != null)
		{
			m_MenuPanel.SetActive(_open);
		}
	}
}
