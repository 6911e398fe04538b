/*
 * Colours an HP gauge by the ratio of current to maximum value, each time it is initialised or
 * given a new value.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleHPGauge : TestGauge
{
	private float GreenToYellowValue = 0.5f;

	private float YellowToRedValue = 0.25f;

	[SerializeField]
	private Image m_HpBar;

	public BattleHPGauge()
		: base()
	{
	}

	public override void Init(float now, float max)
	{
		base.Init(now, max);
		SetBarColor(now, max);
	}

	public override void SetValue(float now)
	{
		base.SetValue(now);
		SetBarColor(now, MaxNum);
	}

	private void SetBarColor(float now, float max)
	{
		// E.g. 30/100 gives 0.3: above 0.5 is green, above 0.25 up to 0.5 is yellow (as here), and
		// 0.25 or below is red.
		float num = now / max;
		if (num > GreenToYellowValue)
		{
			m_HpBar.color = new Color32(40, 180, 0, 255);
		}
		else if (YellowToRedValue < num && num <= GreenToYellowValue)
		{
			m_HpBar.color = new Color32(byte.MaxValue, 240, 0, 255);
		}
		else
		{
			m_HpBar.color = new Color32(250, 50, 90, 255);
		}
	}
}
