/*
 * Makes a UI Image pulse by moving its alpha back and forth between a minimum and a maximum. Start
 * caches the Image and its colour, and each LateUpdate, while the blink flag is set, advances a
 * timer by GameClock.DeltaTime and writes the new alpha. The public methods only set or clear that
 * flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class UtilImageBlink : MonoBehaviour {
	/// <summary>
	/// Seconds for one sweep from minimum to maximum alpha; a full cycle takes twice this. It must
	/// be positive because the ping-pong value is divided by it.
	/// </summary>
	[SerializeField]
	private float m_Time;

	[SerializeField]
	private float m_MaxAlpha = 1f;
	[SerializeField]
	private float m_MinAlpha;

	/// <summary>
	/// Blinking is on from the start.
	/// </summary>
	private bool m_IsBlink = true;

	Image m_Image;
	Color m_Color;

	float m_Alpha;
	float m_CurrentTime;
	float m_PingPong;



	/// <summary>
	/// Pausing leaves m_CurrentTime unchanged, so resuming continues from the same point in the
	/// cycle.
	/// </summary>
	public void Resume() {
		m_IsBlink = true;
	}

	public void Pause() {
		m_IsBlink = false;
	}

	public void EnableBlink1() {
		m_IsBlink = true;
	}

	public void EnableBlink2() {
		m_IsBlink = true;
	}

	public void EnableBlink3() {
		m_IsBlink = true;
	}

	public void EnableBlink4() {
		m_IsBlink = true;
	}

	public void EnableBlink5() {
		m_IsBlink = true;
	}

	public void EnableBlink6() {
		m_IsBlink = true;
	}

	public void EnableBlink7() {
		m_IsBlink = true;
	}

	public void EnableBlink8() {
		m_IsBlink = true;
	}

	public void EnableBlink9() {
		m_IsBlink = true;
	}

	public void EnableBlink10() {
		m_IsBlink = true;
	}

	public void EnableBlink11() {
		m_IsBlink = true;
	}

	public void EnableBlink12() {
		m_IsBlink = true;
	}

	public void EnableBlink13() {
		m_IsBlink = true;
	}

	public void EnableBlink14() {
		m_IsBlink = true;
	}

	public void EnableBlink15() {
		m_IsBlink = true;
	}

	public void EnableBlink16() {
		m_IsBlink = true;
	}

	public void EnableBlink17() {
		m_IsBlink = true;
	}

	public void EnableBlink18() {
		m_IsBlink = true;
	}

	public void EnableBlink19() {
		m_IsBlink = true;
	}

	public void EnableBlink20() {
		m_IsBlink = true;
	}

	public void EnableBlink21() {
		m_IsBlink = true;
	}

	public void EnableBlink22() {
		m_IsBlink = true;
	}

	public void EnableBlink23() {
		m_IsBlink = true;
	}

	public void EnableBlink24() {
		m_IsBlink = true;
	}

	public void EnableBlink25() {
		m_IsBlink = true;
	}

	public void EnableBlink26() {
		m_IsBlink = true;
	}

	public void DisableBlink1() {
		m_IsBlink = false;
	}

	public void DisableBlink2() {
		m_IsBlink = false;
	}

	public void DisableBlink3() {
		m_IsBlink = false;
	}

	public void DisableBlink4() {
		m_IsBlink = false;
	}

	public void DisableBlink5() {
		m_IsBlink = false;
	}

	public void DisableBlink6() {
		m_IsBlink = false;
	}

	public void DisableBlink7() {
		m_IsBlink = false;
	}

	public void DisableBlink8() {
		m_IsBlink = false;
	}

	public void DisableBlink9() {
		m_IsBlink = false;
	}

	public void DisableBlink10() {
		m_IsBlink = false;
	}

	public void DisableBlink11() {
		m_IsBlink = false;
	}

	public void DisableBlink12() {
		m_IsBlink = false;
	}

	public void DisableBlink13() {
		m_IsBlink = false;
	}

	public void DisableBlink14() {
		m_IsBlink = false;
	}

	public void DisableBlink15() {
		m_IsBlink = false;
	}

	public void DisableBlink16() {
		m_IsBlink = false;
	}

	public void DisableBlink17() {
		m_IsBlink = false;
	}

	void Start () {
		m_Image = GetComponent<Image>();
		m_Color = m_Image.color;
		// The zero alpha only goes into the cached colour; the Image itself changes at the first
		// LateUpdate that blinks.
		m_Alpha = 0f;
		m_Color.a = m_Alpha;
	}

	void LateUpdate () {
		if (m_IsBlink)
		{
			m_CurrentTime += GameClock.DeltaTime;
			// With m_Time 0.5 and a timer of 0.7, PingPong gives 0.3, dividing gives 0.6, and with
			// alpha limits 0 and 1 the alpha becomes 0.6.
			m_PingPong = Mathf.PingPong(m_CurrentTime, m_Time);
			m_PingPong /= m_Time;
			m_Alpha = Mathf.Lerp(m_MinAlpha, m_MaxAlpha, m_PingPong);
			m_Color.a = m_Alpha;
			m_Image.color = m_Color;

			// Keeps the timer bounded. The subtraction moves the phase unless 1000 is a multiple
			// of twice m_Time.
			if (m_CurrentTime >= 1000f)
			{
				m_CurrentTime -= 1000f;
			}

		}
	}
}
