/*
 * Shows the heal gauge's value as "now/max" text, e.g. "40/100", refreshed on init and on each new
 * value.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleHealGauge : TestGauge
{
	[SerializeField]
	private Text m_HealPointText;

	public BattleHealGauge()
		: base()
	{
	}

	public override void Init(float now, float max)
	{
		base.Init(now, max);
		m_HealPointText.text = now + "/" + max;
	}

	public override void SetValue(float now)
	{
		base.SetValue(now);
		m_HealPointText.text = now + "/" + MaxNum;
	}
}
