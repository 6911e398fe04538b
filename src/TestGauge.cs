/*
 * Keeps a current and a maximum number and mirrors them onto a Slider with a range of 0 to the
 * maximum. Init sets the range and the value, and SetValue changes only the value.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestGauge : MonoBehaviour {

	[SerializeField] private Slider m_Gauge;

	private float m_MaxNum;
	private float m_NowNum;

	public float MaxNum
	{
		get { return m_MaxNum;}
	}
	public float NowNum
	{
		get { return m_NowNum; }
	}
	

	public virtual void Init(float now, float max)
	{
		m_NowNum = now;
		m_MaxNum = max;

		m_Gauge.minValue = 0;
		m_Gauge.maxValue = m_MaxNum;
		m_Gauge.value = m_NowNum;
	}

	public virtual void SetValue(float now)
	{
		m_NowNum = now;
		m_Gauge.value = now;
	}
}
