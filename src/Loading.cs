/*
 * Shows a loading overlay, a black board or a progress gauge, kept visible by a nesting count:
 * each AddCount needs a matching SubCount before it hides.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{
	/// <summary>
	/// Static, so every Loading instance shares one count.
	/// </summary>
	private static int nestNum = 0;
	[SerializeField]
	private UIGauge	m_Gauge;

	[SerializeField]
	private GameObject	m_BlackBoard;

	[SerializeField]
	private UnityEngine.UI.Image m_BoardImg;

	[SerializeField]
	private Canvas m_Canvas;

	
	public float GaugeValue
	{
		get
		{
			return m_Gauge.Amount;
		}
		set
		{
			m_Gauge.Amount = value;
		}
	}

	/// <summary>Sets the gauge to value (0 empty, 1 full).</summary>
	public void SetProgress(float value)
	{
		GaugeValue = value;
	}

	public void ShowGauge()
	{
		m_BlackBoard.SetActive(false);
		m_Gauge.gameObject.SetActive(true);
	}
	
	public void HideGauge()
	{
		m_BlackBoard.SetActive(true);
		m_Gauge.gameObject.SetActive(false);
	}

	public void AddCount()
	{
		if(!this.gameObject.activeSelf)
		{
			this.gameObject.SetActive(true);
			m_BlackBoard.SetActive(true);
		}
		
		nestNum++;
	}

	public void SubCount()
	{
		nestNum--;
	
		// Clamping at zero stops extra SubCount calls from making later AddCounts fail to balance.
		if(nestNum <= 0)
		{
			nestNum = 0;
			this.gameObject.SetActive(false);
			m_BlackBoard.SetActive(false);
		}
	}

	public void Reset()
	{
		// Setting one then subtracting forces the count to zero and hides the overlay.
		nestNum = 1;
		SubCount();
	}

	public void ShowCanvas()
	{
		m_Canvas.enabled = true;
	}

	public void HideCanvas()
	{
		m_Canvas.enabled = false;
	}
}
