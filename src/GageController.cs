using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a long value against a maximum on a Slider, or on an Image fill when no Slider is set,
/// with "current/max" text.
/// </summary>
public class GageController : MonoBehaviour {
	private const string TXT_KEY_VALUE_FORMAT = "raid_boss_hp_format";

	[SerializeField]
	private Slider m_Slider;
	[SerializeField]
	private Text m_SliderValuelbl;
	[SerializeField]
	private Image m_ImageGuage;
	public long m_Value {
		get;
		private set;
	}

	public long m_MaxValue  {
		get;
		private set;
	}
	/// <summary>
	/// The Slider wins when both are assigned; with neither, reads give 0 and writes are dropped.
	/// </summary>
	private float m_GuageValue
	{
		get
		{
			if (m_Slider != null)
			{
				return m_Slider.value;
			}
			else if (m_ImageGuage != null)
			{
				return m_ImageGuage.fillAmount;
			}				
			return 0.0f;
		}
		set
		{
			if (m_Slider != null)
			{
				m_Slider.value = value;
			}
			else if (m_ImageGuage != null)
			{
				m_ImageGuage.fillAmount = value;
			}
		}
	}	public void Initialize(long value, long maxValue, string dispValue)
	{
		// A tween still running would add the rest of its delta on top of the value set here.
		StopAllCoroutines();
		m_Value = value;		m_MaxValue = maxValue;
		// A max of zero makes this Infinity or NaN; with 250 of 1000 the gauge gets 0.25.
		float gage = m_Value / (float)m_MaxValue;
		m_GuageValue = gage;
		m_SliderValuelbl.text = dispValue;
	}

	/// <summary>
	/// The value argument is a delta added to m_Value, not a new total.
	/// </summary>
	public void SetValue(long value, float time = 1.0f)
	{
		bool bAct = gameObject.activeInHierarchy;
		// Coroutines cannot start on an inactive object, so the delta is applied at once.
		if (!bAct)
		{
			m_Value += value;
			m_GuageValue = m_Value / (float)m_MaxValue;
			valueText(m_Value, m_MaxValue);
			return;
		}

		long _value = value;
		long added = 0;
		StartCoroutine(TweenCoroutines.Tween
		(
			time,
			(eTime) =>
			{
				// Builds on m_Value less what this tween has added so far, so a tween that overlaps it
				// keeps its own delta. Clamped at zero; if eTime runs 0 to 1, 800 and delta -300 end at 500.
				float v = Mathf.Max(0f, m_Value - added + (eTime * (float)_value));
				m_GuageValue = v / m_MaxValue;
				added += (long)v - m_Value;
				m_Value = (long)v;
				valueText(m_Value, m_MaxValue);
			}, null
		));
	}
	private void valueText(long value, long maxValue)
	{
		// Both numbers are cast to int, so values above int range wrap in the text.
		m_SliderValuelbl.text = string.Format(TextLocalizer.GetText(TXT_KEY_VALUE_FORMAT, string.Empty), (int)m_Value, (int)m_MaxValue);
	}
}
