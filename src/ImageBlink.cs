using UnityEngine;
using UnityEngine.UI;

public class ImageBlink : MonoBehaviour {

	[SerializeField] private Image m_TargetImg;

	private float m_AlphaValue;
	private float m_Time;

	// Use this for initialization
	private void Start () {
		m_AlphaValue = 0.0f;
		m_Time = 1.0f;      //순수 딜레이 1초
	}

	// Update is called once per frame
	private void Update () {
		// Starts at 1.0, so PingPong begins at full alpha and fades first.
		m_Time += GameClock.UnscaledDeltaTime;

		float pVal = Mathf.PingPong(m_Time, 1.0f);
		m_AlphaValue = UtilBattle.Ease_Cubic_Out(pVal, 0, 1, 1.0f);
		UtilBattle.ChangeAlpha(m_TargetImg, m_AlphaValue);

		// Wraps the time by a whole number of PingPong periods, so the pulse continues without a
		// jump.
		if (m_Time >= 10000.0f) {
			m_Time -= 10000.0f;
		}
	}
}
